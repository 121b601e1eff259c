using System;

/// <summary>
/// Roulette prize data.
/// </summary>
[Serializable]
public class RoulettePrizeData
{
	/// <summary>
	/// Serializable so Unity stores these public fields when nested in serialized objects.
	/// </summary>
	public PrizeType type;
	public int[] values;
	public float weight;
}
