/*
 * Plain value records of upgrade levels: a castle upgrade by type, a unit upgrade by unit type
 * plus a selected card, and a power upgrade by index. As structs, they are copied on assignment.
 */
using UnityEngine;

public struct CastleUpgrade {
    public CastleUpgradeType type;
    public int level;

    public CastleUpgrade(CastleUpgradeType type, int level)
    {
        this.type = type;
        this.level = level;
    }
}

public struct UnitUpgrade {
    public UnitType type;
    public int cardSelected;
    public int level;

    public UnitUpgrade(UnitType type, int cardSelected, int level)
    {
        this.type = type;
        this.cardSelected = cardSelected;
        this.level = level;
    }
}

public struct PowerUpgrade {
    public int powerIndex;
    public int level;

    public PowerUpgrade(int powerIndex, int level)
    {
        this.powerIndex = powerIndex;
        this.level = level;
    }
}
