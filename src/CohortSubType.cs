/// <summary>
/// The kind of a cohort's units; Null marks a balance value as unset.
/// </summary>
public enum CohortSubType
{
	Null,
	Melee,
	Spear,
	Ranged,
	Mounted,
	Siege
}
