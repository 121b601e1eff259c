/// <summary>
/// The player's unit types.
/// </summary>
public enum UnitType
{
	Sword,
	Spear,
	Archer,
	Mounted,
	Siege
}
