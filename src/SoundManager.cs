using UnityEngine;

/// <summary>
/// Plays the game's sounds from Resources/Sound.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    public void PlayOneShot(string soundName)
    {
        AudioClip clip = Resources.Load<AudioClip>("Sound/" + soundName);
        CDebug.logFormat("Sound {0}", clip.name);
    }
}
