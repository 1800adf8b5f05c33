/*
 * Checks the menu flow: the splash screen, the main menu's mode zones and both level-select
 * scenes. Each test seeds saved ints through Start, drives the host with text commands through
 * Run, then checks the loaded scene, active objects, saved values or printed log lines. Each test
 * begins from an empty save that the base class clears.
 */
using Xunit;

public class MenuTests : Play
{
    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void Splash_requests_ads_unless_removed_and_opens_the_menu_after_five_seconds(int removeads, bool ads)
    {
        // With Removeads at 1 no ad line is printed; at 0 it is.
        Start("Splash", ("Removeads", removeads));
        // Waiting 4.9 and then 0.2 seconds puts the five-second switch between the two checks.
        Run("wait 4.9");
        Assert.Equal("Splash", Scene);
        Run("wait 0.2");
        Assert.Equal("Main_Menu", Scene);
        Assert.Equal(ads, Printed("ad ShowGameLoadingAds"));
    }

    [Fact]
    public void Mode_zones_offer_their_panel_and_its_button_opens_the_level_select()
    {
        Start("Main_Menu");
        Run("wait 0.1", "hit Player CarZone");
        Assert.True(On("CarPanel"));
        Run("leave Player CarZone");
        Assert.False(On("CarPanel"));
        Run("hit Player GunZone");
        Assert.True(On("GunPanel"));
        Run("click GunPanelClose Hide_Panel");
        Assert.False(On("GunPanel"));
        Run("click ModeManager Select_Gun_Levels_Btn");
        Assert.Equal("Level_Sel2", Scene);
        // Start reloads the scene inside the same test without clearing the save.
        Start("Main_Menu");
        Run("wait 0.1", "click ModeManager Select_Car_Levels_Btn");
        Assert.Equal("Level_Sel1", Scene);
    }

    [Theory]
    [InlineData("Level_Sel1", "Level_Open", "Level_No", "Game_Play")]
    [InlineData("Level_Sel2", "Gun_Level_Open", "Gun_Level_No", "Gun_Scene")]
    public void Level_select_opens_unlocked_buttons_and_asks_50_cash_past_level_1(string scene, string open, string chosen, string level)
    {
        Start(scene);
        Run("wait 0.1");
        // A fresh save leaves only level 1 open, so level 2 shows the cash dialog.
        Assert.Equal(1, Saved(open));
        Assert.True(Obj("Level1Button").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.False(Obj("Level2Button").GetComponent<UnityEngine.UI.Button>().interactable);
        Run("click LevelSelect Select_Level 2");
        Assert.True(On("CashDialog"));
        Run("click LevelSelect Cancel_Cash_Diologue");
        Assert.False(On("CashDialog"));
        Run("click LevelSelect Back");
        Assert.Equal("Main_Menu", Scene);

        // With three levels open, level 3 loads directly and TotalCash stays at 50.
        Start(scene, (open, 3), ("TotalCash", 50));
        Run("wait 0.1");
        Assert.True(Obj("Level3Button").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.False(Obj("Level4Button").GetComponent<UnityEngine.UI.Button>().interactable);
        Run("click LevelSelect Select_Level 3");
        Assert.Equal(level, Scene);
        Assert.Equal(3, Saved(chosen));
        Assert.Equal(50, Saved("TotalCash"));

        Start(scene);
        Run("wait 0.1", "click LevelSelect Select_Level 1");
        Assert.Equal(level, Scene);
        // Only the gun level select sets Round to 1.
        if (scene == "Level_Sel2") Assert.Equal(1, Saved("Round"));
    }
}
