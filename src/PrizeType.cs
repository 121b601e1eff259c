/// <summary>
/// What a roulette prize gives; balance JSON stores it as a number, so the order is fixed.
/// </summary>
public enum PrizeType
{
	Gold,
	Gems,
	Experience,
	Boost
}
