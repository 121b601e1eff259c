/*
 * Asset holding one unlock's sprite and localization keys; unlocks lists follow-up entries for
 * chained popups.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Unlock Generic", menuName = "Game/UI/Unlock/Generic", order = 100)]
public class UnlockGenericData : ScriptableObject
{
	public Sprite sprite;
	public string titleKey;
	public string nameKey;
	public string descriptionKey;
	public UnlockGenericData[] unlocks;
}
