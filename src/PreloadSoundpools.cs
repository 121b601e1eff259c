/*
 * Component that only holds references to a set of SoundPool assets.
 */
using UnityEngine;

public class PreloadSoundpools : MonoBehaviour
{
	public SoundPool[] soundPools;
}
