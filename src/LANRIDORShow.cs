/*
 * Calls HZInterstitialAd.Show with no options on wake, then in Start installs an incentivized-ad
 * display listener. The listener silences GMenu while an ad shows and brings the sound back on
 * hide. Update counts loadtime seconds down and destroys the GameObject when time runs out or an
 * incentivized ad becomes available.
 */
using UnityEngine;
using Heyzap;

public class LANRIDORShow : MonoBehaviour {
    float loadtime, t;
    private float updatetime = 10000;
    bool isPause, su, showOnEnable = true;

    void Awake()
    {
        loadtime = 0.5f;
        updatetime = 10000;
        ShowReward();
    }

    private void Start()
    {
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag) {
            
            if (adState.Equals("show"))
            {
                // Sound is turned off only when it was 1, and su remembers that, so a player who
                // already had sound off keeps it off after the ad.
                if (FindObjectOfType<GMenu>().Sound == 1)
                {
                    FindObjectOfType<GMenu>().Sound = 0;
                    su = true;
                }
                else
                {
                   
                }
                // PauseOn and PauseOff are empty, so only the sound changes on these events.
                PauseOn();
            }
            if (adState.Equals("hide"))
            {               
                if (su)
                {
                    FindObjectOfType<GMenu>().Sound = 1;
                    su = false;
                }
                PauseOff();
            }
            if (adState.Equals("click"))
            {
            }
            if (adState.Equals("failed"))
            {
            }
            if (adState.Equals("available"))
            {
            }
            if (adState.Equals("fetch_failed"))
            {
            }
            if (adState.Equals("audio_starting"))
            {
            }
            if (adState.Equals("audio_finished"))
            {
            }
        };
        // Set the listener for ad events
        HZIncentivizedAd.SetDisplayListener(listener);
    }

    public void ShowReward()
    {       
        t = loadtime;
        HZInterstitialAd.Show();
    }
    
    void PauseOn()
    {
    }
    void PauseOff()
    {
        
    }

    void Update()
    {     
                       
        t -= Time.unscaledDeltaTime;
        // With t starting at 0.5 this branch is entered on the first frame. Unscaled time keeps it
        // counting while timeScale pauses the game.
        if (t < 2.0f)
        {
            if (t < 0.0f)
            {
                Destroy(this.gameObject);
            }

            if (HZIncentivizedAd.IsAvailable())
            {
                // The jump to updatetime lifts t above the 2.0 threshold until the destroy takes
                // effect at the end of the frame.
                t = updatetime;
                Destroy(this.gameObject);
            }

        }
        
    }
}
