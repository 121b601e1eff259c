/*
 * Serializable pairing of a unit type name with a byte weight.
 */
using System;

[Serializable]
public class UnitTypeWeight
{
    public string unitTypeName;
    public byte weight;
}
