using UnityEngine;

/// <summary>
/// On the SoundEffects object, which lasts through every scene. Clips: 0 click, 1 button, 2 coin,
/// 4 serve and level complete, 5 customer lost and level failed, 6 recycle.
/// </summary>
public class SoundEffectPlay : MonoBehaviour {

    public AudioClip[] clips;
    public AudioSource[] sources;

    /// <summary>
    /// The Sound pref is 0 for on and 1 for off.
    /// </summary>
    public void audioClipSound(int clip, int source)
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            sources[source].clip = clips[clip];
            sources[source].Play();
        }
    }
}
