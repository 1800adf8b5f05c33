// The host's scene layouts, one method a scene: the objects each scene's scripts look up, with their public fields filled as the editor would. Art is an empty object.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Layouts must stay a static, non-nested, non-generic class because At is declared as an extension
/// method on GameObject; the builders have no fields and make new objects on each call.
/// </summary>
public static class Layouts
{
    /// <summary>
    /// Host.Start calls this before SceneManager.LoadScene, so each key must match a scene name
    /// that may be passed on the command line ("Splash" is used when none is given); each value is
    /// a parameterless builder for that scene.
    /// </summary>
    public static void Register()
    {
        SceneManager.layouts["Splash"] = () => New("Splash").AddComponent<Splash>();
        SceneManager.layouts["Main_Menu"] = Main_Menu;
        // Both level-selection scenes use LevelButtons and the object name LevelSelect, and differ
        // in which selection script is added; the tuple fills the loading panel, the hidden cash
        // dialog and the ten buttons, in that order.
        SceneManager.layouts["Level_Sel1"] = () =>
        {
            Car_Level_Selection select = New("LevelSelect").AddComponent<Car_Level_Selection>();
            (select.Loading_Panel, select.cashDiologue, select.levels) = LevelButtons();
        };
        SceneManager.layouts["Level_Sel2"] = () =>
        {
            Gun_Level_Selection select = New("LevelSelect").AddComponent<Gun_Level_Selection>();
            (select.Loading_Panel, select.cashDiologue, select.levels) = LevelButtons();
        };
        SceneManager.layouts["Gun_Scene"] = Gun_Scene;
        SceneManager.layouts["Game_Play"] = Game_Play;
        SceneManager.layouts["Free_Moded"] = Free_Moded;
    }

    /// <summary>
    /// Objects are created active, so only active: false changes anything; it is applied before the
    /// caller adds components, so those scripts land on an object that is already off.
    /// </summary>
    static GameObject New(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            // A child starts at its parent's world position and rotation; chain At after New to
            // move it, as the level objectives and path points do.
            made.transform.parent = parent.transform;
            made.transform.position = parent.transform.position;
            made.transform.eulerAngles = parent.transform.eulerAngles;
        }
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// Puts the object on the ground plane y = 0 and turns it about the vertical axis only; x and z
    /// are world coordinates, not offsets from a parent.
    /// </summary>
    static GameObject At(this GameObject made, float x, float z, float yaw = 0)
    {
        made.transform.position = new Vector3(x, 0, z);
        made.transform.eulerAngles = new Vector3(0, yaw, 0);
        return made;
    }

    static Text Label(string name) => New(name).AddComponent<Text>();

    /// <summary>
    /// Each call makes a separate FadeScreen; Game_Play makes one and hands the same Animator to
    /// GameManager, GameTimer and Timer, while Gun_Scene and Free_Moded each make their own.
    /// </summary>
    static Animator Fade() => New("FadeScreen").AddComponent<Animator>();

    /// <summary>
    /// Each point is a child named after the path and numbered from 1, placed at (x, 0, z), and
    /// waypoints keep the order given: Path("CivilianPath1", (20, 0), (3, 0)) yields
    /// CivilianPath1Point1 at (20, 0, 0), then CivilianPath1Point2 at (3, 0, 0).
    /// </summary>
    static SWS.PathManager Path(string name, params (float x, float z)[] points)
    {
        GameObject path = New(name);
        SWS.PathManager manager = path.AddComponent<SWS.PathManager>();
        manager.waypoints = points.Select((p, i) => New(name + "Point" + (i + 1), path).At(p.x, p.z).transform).ToArray();
        return manager;
    }

    static void Main_Menu()
    {
        Free_Mode_Manager manager = New("ModeManager").AddComponent<Free_Mode_Manager>();
        // Both mode panels start hidden; each close button is a child of its panel, so it is not
        // active in hierarchy and the host's click command cannot reach it until the panel is
        // shown.
        manager.Car_Mode = New("CarPanel", active: false);
        manager.Gun_Mode = New("GunPanel", active: false);
        New("CarPanelClose", manager.Car_Mode).AddComponent<Mode_Panel_False>().mode_Panel = manager.Car_Mode;
        New("GunPanelClose", manager.Gun_Mode).AddComponent<Mode_Panel_False>().mode_Panel = manager.Gun_Mode;
        // The player and both zones already carry BoxColliders, so the host's hit command passes
        // the zone's own collider instead of adding one; each carries its own tag.
        GameObject player = New("Player", tag: "Player");
        player.AddComponent<Modes_Selection>();
        player.AddComponent<BoxCollider>();
        New("CarZone", tag: "Car_Mode").AddComponent<BoxCollider>();
        New("GunZone", tag: "Gun_Mode").AddComponent<BoxCollider>();
    }

