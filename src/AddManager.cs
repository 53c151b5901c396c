/*
 * Keeps one scene-wide ad component, which turns on ad precaching where Unity Ads is supported,
 * and offers static calls that show an ad through FyberAddManager. Skipping a level shows an ad
 * and then reports the skip to GameManager. The WP8 banner calls have empty bodies.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class AddManager : MonoBehaviour
{
    public const string defaultAddPlacement = "defaultZone";
    public const string rewardAddPlacement = "rewardedVideoZone";

    private static AddManager instance = null;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            if (Advertisement.isSupported)
                Advertisement.allowPrecache = true;
            else
                Debug.Log("Platform not supported");
        }
        else
        {
            // Destroy(this) removes only this duplicate component, not its GameObject.
            Destroy(this);
        }
    }
    public static void LoadAddNormal()
    {
        FyberAddManager.InitAndShowNormalAdd();
    }
    public static void LoadAddSkipLevel()
    {
        FyberAddManager.InitAndShowNormalAdd();
        GameManager.SkipLevelResult();
    }

    public static void LoadWP8AddBottom()
    {
    }

    public static void LoadWP8AddTop()
    {
    }

    public static void DestroyWP8Add()
    {
    }

    public static void RefreshWP8Add()
    {
    }
}
