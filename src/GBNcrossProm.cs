/*
 * Shows an interstitial ad tagged "crosspromo" as soon as the object wakes. In Start it registers
 * an incentivized-ad display listener that mutes GMenu sound during a shown ad and restores it on
 * hide. A countdown of loadtime seconds in Update then destroys the GameObject, sooner if an
 * incentivized ad reports available.
 */
using UnityEngine;
using Heyzap;

public class GBNcrossProm : MonoBehaviour {
    float loadtime, t;
    private float updatetime = 10000;
    bool isPause, su, showOnEnable = true;
    
    void Awake()
    {
        loadtime = 0.5f;
        updatetime = 10000;
        ShowReward();
        print("cross");
    }

    private void Start()
    {
        // The show and hide branches look up GMenu with FindObjectOfType, so they expect a GMenu
        // to be loaded.
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag) {

            if (adState.Equals("show"))
            {
                if (FindObjectOfType<GMenu>().Sound == 1)
                {
                    FindObjectOfType<GMenu>().Sound = 0;
                    // su records that this listener did the muting, so hide only unmutes sound it
                    // turned off itself.
                    su = true;
                }
                // PauseOn and PauseOff have empty bodies, so the show and hide events only change
                // the sound.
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
        HZInterstitialAd.ShowWithOptions(new HZShowOptions()
        {
            // A tag is an identifier than you can use in the Heyzap dashboard to segment your stats.
            Tag = "crosspromo"
        });
    }

    void PauseOn()
    {
    }
    void PauseOff()
    {

    }

    void Update()
    {

        // Counted on unscaled time so it still advances with Time.timeScale at zero. Since t
        // starts at 0.5, the object lasts at most about half a second.
        t -= Time.unscaledDeltaTime;
        if (t < 2.0f)
        {
            if (t < 0.0f)
            {
                Destroy(this.gameObject);
            }

            if (HZIncentivizedAd.IsAvailable())
            {
                t = updatetime;
                Destroy(this.gameObject);
            }

        }

    }
}