    /// <summary>
    /// Builds fresh objects on every call: an active loading panel, a hidden cash dialog, and ten
    /// buttons from Level1Button to Level10Button, with index 0 holding Level1Button.
    /// </summary>
    static (GameObject, GameObject, Button[]) LevelButtons() =>
        (New("LoadingPanel"), New("CashDialog", active: false),
         Enumerable.Range(1, 10).Select(i => New("Level" + i + "Button").AddComponent<Button>()).ToArray());

    static void Gun_Scene()
    {
        Gun_GameManager manager = New("GunGameManager").AddComponent<Gun_GameManager>();
        manager.pausePanel = New("PausePanel", active: false);
        manager.failePanel = New("FailPanel", active: false);
        manager.winPanel = New("WinPanel", active: false);
        manager.OtherUI = New("OtherUI");
        manager.AllUi = New("AllUI");
        manager.mission_Panel = New("MissionPanel", active: false);
        manager.roundTxt = Label("RoundText");
        manager.lvlNoTxt = Label("LevelText");

        // A single centre object, left where a new object starts, is shared by the enemy, the
        // player and the battle manager.
        Transform center = New("Center").transform;
        // The duel lies along the z axis: the enemy at (0, 0, 4) with yaw 180 faces negative z,
        // and the player at (0, 0, -4) with yaw 0 faces positive z, so they face each other; their
        // start points at z = 2 and z = -2 are halfway to the origin.
        GameObject enemy = New("Enemy").At(0, 4, 180);
        Enemy_Manager enemyManager = enemy.AddComponent<Enemy_Manager>();
        enemy.AddComponent<Animator>();
        enemyManager.centerPoint = center;
        enemyManager.statPos = New("EnemyPoint").At(0, 2).transform;
        // The pistol holders are children of the enemy and so start at its position and rotation;
        // the player's holders below work the same way.
        enemyManager.pistolHand = New("EnemyPistolHand", enemy);
        enemyManager.pistolSide = New("EnemyPistolSide", enemy);
        enemyManager.bodyParts = new[] { New("EnemyBody", enemy).AddComponent<SkinnedMeshRenderer>(), New("EnemyHead", enemy).AddComponent<SkinnedMeshRenderer>() };
        enemyManager.textures = Enumerable.Range(0, 5).Select(i => new Material()).ToArray();

        GameObject player = New("Player").At(0, -4);
        Player_Control control = player.AddComponent<Player_Control>();
        player.AddComponent<Animator>();
        control.centerPoint = center;
        control.startPos = New("PlayerPoint").At(0, -2).transform;
        control.pistolHand = New("PlayerPistolHand", player);
        control.pistolSide = New("PlayerPistolSide", player);
        // Neither StartCamera nor any other object in this scene has a Camera or the MainCamera
        // tag, so Camera.main returns null here.
        control.StartCamera = New("StartCamera");

        Battel_Manager battle = New("BattleManager").AddComponent<Battel_Manager>();
        battle.gameObject.AddComponent<AudioSource>();
        battle.centerPoint = center;
        battle.Player = player.transform;
        battle.Enemy = enemy.transform;
        battle.GreenDot = New("GreenDot", active: false);
        battle.Cross = New("Cross", active: false);
        battle.readyTxt = New("ReadyText", active: false);
        battle.DrawTxt = New("DrawText", active: false);
        battle.fadeScreen = Fade();
        battle.shootSound = new AudioClip();
    }

