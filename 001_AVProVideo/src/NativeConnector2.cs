/*
 * Forwards notification and alarm requests to NativeFunctionsManager. The title is always empty,
 * so the Android implementation takes its untitled branch.
 */
using UnityEngine;
using UnityEngine.UI;

public class NativeConnector2 : MonoBehaviour 
{
    public Text text;

    public void SetNotification(string message)
    {
        NativeFunctionsManager.SetNotification(message, string.Empty);
    }

    public void SetNotificationWithIcon(string icon_name)
    {
        // The message text is fixed. Only the icon name comes from the caller.
        NativeFunctionsManager.SetNotificationWithIcon("MessageTest", icon_name, string.Empty);
    }

    public void SetAlarm()
    {
        NativeFunctionsManager.SetAlarm();
    }
}
