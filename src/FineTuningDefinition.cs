using System;

/// <summary>
/// Multipliers default to 1, so an entry that leaves them unset changes nothing.
/// </summary>
[Serializable]
public class FineTuningDefinition
{
    /// <summary>
    /// Wave index to apply newly defined health and damage multipliers
    /// </summary>
    public int waveIndex;
    public float healthMultiplier = 1;
    public float damageMultiplier = 1;
}
