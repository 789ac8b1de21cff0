using System;
using UnityEngine;

// this class used to monitize the product
// for developer to set up their monitization system

[Serializable]
public class EngineMonitization
{
    public bool setupMonitzationTemplateOnThisScene;

    [Header("Vungle Options")]
    public bool neverShowVungleAds;
    public int showVideoAdsEveryXScenes;    // like 3 so every 3rd scene you show an ad
    public string[] vungleWontCountTheseScenes;

    public string[] removeVideoAdsIfAnyOfTheseKeysExist;

    [Header("Internet Requirements")]
    public bool gameRequiresInternet;
    public string[] allowOfflinePlayIfAnyOfTheseKeysExist;

    public EngineMonitization()
    {
        showVideoAdsEveryXScenes = 3;
        vungleWontCountTheseScenes = new string[] 
        {
            "LaunchScreen",
            "ChooseProfile",
            "FaceRoom",
            "VoiceRoom",
            "Loading",
            "BlackToLoading",
            "PlayVungleAds"
        };
        removeVideoAdsIfAnyOfTheseKeysExist = new string[]
        {
            "IAP_NO_VIDEO_ADS"
        };

        gameRequiresInternet = true;
        allowOfflinePlayIfAnyOfTheseKeysExist = new string[]
        {
            "IAP_ALLOW_OFFLINE_PLAY"
        };

    }
}
