/*
 * Debug command asset that resets analytics state by zeroing the promo ad click count and clearing
 * the IAP sent flag.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DebugAnaliticsCommand", menuName = "Debug/Commands/DebugAnaliticsCommand", order = 100)]
public class DebugAnaliticsCommand : AbstractCommanderHolder
{
	public override void Init()
	{
		
	}

	public void CMD_ResetAnaliticPlayerPrefs()
	{
		PlayerPrefsController.promoAdClickCount = 0;
		PlayerPrefsController.iapBuyedSended = false;
	}
}
