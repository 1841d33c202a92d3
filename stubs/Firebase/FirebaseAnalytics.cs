// Stand-in for the game's Firebase Analytics wrapper (the Firebase SDK can't be had here): an event
// is only logged.
using UnityEngine;

public static class FirebaseAnalytics
{
    public static void logEvent(string name)
    {
        Debug.Log("FirebaseAnalytics " + name);
    }
}
