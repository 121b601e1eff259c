/*
 * Runs two scripted scenes from Program and checks the exact transcript each leaves in the Log it
 * inherits from SceneTest. Each test makes one call, then compares the whole expected sequence at
 * once, so an extra, missing or reordered line fails it.
 */
using Xunit;

public class UnlocksTests : SceneTest
{
    [Fact]
    public void UnlocksScene_ChainsTheUnitPopupsAndLocksTheWindowForAPower()
    {
        // The scene drives itself; the test only reads what it logged.
        Program.Unlocks();

        // Level 2 gives no popup, and level 3 chains three unlock popups. Escape is ignored before
        // canCloseTime, and once popups are toggled off nothing shows. A power popup holds
        // lockWindow True until it is accepted.
        Assert.Equal(new[]
        {
            "Sword card upgraded to level 2",
            "  no popup; closeAvailable True",
            "Sword card upgraded to level 3",
            "  popup: title \"New unlock!\", name \"Scutum\", description \"Swordsmen raise their shields and take less damage from arrows.\", image placeholder; closeAvailable False",
            "Accept button clicked",
            "  popup: title \"New unlock!\", name \"Charge\", description \"Swordsmen run at the enemy for their first strike.\", image placeholder; closeAvailable False",
            "Escape pressed before canCloseTime",
            "  popup: title \"New unlock!\", name \"Charge\", description \"Swordsmen run at the enemy for their first strike.\", image placeholder; closeAvailable False",
            "Escape pressed after canCloseTime",
            "  popup: title hidden, name \"Veterans\", description \"A cohort of swordsmen starts with one more soldier.\", image placeholder; closeAvailable False",
            "Accept button clicked",
            "  no popup; closeAvailable True",
            "Popups toggled off; Sword card upgraded to level 3",
            "  no popup; closeAvailable True",
            "Power 1 upgraded to level 1",
            "  popup: title \"New power!\", name \"Rain of arrows\", description \"Arrows fall on the enemies in front of the wall.\", image placeholder; lockWindow True",
            "Accept button clicked",
            "  no popup; lockWindow False",
            "Power 1 upgraded to level 2",
            "  no popup; lockWindow False"
        }, Log);
    }

    [Fact]
    public void BonusScene_BlocksClosingWhileOpenAndPlaysTheWindowSounds()
    {
        Program.Bonus();

        // The close sound is logged before onPopupClose is dispatched, and closeAvailable is False
        // while the window is open.
        Assert.Equal(new[]
        {
            "Bonus window created; closeAvailable False",
            "[AudioSource] SfxUI plays WindowOpen.wav at volume 1",
            "Escape pressed",
            "[AudioSource] SfxUI plays ClickClose.wav at volume 1",
            "onPopupClose dispatched",
            "closeAvailable True, window open False"
        }, Log);
    }
}
