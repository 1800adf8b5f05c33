/*
 * Checks the Game_Play mission scene: each level's setup under a paused briefing, the player's
 * punch and gun, objectives that move the arrow and later start the police, the checkpoint race,
 * the countdown, the police chase and the mission menu. Each test seeds saved values, starts the
 * scene through Mission or Start, then drives it with Play's text commands such as wait, click and
 * hit. It reads back objects, active states and saved values. The saved Level_No picks the
 * mission, and Time.timeScale shows whether the briefing still holds the game.
 */
using UnityEngine;
using Xunit;

public class CarTests : Play
{
    /// <summary>
    /// Level_No is saved before the scene starts so that the scene sets up this level. The tenth of
    /// a second runs the first frames, so the scripts have started before any assertion.
    /// </summary>
    static void Mission(int level, params (string, int)[] saved)
    {
        PlayerPrefs.SetInt("Level_No", level);
        Start("Game_Play", saved);
        Run("wait 0.1");
    }

    /// <summary>
    /// Returns the transform that an arrow's lookAt script points at. The tests compare it with a
    /// car, the level's second child or the next checkpoint.
    /// </summary>
    static Transform ArrowTarget(string arrow) => Obj(arrow).GetComponent<lookAt>().target;

    [Theory]
    [InlineData(1, "Car1", "Car1Driver")]
    [InlineData(3, "Car1", "")]
    [InlineData(4, "Car2", "")]
    [InlineData(7, "Car3", "")]
    [InlineData(8, "Car3", "Car3Driver")]
    [InlineData(9, "Car3", "Gun Crosshair ShootButton")]
    [InlineData(10, "Car3", "Rocket Crosshair ShootButton")]
    public void A_mission_sets_up_its_level_car_and_weapons_frozen_under_its_briefing(int level, string car, string weapons)
    {
        // Seeding -50 cash checks that the cash text shows "0 $" rather than a negative sum.
        Mission(level, ("TotalCash", -50));
        Assert.True(On("Level" + level));
        // level % 10 + 1 is the next level, wrapping after ten: level 3 checks that Level4 is off,
        // and level 10 checks Level1.
        Assert.False(On("Level" + (level % 10 + 1)));
        Assert.True(On(car));
        Assert.Equal(Obj("CarPos" + level).transform.position, Obj(car).transform.position);
        Assert.Equal(Obj("PlayerPos" + level).transform.position, Obj("Player").transform.position);
        // The arrow starts on the level object's child at index 1.
        Assert.Equal(Obj("Level" + level).transform.GetChild(1), ArrowTarget("PlayerArrow"));
        Assert.Equal("Mission " + level, Obj("MissionText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("0 $", Obj("CashText").GetComponent<UnityEngine.UI.Text>().text);
        foreach (string weapon in weapons.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)) Assert.True(On(weapon));
        // PunchButton is on only where the weapons column is empty, as in levels 3, 4 and 7.
        Assert.Equal(weapons == "", On("PunchButton"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(On("MissionPanel"));
        Assert.False(On("KitUI"));
        Run("click GameManager Skip_MissionPanel");
        Assert.Equal(1, Time.timeScale);
        Assert.True(On("KitUI"));
        Assert.False(On("MissionPanel"));
    }

    [Fact]
    public void The_player_punches_shoots_aims_and_picks_up_cash_and_doors()
    {
        // Level 9 is the mission that gives the gun, Crosshair and ShootButton, per the first
        // theory's data.
        Mission(9);
        Run("click GameManager Skip_MissionPanel", "click Player punch");
        Animator animator = Obj("Player").GetComponent<Animator>();
        Assert.StartsWith("punch", animator.state);
        Run("click Player shoot");
        Assert.Equal("Shoot", animator.state);
        // No bullet exists 0.6 s after the shot, but one does by 0.7 s, so the shot leaves inside
        // that window.
        Run("wait 0.6");
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        Run("wait 0.1");
        GameObject bullet = GameObject.Find("Bullet(Clone)");
        Assert.Equal(Obj("MainCamera").transform.position, bullet.transform.position);
        // The bullet spawns at the camera and flies at speed 50, to 3 decimal places.
        Assert.Equal(50, bullet.GetComponent<Rigidbody>().velocity.magnitude, 3);
        // With the state cleared, the clicks 1.9 s after the shot must leave it null, while the
        // punch at 2.1 s must set it. This places the end of the cooldown between those two times.
        animator.state = null;
        Run("wait 1.2", "click Player punch", "click Player shoot");
        Assert.Null(animator.state);
        Run("wait 0.2", "click Player punch");
        Assert.StartsWith("punch", animator.state);
        Run("click Player shoot", "wait 1");
        // Two "Bullet(Clone) on" lines, the first shot and the one after the late punch, show that
        // the ignored click fired nothing.
        Assert.Equal(2, printed.FindAll(line => line.EndsWith("Bullet(Clone) on")).Count);

        Run("click Player OnAimDown");
        Assert.True(On("Crosshair"));
        Assert.Equal(1, Obj("MainCamera").GetComponent<ThirdPersonOrbitCamBasic>().camOffset.x);
        Run("click Player OnAimUp");
        Assert.False(On("Crosshair"));
        Run("hit Player Money", "hit Player DoorPoint");
        // The money adds cash in steps of ten, between 20 and 50. Both pickups switch off on
        // contact.
        Assert.InRange(Saved("TotalCash"), 20, 50);
        Assert.Equal(0, Saved("TotalCash") % 10);
        Assert.False(On("Money"));
        Assert.False(On("DoorPoint"));
    }

    [Theory]
    [InlineData(3, "Civilian3", "Fist", 14.2)]
    [InlineData(9, "Policeman9", "Bullet(Clone)", 12)]
    [InlineData(10, "EnemyCar10", "Bullet(Clone)", 10.12)]
    [InlineData(1, "PoliceAlarm1", null, 3)]
    public void A_done_objective_points_to_the_car_and_later_sets_the_police_on(int level, string target, string other, double policeAfter)
    {
        Mission(level);
        Run("click GameManager Skip_MissionPanel");
        if (other == "Fist") Run("hit Civilian3 Fist", "hit Civilian3 Fist");
        if (other == "Bullet(Clone)") Run("click Player shoot", "wait 0.8");
        if (other != null)
        {
            Assert.False(On("Handle" + level));
            Run("hit " + target + " " + other);
            // Level 10's target, an enemy car, catches fire instead of reaching the death state.
            Assert.True(level == 10 ? On("EnemyCar10Fire") : State(target) == "death");
            // Levels below 4 use Car1 and later ones Car3, matching the first theory's data: level
            // 3 gives Car1, and levels 9 and 10 give Car3.
            Assert.Equal(Obj("Car" + (level < 4 ? 1 : 3)).transform, ArrowTarget("PlayerArrow"));
        }
        // policeAfter is counted from the objective, or from the skip for level 1, which has none.
        // Waiting to 0.1 s short of it and then 0.2 s on makes Timer come on inside that window.
        // For level 3 that means 14.1 s and 14.3 s after the killing punch.
        Run("wait " + (policeAfter - 0.1));
        Assert.False(On("Timer"));
        if (other != null) Assert.True(On("Handle" + level));
        if (level == 3) Assert.True(On("PlayerBag") && !On("Civilian3Bag"));
        Run("wait 0.2");
        Assert.True(On("Timer"));
        Assert.True(PoliceCar_Manager.isNavMeshMove);
        if (level == 10) Assert.False(On("EnemyCar10"));
    }

    [Theory]
    [InlineData(2, 3)]
    [InlineData(5, 5)]
    public void Driving_through_the_checkpoints_to_the_finish_wins_and_unlocks_only_the_newest(int open, int openAfter)
    {
        Mission(2, ("Level_Open", open), ("TotalCash", 30));
        Run("click GameManager Skip_MissionPanel", "wait 1", "hit Checkpoint1 Car1Body");
        Assert.False(On("Checkpoint1"));
        Assert.True(On("Checkpoint2"));
        Assert.Equal(Obj("Checkpoint2").transform, ArrowTarget("Car1Arrow"));
        Run("wait 1", "hit Checkpoint2 Car1Body", "wait 1", "hit Finish Car1");
        Assert.False(On("Countdown") || On("Finish") || On("Car1Arrow"));
        // WinPanel comes between 1.9 s and 2.1 s after the car reaches the finish.
        Run("wait 1.9");
        Assert.False(On("WinPanel"));
        Run("wait 0.2");
        Assert.True(On("WinPanel"));
        // 30 saved plus 100 for the win gives 130.
        Assert.Equal(130, Saved("TotalCash"));
        // Winning level 2 raises Level_Open from 2 to 3, but leaves 5 at 5.
        Assert.Equal(openAfter, Saved("Level_Open"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void The_countdown_runs_out_to_time_up_on_foot_and_to_the_police_while_driving(bool driving)
    {
        Mission(1, ("TotalCash", 100));
        // Five plus fifty-five seconds runs the countdown out, with the drive command setting
        // whether the player is in the car.
        Run("click GameManager Skip_MissionPanel", "wait 5", "drive " + (driving ? "on" : "off"), "wait 55");
        Assert.Equal("FadeScreen", State("FadeScreen"));
        if (!driving)
        {
            Run("wait 2.1");
            Assert.True(On("TimeUpPanel"));
            return;
        }
        Assert.True(On("PoliceMessage"));
        Run("wait 1");
        Assert.False(On("PoliceMessage"));
        // While the police message shows, the car is frozen: kinematic, with its controller off.
        Assert.True(Obj("Car1").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Obj("Car1").GetComponent<VehicleControl>().enabled);
        Assert.True(On("Car1Effect"));
        Run("wait 6.1");
        Assert.True(On("FailPanel"));
        // The failed mission takes 50 of the 100 saved.
        Assert.Equal(50, Saved("TotalCash"));
    }

    [Theory]
    [InlineData("Car1ChaseZone")]
    [InlineData("Player")]
    public void The_police_car_runs_its_path_then_chases_and_catching_fails_the_mission(string caught)
    {
        Mission(3);
        Transform police = Obj("PoliceCar").transform, pathStart = Obj("PolicePath3Point1").transform;
        float away = Vector3.Distance(police.position, pathStart.position);
        Run("click GameManager Skip_MissionPanel", "wait 2");
        // Within 2 s the police car must close at least 3 units on its first path point.
        Assert.True(Vector3.Distance(police.position, pathStart.position) < away - 3);
        for (int punch = 0; punch < 3; punch++) Run("hit Civilian3 Fist");
        // Three punches kill Civilian3. Waiting 14.3 s passes the 14.2 s after which level 3 sets
        // the police on, per the objective theory.
        Run("wait 14.3");
        float before = Vector3.Distance(police.position, Obj("Player").transform.position);
        Run("wait 1");
        // Once chasing, the police car closes at least 3 units on the player in one second.
        Assert.True(Vector3.Distance(police.position, Obj("Player").transform.position) < before - 3);
        Run("hit PoliceCar " + caught, "wait 2.1");
        Assert.False(On("PoliceCar"));
        Run("wait 7");
        Assert.True(On("FailPanel"));
        // Only a catch of the player on foot kills him. A catch through the car's chase zone
        // leaves his state null.
        Assert.Equal(caught == "Player" ? "death" : null, State("Player"));
    }

    [Fact]
    public void The_mission_menu_pauses_resumes_restarts_and_leaves()
    {
        Mission(4);
        Run("click GameManager Skip_MissionPanel", "click GameManager ClickEvent pause");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(On("PausePanel"));
        GameControl.accelFwd = 1;
        Run("click GameManager ClickEvent resume");
        Assert.Equal(1, Time.timeScale);
        // Resume must zero the kit's forward throttle, which was set while paused.
        Assert.Equal(0, GameControl.accelFwd);
        Assert.True(On("KitUI") && !On("PausePanel"));
        Run("click GameManager ClickEvent restart");
        Assert.Equal("Game_Play", Scene);
        Run("click GameManager ClickEvent next");
        // next saves level 5 and opens the level select scene, not the mission itself.
        Assert.Equal(5, Saved("Level_No"));
        Assert.Equal("Level_Sel1", Scene);
        Mission(4);
        Run("click GameManager ClickEvent mainmenu");
        Assert.Equal("Splash", Scene);
    }
}
