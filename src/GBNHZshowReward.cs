/*
 * Fetches an incentivized ad on wake, shows it as soon as it is available, then destroys its own
 * GameObject. If no ad becomes available within loadtime seconds, the object is destroyed without
 * showing one. While the ad is on screen, a display listener mutes the GMenu sound and restores it
 * on hide.
 */
using UnityEngine;
using Heyzap;

public class GBNHZshowReward : MonoBehaviour {
    float loadtime, t;
    private float updatetime = 10000;
    bool isPause, su, showOnEnable = true;

    void Awake()
    {
        loadtime = 0.5f;
        updatetime = 10000;
        ShowReward();
    }

    public void ShowReward()
    {
        
        // t starts at 0.5, already below the 2.0 threshold in Update, so availability is checked
        // from the first frame.
        t = loadtime;
        HZIncentivizedAd.Fetch();
    }    

    void Update()
    {
        // Mutes GMenu.Sound, where one is loaded, while the ad shows. On hide it restores the sound only if this
        // listener did the muting, which su tracks.
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag) {
            if (adState.Equals("show") && FindObjectOfType<GMenu>() != null && FindObjectOfType<GMenu>().Sound == 1)
            {
                FindObjectOfType<GMenu>().Sound = 0;
                su = true;
            }
            if (adState.Equals("hide") && su)
            {
                FindObjectOfType<GMenu>().Sound = 1;
                su = false;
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

        // Unscaled time keeps the countdown running when Time.timeScale is zero, as in a paused
        // game.
        t -= Time.unscaledDeltaTime;
        if (t<2.0f)
        {
            if (t < 0.0f)
            {
                Destroy(this.gameObject);
            }

            if (HZIncentivizedAd.IsAvailable())
            {
                // Setting t to updatetime (10000) lifts it far above 2.0, so later frames skip
                // this block while the destroy takes effect.
                t = updatetime;
                HZIncentivizedAd.Show();
                Destroy(this.gameObject);
            }

        }
       
    }
}