    /// <summary>The player on foot, with its arrow (child 0) where asked, fist, gun and bullets; and the main camera.</summary>
    static GameObject Player(GameObject crosshair, bool withArrow = false)
    {
        GameObject player = New("Player", tag: "Player");
        // The arrow is made before the fist so that, when requested, it is the first child;
        // without it, the fist comes first.
        if (withArrow) New("PlayerArrow", player).AddComponent<lookAt>();
        New("Fist", player, tag: "player_punch");
        player.AddComponent<Custam_Player>();
        player.AddComponent<Cash_Collecter>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        // The bullet and muzzle prefabs sit under the shared hidden Prefabs holder; the numbers 3
        // and 1 become each prefab's DestroyGM.destroyTime.
        ShootEnemy shooter = player.AddComponent<ShootEnemy>();
        shooter.bulletPrefeb = Prefab("Bullet", "Bullet", 3);
        shooter.bulletFx = Prefab("MuzzleFx", "Untagged", 1);
        shooter.bulletSpawn = New("PlayerGunPoint", player).transform;
        shooter.shoot_sound = new AudioClip();
        shooter.crosshair = crosshair;
        // Tagged MainCamera so that Camera.main, which looks for the first active object with that
        // tag, finds it; each scene that calls Player gets one such camera.
        GameObject camera = New("MainCamera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<ThirdPersonOrbitCamBasic>();
        return player;
    }

    /// <summary>A prefab: kept under a hidden holder, so that only its clones run.</summary>
    static GameObject Prefab(string name, string tag, float lifetime)
    {
        // The holder is found by name even though it is inactive, because GameObject.Find here
        // also returns inactive objects; so all prefabs made in one scene share one holder.
        GameObject holder = GameObject.Find("Prefabs") ?? New("Prefabs", active: false);
        // Instantiate clones with no parent and copies the prefab's own activeSelf, which is true,
        // so clones are active even though the prefab, under its inactive holder, is not.
        GameObject prefab = New(name, holder, tag: tag);
        prefab.AddComponent<Rigidbody>();
        prefab.AddComponent<DestroyGM>().destroyTime = lifetime;
        return prefab;
    }

    /// <summary>The police car, with its path mover, agent, map marker, body and collider.</summary>
    static GameObject PoliceCar(float x, float z)
    {
        GameObject policeCar = New("PoliceCar").At(x, z);
        // The path mover gets no path here: Free_Moded sets one afterwards, while Game_Play leaves
        // it empty and gives the ten police paths to PoliceCar_Manager instead.
        policeCar.AddComponent<SWS.splineMove>();
        policeCar.AddComponent<NavMeshAgent>();
        policeCar.AddComponent<MapMarker>();
        policeCar.AddComponent<Rigidbody>();
        policeCar.AddComponent<BoxCollider>();
        return policeCar;
    }

    static void Game_Play()
    {
        GameManager manager = New("GameManager").AddComponent<GameManager>();
        // The crosshair starts hidden; the same object goes to ShootEnemy (through Player) and to
        // Level_Objects_OnOff.
        GameObject crosshair = New("Crosshair", active: false);
        GameObject player = Player(crosshair, true);
        manager.player = player;
        // One hidden bag on the player, shared by the playerBag field of each civilian below.
        GameObject playerBag = New("PlayerBag", player, active: false);
        Animator fade = Fade();

        // Checkpoint1 starts active and the others hidden; the handlers added at the end link them
        // in the order Checkpoint1, Checkpoint2, Finish.
        GameObject checkpoint1 = New("Checkpoint1"), checkpoint2 = New("Checkpoint2", active: false), finish = New("Finish", active: false);
        // Three hidden cars, with cars[0] being Car1; each has an arrow aimed at Checkpoint1, a
        // body tagged Player_Car and a chase zone tagged police_chase.
        manager.cars = Enumerable.Range(1, 3).Select(i =>
        {
            GameObject car = New("Car" + i, active: false, tag: "Vehicle");
            New("Car" + i + "Effect", car, active: false);
            New("Car" + i + "Arrow", car).AddComponent<lookAt>().target = checkpoint1.transform;
            New("Car" + i + "Body", car, tag: "Player_Car");
            New("Car" + i + "ChaseZone", car, tag: "police_chase");
            car.AddComponent<VehicleControl>();
            car.AddComponent<Rigidbody>();
            car.AddComponent<MapMarker>();
            return car;
        }).ToArray();

        manager.pausePanel = New("PausePanel", active: false);
        manager.failePanel = New("FailPanel", active: false);
        manager.winPanel = New("WinPanel", active: false);
        manager.timeUpPanel = New("TimeUpPanel", active: false);
        manager.KitUI = New("KitUI");
        manager.OtherUI = New("OtherUI");
        manager.mission_Panel = New("MissionPanel", active: false);
        // Level start points are 20 units apart along x: for level 3 (index 2) the player point is
        // (60, 0, 0), the car point (60, 0, 6), and the level's objective below sits at (65, 0,
        // 10).
        manager.player_Pos = Enumerable.Range(1, 10).Select(i => New("PlayerPos" + i).At(i * 20, 0).transform).ToArray();
        manager.car_Pos = Enumerable.Range(1, 10).Select(i => New("CarPos" + i).At(i * 20, 6).transform).ToArray();
        manager.levelNoTxt = Label("LevelText");
        manager.TotalCash = Label("CashText");
        manager.fadeScreen = fade;
        manager.missionTxt = Label("MissionText");
        manager.missions = Enumerable.Range(1, 10).Select(i => "Mission " + i).ToArray();

        Level_Objects_OnOff levelObjects = New("LevelObjects").AddComponent<Level_Objects_OnOff>();
        levelObjects.Rocket = New("Rocket", player, active: false);
        levelObjects.Gun = New("Gun", player, active: false);
        levelObjects.crosshair = crosshair;
        levelObjects.shootButton = New("ShootButton", active: false);
        levelObjects.punchButton = New("PunchButton");
        // Drivers exist for cars[0] and cars[2] (Car1 and Car3), hidden as children of their cars;
        // Car2 gets none.
        levelObjects.Car1Driver = New("Car1Driver", manager.cars[0], active: false);
        levelObjects.Car3Driver = New("Car3Driver", manager.cars[2], active: false);

        // Each level's objective, under its root; the player's arrow points at it.
        manager.levelsObjs = new GameObject[10];
        manager.plrArrowTargets = new Transform[10];
        // Levels 1 and 8 get a police alarm, 9 a policeman, 10 an enemy car, and 2 to 7 a
        // civilian; for i = 5 this makes Civilian5 at (105, 0, 10) under the hidden root Level5,
        // with Handle5 at the root's position.
        for (int i = 1; i <= 10; i++)
        {
            GameObject root = New("Level" + i, active: false);
            GameObject handle = New("Handle" + i, root);
            GameObject objective = New(i == 1 || i == 8 ? "PoliceAlarm" + i : i == 9 ? "Policeman9" : i == 10 ? "EnemyCar10" : "Civilian" + i, root).At(i * 20 + 5, 10);
            objective.AddComponent<Animator>();
            objective.AddComponent<AudioSource>();
            if (i == 1 || i == 8) objective.AddComponent<police_Active>();
            else if (i == 9)
            {
                policeMan_Control policeman = objective.AddComponent<policeMan_Control>();
                policeman.pointArrow = New("Policeman9Arrow", objective);
                policeman.handleTrigger = handle;
            }
            else if (i == 10)
            {
                New("EnemyCar10Fire", objective, active: false);
                objective.AddComponent<Rigidbody>().useGravity = false;
                Police_Car_Destroyed wreck = objective.AddComponent<Police_Car_Destroyed>();
                wreck.explossionSound = new AudioClip();
                wreck.handleTrigger = handle;
            }
            else
            {
                Civilian_Control civilian = objective.AddComponent<Civilian_Control>();
                civilian.civBag = New("Civilian" + i + "Bag", objective);
                civilian.pointArrow = New("Civilian" + i + "Arrow", objective);
                civilian.playerBag = playerBag;
                civilian.handleTrigger = handle;
                civilian.punch = new AudioClip();
            }
            // Both arrays are indexed by level minus one, so levelsObjs[k] and plrArrowTargets[k]
            // belong to the same level.
            manager.levelsObjs[i - 1] = root;
            manager.plrArrowTargets[i - 1] = objective.transform;
        }

        GameTimer countdown = New("Countdown").AddComponent<GameTimer>();
        // A 60-second countdown sharing the one fade screen; Finish's Level_Trigger receives this
        // object below.
        countdown.total_Time = 60;
        countdown.time = Label("CountdownText");
        countdown.fadeScreen = fade;

        // The police's timer starts with the chase, when GameManager.activePolice turns it on.
        GameObject timerObject = New("Timer", active: false);
        Timer timer = timerObject.AddComponent<Timer>();
        timer.policeRadio = timerObject.AddComponent<AudioSource>();
        timer.fadeScreen = fade;
        timer.basterdTxt = New("PoliceMessage", active: false);
        // The same hidden object also becomes PoliceCar_Manager.timer below, so GameManager and
        // the police car hold the same timer object.
        manager.carSnatcher = timerObject;

        GameObject policeCar = PoliceCar(0, 50);
        PoliceCar_Manager police = policeCar.AddComponent<PoliceCar_Manager>();
        police.target = player.transform;
        police.timer = timerObject;
        // Police path i runs from (20i, 0, 60) to (20i + 20, 0, 60) to (20i + 20, 0, 80); for i =
        // 1 that is (20, 60), (40, 60), (40, 80), while the car itself starts at (0, 0, 50).
        police.paths = Enumerable.Range(1, 10).Select(i => Path("PolicePath" + i, (i * 20, 60), (i * 20 + 20, 60), (i * 20 + 20, 80))).ToArray();

        checkpoint1.AddComponent<CheckPointHandler>().nextPoint = checkpoint2;
        checkpoint2.AddComponent<CheckPointHandler>().nextPoint = finish;
        finish.AddComponent<Level_Trigger>().timer = countdown.gameObject;
        // Two bare markers with no components and no field pointing at them; they carry just a
        // name and a tag.
        New("Money", tag: "money");
        New("DoorPoint", tag: "DoorOpenPoint");
    }

    static void Free_Moded()
    {
        Free_GameManager manager = New("FreeGameManager").AddComponent<Free_GameManager>();
        manager.Game_Fail_Panel = New("FailPanel", active: false);
        manager.pause_Panel = New("PausePanel", active: false);
        manager.mission_Panel = New("MissionPanel", active: false);
        manager.KitUI = New("KitUI");
        manager.OtherUI = New("OtherUI");
        manager.totalCash = Label("CashText");

        // No arrow here, so the fist is the player's first child; this player also gets a
        // Rigidbody and health, which Game_Play's player lacks.
        GameObject player = Player(New("Crosshair", active: false));
        player.AddComponent<Rigidbody>();
        player.AddComponent<Player_Health>().healthBar = New("PlayerHealth").AddComponent<Image>();

        // Unlike Game_Play's cars, this one is active from the start, at (5, 0, 0), with health
        // and an Animator but no arrow or map marker.
        GameObject car = New("Car", tag: "Vehicle").At(5, 0);
        New("CarEffect", car, active: false);
        New("CarChaseZone", car, tag: "police_chase");
        PlayerCar_Health carHealth = car.AddComponent<PlayerCar_Health>();
        carHealth.healthBar = New("CarHealth").AddComponent<Image>();
        carHealth.smokeParticle = New("CarSmoke", active: false);
        car.AddComponent<VehicleControl>();
        car.AddComponent<Animator>();
        car.AddComponent<Rigidbody>();
        New("Building", tag: "building");

        // Civilian1's path comes near the player, Civilian2's stays away.
        SWS.PathManager[] paths = { Path("CivilianPath1", (20, 0), (3, 0)), Path("CivilianPath2", (30, 30), (40, 30)) };
        for (int i = 1; i <= 2; i++)
        {
            // Each civilian starts on its path's first waypoint: Civilian1 at (20, 0, 0) and
            // Civilian2 at (30, 0, 30).
            GameObject civilian = New("Civilian" + i).At(paths[i - 1].waypoints[0].position.x, paths[i - 1].waypoints[0].position.z);
            civilian.AddComponent<SWS.splineMove>().pathContainer = paths[i - 1];
            civilian.AddComponent<Animator>();
            civilian.AddComponent<AudioSource>();
            Civilian_Controll2 control = civilian.AddComponent<Civilian_Controll2>();
            control.punch = new AudioClip();
            // Each civilian's cash is a hidden child tagged money.
            control.cash = New("Civilian" + i + "Cash", civilian, active: false, tag: "money");
        }

        // These two prefabs join the player's under the same Prefabs holder and are shared by both
        // officers.
        GameObject enemyBullet = Prefab("EnemyBullet", "EnemyBullet", 2), bulletFx = Prefab("BulletFx", "Untagged", 1);
        for (int i = 1; i <= 2; i++)
        {
            // Police1 stands at (0, 0, 30) and Police2 at (40, 0, 0).
            GameObject officer = New("Police" + i).At(i == 1 ? 0 : 40, i == 1 ? 30 : 0);
            officer.AddComponent<NavMeshAgent>();
            officer.AddComponent<MapMarker>();
            officer.AddComponent<Animator>();
            officer.AddComponent<AudioSource>();
            officer.AddComponent<Rigidbody>();
            Police_Man_Controll control = officer.AddComponent<Police_Man_Controll>();
            control.player = player.transform;
            control.bulletPrefeb = enemyBullet;
            control.bulletFx = bulletFx;
            control.bulletSpawn = New("Police" + i + "GunPoint", officer).transform;
            control.shoot_sound = new AudioClip();
            control.death = new AudioClip();
        }

        // This police car's path starts where the car stands, (0, 0, -40); its manager chases the
        // car rather than the player and has a fade screen of its own.
        GameObject policeCar = PoliceCar(0, -40);
        policeCar.GetComponent<SWS.splineMove>().pathContainer = Path("PolicePath", (0, -40), (30, -40), (30, -70));
        PoliceCar_Manager2 police = policeCar.AddComponent<PoliceCar_Manager2>();
        police.target = car.transform;
        police.fadeScreen = Fade();
    }
}
