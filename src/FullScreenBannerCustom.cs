/*
 * Shows an Android interstitial each time a scene other than menu loads, by calling a static Java
 * method through the event subscribed in Awake. Show records either success or the exception
 * message, which OnGUI prints full-screen only in debug mode.
 */
using UnityEngine;

public class FullScreenBannerCustom : MonoBehaviour
{
    public bool DebugMode = false;

    private string msg = string.Empty;

    private void Awake()
    {
        CustomResourcesManager.Instance.NewSceneEvent += HandleNewSceneEvent;
    }

    private void HandleNewSceneEvent()
    {
        if (Application.loadedLevelName != "menu")
        {
            Show();
        }
    }

    public void Show()
    {
        try
        {
            using (AndroidJavaObject jo = new AndroidJavaObject("com.am.events.Event"))
            {
                jo.CallStatic("showInterstitial");
            }
            msg = "Success!";
        }
        catch (System.Exception e)
        {
            msg = e.Message;
        }
    }

    private void OnGUI()
    {
        if (DebugMode)
        {
            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), msg);
        }
    }
}
