/*
 * Moves a UI element under one of three parent containers to match the current world screen,
 * placing it in a defense, attack or default slot.
 */
using UnityEngine;
 
[System.Serializable]
public struct UISituationalComponent
{
	public RectTransform transform;
	public RectTransform attackTransform;
	public RectTransform defenseTransform;
	public RectTransform defaultTransform;

    public UISituationalComponent(RectTransform transform, RectTransform attackTransform, RectTransform defenseTransform, RectTransform defaultTransform)
    {
        this.transform = transform;
        this.attackTransform = attackTransform;
        this.defenseTransform = defenseTransform;
        this.defaultTransform = defaultTransform;
    }

    public void RefreshByWorldScreen(WorldScreen worldScreen){
		if(worldScreen == WorldScreen.Defence){
            // Passing false keeps the local position and scale, so the element follows its new
            // parent's layout and not its old world position.
            this.transform.SetParent(defenseTransform, false);
        }else if(worldScreen == WorldScreen.Attack || worldScreen == WorldScreen.AttackStarted){
            // Both attack states share a single parent, and any other screen falls through to the
            // default one.
            this.transform.SetParent(attackTransform, false);
        }else{
            this.transform.SetParent(defaultTransform, false);
        }
	}
}
