/*
 * Serializable set of unit type weights for one city index.
 */
using System;

[Serializable]
public class UnitTypePerWeight
{
    public byte cityIndex;
    public UnitTypeWeight[] weights;
}
