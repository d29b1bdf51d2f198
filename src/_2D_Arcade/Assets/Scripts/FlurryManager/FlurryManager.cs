/*
 * Once, at launch, gets the current Unity activity and builds the Java agent class named below
 * with logging on and the inspector-set key; the object persists across scene loads.
 */
using UnityEngine;

public class FlurryManager : MonoBehaviour
{
    public string flurryKey;

    void Start()
    {
        DontDestroyOnLoad(gameObject);

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject flurryBuilder = new AndroidJavaObject("com.flurry.android.FlurryAgent$Builder");
        flurryBuilder = flurryBuilder.Call<AndroidJavaObject>("withLogEnabled", true);
        flurryBuilder.Call("build", currentActivity, flurryKey);
    }
}
