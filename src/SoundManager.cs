using UnityEngine;

/// <summary>
/// There is no sound device here, so a played sound is said on the console.
/// </summary>
public class SoundManager
{
    public static SoundManager Instance = new SoundManager();

    public void PlayAudio(string name)
    {
        Debug.Log("Sound: " + name);
    }
}
