using UnityEngine;

/// <summary>
/// Plays the interface sounds: soundPools holds one pool for each SfxUI, in its order.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SfxUIController : MonoBehaviour
{
    public SoundPool[] soundPools;

    AudioSource audioSource;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        StationInjector.the.SetObject<SfxUIController>(this);
    }

    public void PlaySound(SfxUI sound)
    {
        soundPools[(int)sound].PlayRandomSound(audioSource);
    }

    void OnDestroy()
    {
        StationInjector.the.RemoveObject<SfxUIController>();
    }
}
