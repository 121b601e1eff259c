/*
 * Asset holding audio clips that plays one chosen at random, either through a given source or at a
 * world position. Volume is scaled by volumeModifier, and the chosen clip is returned, or null
 * when the array is empty.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SoundPool", menuName = "Station/Utils/Sound/Sound Pool", order = 100)]
public class SoundPool : ScriptableObject
{
	public AudioClip[] audios;
	public float volumeModifier = 1;


	public AudioClip PlayRandomSound(AudioSource audioSource, float volume = 1)
	{
		AudioClip returnSound = null;

		if (audios.Length > 0)
		{
			returnSound = GetRandomSound();

			// Effective volume is volume times volumeModifier, e.g. 0.8 × 0.5 = 0.4.
			audioSource.PlayOneShot(returnSound, volume * volumeModifier);
		}

		return returnSound;
	}

	public AudioClip PlayRandomSoundAtPosition(Vector3 position, float volume = 1)
	{
		AudioClip returnSound = null;

		if (audios.Length > 0)
		{
			returnSound = GetRandomSound();

			AudioSource.PlayClipAtPoint(returnSound, position, volume * volumeModifier);
		}

		return returnSound;
	}

	public AudioClip GetRandomSound()
	{
		// Integer Random.Range excludes its upper bound, so it can pick any index from 0 to
		// Length-1.
		return audios[Random.Range(0, audios.Length)];
	}
}
