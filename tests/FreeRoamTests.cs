/*
 * Checks the Free_Moded free-roam scene, started with 100 saved cash. It covers the briefing that
 * shows only on the first run, the pause menu, and civilians who walk their paths, stop near the
 * player and drop cash when killed. It also covers police who close in, fire and die, health bars
 * worn down by bullets and buildings, and a patrolling police car whose catch fails the game. Each
 * test starts the scene through Roam and then drives it with Play's text commands.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FreeRoamTests : Play
{
    static void Roam()
    {
        Start("Free_Moded", ("TotalCash", 100));
        Run("wait 0.1");
    }

    /// <summary>Sets the police on with a punch and waits for the first bullet they fire.</summary>
    static void UnderFire()
    {
        // One punch on Police1 is enough to set the police on. The loop then waits in tenths of a
        // second until an enemy bullet exists.
        Run("hit Police1 Fist");
        while (GameObject.Find("EnemyBullet(Clone)") == null) Run("wait 0.1");
    }

    static float Fill(string bar) => Obj(bar).GetComponent<Image>().fillAmount;

    [Fact]
    public void Free_roam_shows_its_briefing_once_and_its_menu_pauses_resumes_restarts_and_leaves()
    {
        // With the static isMission cleared the briefing shows. After the restart the test expects
        // it to stay hidden.
        Free_GameManager.isMission = false;
        Roam();
        Assert.True(On("MissionPanel"));
        Assert.Equal("100 $", Obj("CashText").GetComponent<Text>().text);
        Run("click FreeGameManager Skip_Mission", "click FreeGameManager ClickEvent pause");
        Assert.False(On("MissionPanel"));
        Assert.True(On("PausePanel") && !On("KitUI"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        GameControl.accelBack = 1;
        Run("click FreeGameManager ClickEvent resume");
        Assert.True(!On("PausePanel") && On("KitUI"));
        Assert.Equal(1, Time.timeScale * AudioListener.volume);
        // Resume must zero the kit's reverse throttle, which was set while paused.
        Assert.Equal(0, GameControl.accelBack);
        Run("click FreeGameManager ClickEvent restart", "wait 0.1");
        Assert.Equal("Free_Moded", Scene);
        Assert.False(On("MissionPanel"));
        Run("click FreeGameManager ClickEvent mainmenu");
        Assert.Equal("Splash", Scene);
    }

    [Theory]
    [InlineData("Fist", 2)]
    [InlineData("Bullet(Clone)", 2)]
    [InlineData("Car", 5)]
    public void A_civilian_walks_its_path_stops_near_the_player_and_killed_drops_cash_and_sets_the_police_on(string killer, float cashAfter)
    {
        Roam();
        Transform near = Obj("Civilian1").transform, far = Obj("Civilian2").transform;
        Vector3 farStart = far.position;
        Run("wait 8");
        Assert.Equal("idle", State("Civilian1"));
        // After 8 s Civilian1 stands idle 6.8 to 7 units from the player, while the farther
        // Civilian2 has moved from its start.
        Assert.InRange(Vector3.Distance(near.position, Obj("Player").transform.position), 6.8f, 7f);
        Assert.NotEqual(farStart, far.position);
        if (killer == "Bullet(Clone)") Run("click Player shoot", "wait 0.8");
        Run("hit Civilian1 " + killer);
        // A fist takes three punches: the second leaves the hit state, the third death. A bullet
        // or the car kills at once.
        if (killer == "Fist")
        {
            Run("hit Civilian1 Fist");
            Assert.Equal("hit", State("Civilian1"));
            Run("hit Civilian1 Fist");
        }
        Assert.Equal("death", State("Civilian1"));
        // The cash drops between cashAfter − 0.1 and cashAfter + 0.1 s after the death, for
        // example 1.9 s and 2.1 s for a fist. The police are on once the player has picked it up.
        Run("wait " + (cashAfter - 0.1));
        Assert.False(On("Civilian1Cash") || Police_Man_Controll.isPoliceActive);
        Run("wait 0.2", "hit Player Civilian1Cash");
        Assert.True(Police_Man_Controll.isPoliceActive);
        // 100 saved plus a drop of 20 to 50 gives 120 to 150.
        Assert.InRange(Saved("TotalCash"), 120, 150);
        // Punching the dead civilian again must not drop a second cash.
        if (killer == "Fist") Run("hit Civilian1 Fist", "wait 2.1");
        Assert.False(On("Civilian1Cash"));
    }

    [Theory]
    [InlineData("Bullet(Clone)")]
    [InlineData("Car")]
    [InlineData("Fist")]
    public void Set_on_police_close_in_fire_every_three_seconds_and_die_to_bullets_cars_or_three_punches(string killer)
    {
        Roam();
        Run("hit Police1 Fist");
        Assert.Equal("hit", State("Police1"));
        Run("wait 6");
        // Within 6 s of the punch, Police1 is at most 15 units from the player and shooting; its
        // bullet flies at 50.
        Assert.True(Vector3.Distance(Obj("Police1").transform.position, Obj("Player").transform.position) <= 15);
        Assert.Equal("shoot", State("Police1"));
        GameObject bullet = GameObject.Find("EnemyBullet(Clone)");
        Assert.Equal(50, bullet.GetComponent<Rigidbody>().velocity.magnitude, 3);
        Run("hit EnemyBullet(Clone) Player");
        Assert.False(bullet.activeInHierarchy);
        // A bullet found after the next three seconds must be inactive 2.1 s later, without having
        // hit anything.
        Run("wait 3");
        bullet = GameObject.Find("EnemyBullet(Clone)");
        Run("wait 2.1");
        Assert.False(bullet.activeInHierarchy);

        if (killer == "Bullet(Clone)") Run("click Player shoot", "wait 0.8");
        // For fists, this extra punch makes the killing blow the third, counting the first.
        if (killer == "Fist") Run("hit Police1 Fist");
        Run("hit Police1 " + killer);
        Assert.Equal("death", State("Police1"));
        // 5.1 s after death the body is kinematic and its map marker is off. Fifteen seconds later
        // the body is gone.
        Run("wait 5.1");
        Assert.True(Obj("Police1").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Obj("Police1").GetComponent<MapMarker>().isActive);
        Run("wait 15");
        Assert.False(On("Police1"));
    }

    [Theory]
    [InlineData("Player", "PlayerHealth")]
    [InlineData("Car", "CarHealth")]
    public void Enemy_bullets_take_the_health_bar_down_and_a_hit_on_an_empty_bar_fails_the_game(string hurt, string bar)
    {
        Roam();
        UnderFire();
        for (int hit = 1; hit <= 12; hit++)
        {
            Run("hit " + hurt + " EnemyBullet(Clone)");
            // Each enemy bullet takes 0.09 of the bar: after 6 hits 1 − 0.54 = 0.46, and after 12
            // the bar is at 0, since Max holds 1 − 1.08 at 0.
            Assert.Equal(System.Math.Max(0, 1 - 0.09f * hit), Fill(bar), 3);
            Assert.Equal("hit", State(hurt));
            // The car smokes from the sixth hit on, when its bar first falls below half.
            if (hurt == "Car") Assert.Equal(hit >= 6, On("CarSmoke"));
        }
        // A thirteenth hit on the empty bar kills. FailPanel comes 2 to 2.2 s later, with time
        // stopped and 50 of the 100 cash lost.
        Run("hit " + hurt + " EnemyBullet(Clone)", "wait 2");
        Assert.Equal("death", State(hurt));
        Assert.False(On("FailPanel"));
        Run("wait 0.2");
        Assert.True(On("FailPanel") && !On("KitUI"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(50, Saved("TotalCash"));
    }

    [Fact]
    public void Buildings_wear_the_car_down_without_killing_it()
    {
        Roam();
        // Thirty crashes empty the car's bar and start its smoke, yet leave its state null.
        for (int crash = 0; crash < 30; crash++) Run("hit Car Building");
        Assert.Equal(0, Fill("CarHealth"));
        Assert.True(On("CarSmoke"));
        Assert.Null(State("Car"));
    }

    [Fact]
    public void The_police_car_patrols_and_catching_the_car_stops_it_and_fails_the_game()
    {
        Roam();
        Vector3 start = Obj("PoliceCar").transform.position;
        Run("wait 2");
        Assert.NotEqual(start, Obj("PoliceCar").transform.position);
        Run("hit PoliceCar CarChaseZone");
        // A catch freezes the car and fades the screen. The police car is gone within 0.4 s, and
        // FailPanel comes between 2.9 s and 3.1 s.
        Assert.True(Obj("Car").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Obj("Car").GetComponent<VehicleControl>().enabled);
        Assert.Equal("FadeScreen", State("FadeScreen"));
        Run("wait 0.4");
        Assert.False(On("PoliceCar"));
        Assert.True(On("CarEffect"));
        Run("wait 2.5");
        Assert.False(On("FailPanel"));
        Run("wait 0.2");
        Assert.True(On("FailPanel"));
        Assert.Equal(50, Saved("TotalCash"));
    }
}
