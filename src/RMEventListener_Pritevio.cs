using UnityEngine;
using System.Collections.Generic;

public class RMEventListener_Pritevio : MonoBehaviour
{
    /// <summary>
    /// Keys are platform names passed to RevMob.Start; the values must be replaced with real app
    /// ids before ads can load.
    /// </summary>
    private static readonly Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string>(){
		{ "Android", "YOUR_ANDROID_REVMOB_APP_ID" },
		{ "IOS", "YOUR_IOS_REVMOB_APP_ID" }
};

    private RevMob revmob;

    /// <summary>
    /// RevMob is started in Awake so the session exists before Start requests an ad.
    /// </summary>
    void Awake()
    {
        // Call RevMob's configuration method
		revmob = RevMob.Start(
            REVMOB_APP_IDS,
			// Set this as the name of the GameObject attached to this script
			// so that this object receives the ad callbacks
			"Your GameObject name");
    }

    /// <summary>
    /// Shows a fullscreen ad once when this object starts, only if the session was created.
    /// </summary>
    void Start()
    {
        // Show a fullscreen ad
        if (revmob != null) {
            revmob.ShowFullscreen();
        }
    }
}
