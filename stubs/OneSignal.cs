// Stand-in for the OneSignal push plug-in: registration prints `push registered <appId>`; no push
// server is reached, so no notification ever opens.
using System;

public class OneSignal
{
    public enum OSInFocusDisplayOption
    {
        None,
        InAppAlert,
        Notification
    }

    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public static OSInFocusDisplayOption inFocusDisplayType;

    public static UnityBuilder StartInit(string appId) => new UnityBuilder { appId = appId };

    public class UnityBuilder
    {
        internal string appId;

        /// <summary>
        /// No notification ever opens here, so the handler is never called.
        /// </summary>
        public UnityBuilder HandleNotificationOpened(NotificationOpened handler)
        {
            return this;
        }

        public void EndInit()
        {
            Console.WriteLine("push registered " + appId);
        }
    }
}

public class OSNotificationOpenedResult
{
}
