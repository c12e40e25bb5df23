/*
 * Plays clips by name through a static instance that each Awake overwrites, so the last one woken
 * is used. Every clip whose name matches plays, no match plays nothing, and a call before any
 * Awake throws.
 */
using UnityEngine;

public class GlobalAudioPlayer : MonoBehaviour
{
    public static GlobalAudioPlayer instance;
    public AudioClip[] clips;

    void Awake()
    {
        instance = this;
    }

    public static void PlaySFX(string clipName)
    {
        PlaySFXAtPosition(clipName, instance.transform.position);
    }

    public static void PlaySFXAtPosition(string clipName, Vector3 position)
    {
        foreach (AudioClip clip in instance.clips)
        {
            if (clip.name == clipName)
            {
                AudioSource.PlayClipAtPoint(clip, position);
            }
        }
    }
}
