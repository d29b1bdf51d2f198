using UnityEngine;

public class FlurryManager : MonoBehaviour
{
    public string flurryKey;

    void Start()
    {
        DontDestroyOnLoad(gameObject);

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject flurryAgent = new AndroidJavaObject("com.flurry.android.FlurryAgent$Builder");
        flurryAgent = flurryAgent.Call<AndroidJavaObject>("withLogEnabled", true);
        flurryAgent.Call("build", currentActivity, flurryKey);
    }
}
