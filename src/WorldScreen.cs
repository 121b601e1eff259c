/// <summary>
/// The screen the world map is showing.
/// </summary>
public enum WorldScreen
{
	Defence,
	Attack,
	AttackStarted
}
