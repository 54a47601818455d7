using UnityEngine;

/// <summary>
/// Persistent singleton holding the ads; the ad service itself is outside the game.
/// </summary>
public class StubManager : MonoBehaviour
{
    public static StubManager instance;
    public Ads ads = new Ads();

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public class Ads
    {
        public void showInterstitial()
        {
            if (!DataManager.instance.data.iapData.adsBought)
            {
                AdService.ShowInterstitial();
            }
        }

        /// <summary>
        /// A video watched to the end starts the double-coins reward in the live game scene.
        /// </summary>
        public void showRewardedVideo()
        {
            AdService.ShowRewardedVideo(watched =>
            {
                SceneController scene = Object.FindObjectOfType<SceneController>();
                if (watched && scene != null)
                {
                    scene.x2Start();
                }
            });
        }
    }
}
