using UnityEngine;
public class Utils : MonoBehaviour
{
    /// app URL is the generic unique reference to an app's apk file, such as a Twitter apps URL
    /// com.twitter.android   url: "market://details?id=com.twitter.android",
    public void OpenURL(string url)
    {
        print(url);
        // Takes only the package id, because the store prefix is added here.
        Application.OpenURL("market://details?id="+url);
    }

}
