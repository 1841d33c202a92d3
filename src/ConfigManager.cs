using UnityEngine;

/// <summary>
/// The player's options, kept in PlayerPrefs.
/// </summary>
public class ConfigManager : SingletonMonoBehaviour<ConfigManager>
{
    private const string PUSH_ALARM_KEY = "EnablePushAlram";

    /// <summary>
    /// Whether the game may schedule notifications; on until the player turns it off.
    /// </summary>
    public bool EnablePushAlram
    {
        get { return 1 == PlayerPrefs.GetInt(PUSH_ALARM_KEY, 1); }
        set
        {
            PlayerPrefs.SetInt(PUSH_ALARM_KEY, value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
}
