/*
 * Checks the battle hint: the hint scene's whole logged sequence, one popup per wave when the hint
 * is built by hand, and CanvasFrontlineUtil, which raises a canvas to sorting order 1000 and puts
 * it back.
 */
using UnityEngine;
using Xunit;

public class HintTests : SceneTest
{
    [Fact]
    public void HintScene_ShowsThePopupOnceNoUnitSpawnsAndPlacesThePanelByScreen()
    {
        Program.Hint();

        Assert.Equal(new[]
        {
            "Hint enabled; the panel's sorting order is 5",
            "Wave 1 starts; no unit is spawned for 6 s",
            "Popup shown: True, panel order 1000",
            "A unit spawns; popup shown: False",
            "Wave 2 starts; a unit spawns after 2 s",
            "Popup shown: False",
            "Panel order returned: 5",
            "Refreshed for Defence: under DefenceParent",
            "Refreshed for Attack: under AttackParent",
            "Refreshed for AttackStarted: under AttackParent"
        }, Log);
    }

    static int Popups()
    {
        // Resources.Add takes the registered prefab out of the scene, so this counts only the
        // spawned clones.
        return GameObject.scene.FindAll(gameObject => gameObject.name == "CanvasTutorial_2(Clone)").Count;
    }

    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 0)]
    public void Hint_ShowsOnePopupAWaveOnlyWhenEnabled(bool enabled, int popups)
    {
        // Puts the controllers on one object beside the hint controller, with a unit spawn panel
        // that has a Canvas for the hint to raise.
        GameObject controllers = new GameObject("Controllers");
        MainController main = controllers.AddComponent<MainController>();
        controllers.AddComponent<UpgradesController>();
        controllers.AddComponent<UIController>().unitSpawnPanel = new GameObject("Panel");
        controllers.GetComponent<UIController>().unitSpawnPanel.AddComponent<Canvas>();
        BattleHintController hint = controllers.AddComponent<BattleHintController>();
        Resources.Add(BattleHintController.PATH_POPUP, new GameObject("CanvasTutorial_2"));
        // One frame runs the components' start-up before battleHintEnabled is set.
        PlayerLoop.RunFrame(0.1f);
        hint.battleHintEnabled = enabled;

        main.onWaveStart.Dispatch();
        // Runs three hint times after the wave starts with no unit spawned; one popup is expected
        // when the hint is enabled and none when it is not.
        Program.RunFor(hint.battleHintTime * 3);

        Assert.Equal(popups, Popups());
    }

    [Fact]
    public void Frontline_ReturnsTheLastCanvasOnlyWhenAsked()
    {
        Canvas first = new GameObject("First").AddComponent<Canvas>();
        Canvas second = new GameObject("Second").AddComponent<Canvas>();
        Canvas third = new GameObject("Third").AddComponent<Canvas>();
        first.sortingOrder = 1;
        second.sortingOrder = 2;
        third.sortingOrder = 3;

        CanvasFrontlineUtil.SendUIInstanceToFront(first.gameObject);
        CanvasFrontlineUtil.SendUIInstanceToFront(second.gameObject);
        // Only one canvas is held at the front: raising second returns first to its order 1.
        Assert.Equal(new[] { 1, 1000 }, new[] { first.sortingOrder, second.sortingOrder });

        // With false, second is not returned and stays at 1000, and ReturnFrontInstance is then
        // expected to leave third at its own order 3.
        CanvasFrontlineUtil.SendUIInstanceToFront(third.gameObject, false);
        CanvasFrontlineUtil.ReturnFrontInstance();
        Assert.Equal(new[] { 1000, 3 }, new[] { second.sortingOrder, third.sortingOrder });
    }
}
