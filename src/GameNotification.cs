using UnityEngine;

public class GameNotification {

    public static GameNotification create()
    {
        GameNotification forNotification = null;

#if UNITY_ANDROID
        forNotification = new GameAndroidNotification();
#endif
        if (null != forNotification)
            forNotification.initialize();
        return forNotification;
    }

    public virtual void initialize()
    {
        
    }

    public virtual void cancelNotifications()
    {

    }

    public virtual void setNotification(int id, int delay, string title, string message)
    {

    }
}
