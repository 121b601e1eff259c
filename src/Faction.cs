/// <summary>
/// The enemy factions; balance JSON stores them as numbers, so the order is fixed.
/// </summary>
public enum Faction
{
	Italian,
	Gaul,
	Iberian,
	Carthaginian
}
