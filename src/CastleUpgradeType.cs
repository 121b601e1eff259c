/*
 * Names the four kinds of castle upgrade as enum values.
 */
using UnityEngine;
using UnityEngine.UI;

public enum CastleUpgradeType
{
	Wall,
	Archer,
	Tower,
	Catapult
}
