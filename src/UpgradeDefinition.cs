/*
 * Serializable data with no logic: twelve four-entry float weight arrays, a budgets array and
 * twelve byte upgrade arrays, one per category; whatever reads it decides how array positions line
 * up.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeDefinition
{
    /// <summary>
    /// In every position the nine non-hero weights sum to 1.0: 0.175 × 2 + 0.05 × 6 + 0.35.
    /// </summary>
    public float[] wallWeight = new float[]{ 0.175f, 0.175f, 0.175f, 0.175f };
    public float[] archersWeight = new float[]{ 0.175f, 0.175f, 0.175f, 0.175f };
    public float[] towerWeight = new float[]{ 0.05f, 0.05f, 0.05f, 0.05f };
    public float[] catapultWeight = new float[]{ 0.05f, 0.05f, 0.05f, 0.05f };
    public float[] towerAmmoBigWeight = new float[]{ 0.05f, 0.05f, 0.05f, 0.05f };
    public float[] towerAmmoSmallWeight = new float[]{ 0.05f, 0.05f, 0.05f, 0.05f };
    public float[] catapultAmmoBigWeight = new float[]{ 0.05f, 0.05f, 0.05f, 0.05f };
    public float[] catapultAmmoSmallWeight = new float[]{ 0.05f, 0.05f, 0.05f, 0.05f };
    public float[] soldierWeight = new float[]{ 0.35f, 0.35f, 0.35f, 0.35f };
    /// <summary>
    /// Hero weights use a larger scale; a zero entry gives that hero no weight at that position.
    /// </summary>
    public float[] heroeGladiatorWeight = new float[]{ 6, 3,2,2};
    public float[] heroeDarkKingWeight = new float[]{ 0, 3, 2, 2 };
    public float[] heroeGoldenWeight = new float[]{ 0, 0, 2, 2 };

    /// <summary>
    /// These arrays have no initializer and stay null until filled.
    /// </summary>
    public int[] budgets;

    public byte[] heroeGladiatorUpgrades;
    public byte[] heroeDarkKingUpgrades;
    public byte[] heroeGoldenUpgrades;
    public byte[] wallUpgrades;
    public byte[] archersUpgrades;
    public byte[] towersUpgrades;
    public byte[] catapultsUpgrades;
    public byte[] towerAmmoBigUpgrades;
    public byte[] towerAmmoSmallUpgrades;
    public byte[] catapultAmmoBigUpgrades;
    public byte[] catapultAmmoSmallUpgrades;
    public byte[] soldierUpgrades;
}
