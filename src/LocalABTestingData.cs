/*
 * Serializable settings for one local A/B test: an enable flag, plus a chance and config version
 * for each side.
 */
using System;

[Serializable]
public struct LocalABTestingData
{
	public int testID;
	public bool enableLocalTesting;
	public float sideAChance;
	public int sideAConfigVersion;
	public float sideBChance;
	public bool sideBOnlyNewPlayers;
	public int sideBConfigVersion;
}
