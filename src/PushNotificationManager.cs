using UnityEngine;
public class PushNotificationManager : MonoBehaviour
{
    // Start is called before the first frame update
    public string appId;
    /// <summary>
    /// appId is set in the Inspector and must be filled before Start runs.
    /// </summary>
    void Start()
    {
        OneSignal.StartInit(appId)
            .HandleNotificationOpened(HandleNotificationOpened)
            .EndInit();
        // Notifications that arrive while the game is open are shown as normal system
        // notifications.
        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;
    }

    // This function Triggered when user clicks on the notification
    private void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
