/*
 * Stores the inspector-set ID and the current Unity activity in static fields, then calls init on
 * the Java helper class. After that, the static ShowAds can be called from any scene; before Start
 * runs, sdkClass is null.
 */
using UnityEngine;

public class WhiteSDK : MonoBehaviour
{
    public string ApplicationID;
    /// <summary>
    /// Copied into a static field so the static ShowAds can pass it without an instance.
    /// </summary>
    private static string app_id;

    private static AndroidJavaObject unityActivity;
    private static AndroidJavaClass sdkClass;

    private void Start()
    {
        DontDestroyOnLoad(gameObject);
        app_id = ApplicationID;
        Debug.Log(app_id);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        unityActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        sdkClass = new AndroidJavaClass("ru.qapi.sdk.SdkHelper");
        sdkClass.CallStatic("init", unityActivity, app_id);
    }

    public static void ShowAds()
    {
        sdkClass.CallStatic("showAd", unityActivity, app_id);
    }
}
