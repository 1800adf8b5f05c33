/*
 * Plays the Gun_Scene duel: the briefing on a first visit, strafing to keep the enemy in aim until
 * the draw, winning or losing by who fires first, won rounds that reload the scene, the enemy's
 * quicker shot on later levels and rounds, and the pause menu. Saved Gun_Level_No and Round pick
 * the duel. The tests check the results through saved values and the players' states.
 */
using UnityEngine;
using Xunit;

public class GunTests : Play
{
    /// <summary>Plays a duel as a player would: strafes after each strafe of the enemy, the way that keeps it in aim, until the draw; then fires or not.</summary>
    static void Duel(bool fire)
    {
        Transform enemy = Obj("Enemy").transform;
        // The cap of 5000 frames, about 100 s of waits, makes a duel that never draws fail the
        // assertion below.
        for (int frame = 0; frame < 5000 && !On("DrawText"); frame++)
        {
            Vector3 before = enemy.position;
            Run("wait 0.02", "release A", "release D");
            // This is the enemy's sideways step along its own right axis over 0.02 s. A step to
            // its right is answered with D and one to its left with A; a step within 0.001 gets
            // neither.
            float side = Vector3.Dot(enemy.position - before, enemy.right);
            if (side > 0.001f) Run("hold D");
            if (side < -0.001f) Run("hold A");
        }
        Run("release A", "release D");
        Assert.True(On("DrawText"));
        // Space is held for 0.1 s, starting 0.2 s after the draw.
        if (fire) Run("wait 0.2", "hold Space", "wait 0.1", "release Space");
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(3, 3)]
    public void Firing_when_aimed_after_the_draw_wins_the_last_round(int open, int openAfter)
    {
        // With isMision cleared, the briefing shows and holds back AllUI. A second start after the
        // win shows no briefing.
        Gun_GameManager.isMision = false;
        Start("Gun_Scene", ("Gun_Level_No", 1), ("Round", 1), ("Gun_Level_Open", open));
        Run("wait 1");
        Assert.True(On("MissionPanel"));
        Assert.False(On("AllUI"));
        Run("click GunGameManager Skip_MissionPanel", "wait 2.5");
        Assert.True(On("AllUI"));
        Duel(true);
        Assert.Equal("Fire", State("Player"));
        Run("wait 3");
        Assert.Equal("death", State("Enemy"));
        Assert.True(On("WinPanel"));
        Assert.Equal(50, Saved("TotalCash"));
        // Winning the level 1 duel raises 1 open level to 2, but leaves 3 at 3.
        Assert.Equal(openAfter, Saved("Gun_Level_Open"));
        Assert.Equal(0, Time.timeScale);

        Start("Gun_Scene", ("Round", 1));
        Run("wait 1");
        Assert.False(On("MissionPanel"));
    }

    [Theory]
    [InlineData(3, 1, "Gun_Scene")]
    [InlineData(8, 5, "WinPanel")]
    public void A_won_round_reloads_the_duel_until_the_last_of_at_most_five(int level, int round, string next)
    {
        // Level 3 round 1 reloads the duel as round 2. Level 8 round 5 ends on WinPanel instead.
        Start("Gun_Scene", ("Gun_Level_No", level), ("Round", round));
        Duel(true);
        Run("wait 5");
        if (next == "WinPanel") Assert.True(On("WinPanel"));
        else
        {
            Assert.Equal(round + 1, Saved("Round"));
            Assert.Equal("2", Obj("RoundText").GetComponent<UnityEngine.UI.Text>().text);
            Assert.False(On("DrawText"));
        }
    }

    [Fact]
    public void The_enemy_fires_first_when_the_player_does_not_and_the_duel_is_lost()
    {
        Start("Gun_Scene", ("Gun_Level_No", 2), ("Round", 1));
        Duel(false);
        // The player is alive 1.85 s after the draw but dead by 1.95 s, and Space held from then
        // on fires nothing.
        Run("wait 1.85");
        Assert.NotEqual("death", State("Player"));
        Run("wait 0.1", "hold Space", "wait 2");
        Assert.Equal("death", State("Player"));
        Assert.NotEqual("Fire", State("Player"));
        Assert.True(On("FailPanel"));
        Assert.NotEqual("death", State("Enemy"));
    }

    [Theory]
    [InlineData(5, 1, 1.9f)]
    [InlineData(6, 1, 1.5f)]
    [InlineData(7, 2, 1.1f)]
    [InlineData(8, 1, 0.9f)]
    [InlineData(9, 2, 0.5f)]
    [InlineData(10, 3, 0.3f)]
    public void The_enemy_fires_sooner_on_later_levels_and_rounds(int level, int round, float seconds)
    {
        Start("Gun_Scene", ("Gun_Level_No", level), ("Round", round));
        Run("wait 0.02");
        // enemyShootTime falls with level and round, from 1.9 s at level 5 round 1 to 0.3 s at
        // level 10 round 3.
        Assert.Equal(seconds, Obj("BattleManager").GetComponent<Battel_Manager>().enemyShootTime, 3);
    }

    [Fact]
    public void The_duel_menu_pauses_resumes_restarts_and_leaves()
    {
        Start("Gun_Scene", ("Gun_Level_No", 2), ("Round", 2));
        Run("wait 1", "click GunGameManager ClickEvent pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(On("PausePanel"));
        Assert.False(On("OtherUI"));
        Run("click GunGameManager ClickEvent resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(On("PausePanel"));
        Assert.True(On("OtherUI"));
        Run("click GunGameManager ClickEvent restart");
        // restart sets Round back to 1. next saves level 3 and opens Level_Sel2.
        Assert.Equal(1, Saved("Round"));
        Assert.Equal("Gun_Scene", Scene);
        Run("click GunGameManager ClickEvent next");
        Assert.Equal(3, Saved("Gun_Level_No"));
        Assert.Equal("Level_Sel2", Scene);
        Start("Gun_Scene", ("Gun_Level_No", 2));
        Run("wait 0.1", "click GunGameManager ClickEvent mainmenu");
        Assert.Equal("Splash", Scene);
    }
}
