/*
 * Sets up and runs one car-mode level. Awake reads Level_No from PlayerPrefs and turns on that
 * level's object. Start places the player and one of three cars from per-level arrays, then holds
 * time at 0 behind the mission panel until Skip_MissionPanel. Other scripts use instance to
 * redirect arrows, fade the screen or release the police. The win, fail and time-up states each
 * freeze time, hide the controls and show their own panel; a win or fail also changes saved cash,
 * and a win can unlock the next level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so that other objects' Start methods can use it.
    /// </summary>
    public static GameManager instance;
    public static bool isMision;

    public GameObject[] cars;
    public GameObject player;
    public GameObject currentCar;
    
    public Transform carArrow;

    [Header("All Panels")]
    public GameObject pausePanel;
    public GameObject failePanel, winPanel, timeUpPanel;

    [Header("UIs"), Space(10)]
    public GameObject KitUI;
    public GameObject OtherUI;
    public GameObject mission_Panel;

    [Header("Positions"), Space(10)]
    public Transform[] player_Pos;
    public Transform[] car_Pos;

    [Header("Others"), Space (10)]
    public Text levelNoTxt;
    

    [Header("Others"), Space (10)]
    public Text TotalCash;

    public Animator fadeScreen;
    public GameObject carSnatcher;
    public GameObject[] levelsObjs;
    public Text missionTxt;

    

    /// <summary>
    /// missions, player_Pos, car_Pos, plrArrowTargets and levelsObjs are all indexed by level
    /// number minus one, so each needs an entry for every level.
    /// </summary>
    public string[] missions;
    public Transform[] plrArrowTargets;
    


   

    int lvlNo;
    public GameObject Preadspanel;
    public Text preadstext;
    bool isComp, isFail;

    // Use this for initialization
    void Awake()
    {
        AdsManager.Instance.HideAdmobSmallBannerAtTopLeft();
        AdsManager.Instance.HideAdmobSmallBannerAtTopRight();
        AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight();
		instance = this;
        lvlNo = PlayerPrefs.GetInt("Level_No");
        // A Level_No of 0 (key never set) would index -1 and throw, so Level_No must be saved
        // before this scene loads.
        levelsObjs[lvlNo - 1].SetActive(true);
        levelNoTxt.text = "" + lvlNo;
    }

    void Start()
    {
        
        AudioListener.volume = 1;
        // Fail penalties can push cash below zero; it is reset to 0 here.
        if (PlayerPrefs.GetInt("TotalCash")<0)
        {
            PlayerPrefs.SetInt("TotalCash", 0);
        }
        Starter();
        mission_Panel.SetActive(true);
        // Time stays frozen behind the mission panel until Skip_MissionPanel restores it.
        Time.timeScale = 0;
        KitUI.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        TotalCash.text = "" + PlayerPrefs.GetInt("TotalCash") + " $";

        
    }

    void Starter()
    {
        missionTxt.text = missions[lvlNo-1];
        // Level 5 falls in the 4 to 6 range and gets cars[1]; level 7 and above get cars[2].
        if (lvlNo >= 1 && lvlNo <= 3)
        {
            cars[0].SetActive(true);
            currentCar = cars[0];
        }
        else if (lvlNo >= 4 && lvlNo <= 6)
        {
            cars[1].SetActive(true);
            currentCar = cars[1];
        }
        else
        {
            cars[2].SetActive(true);
            currentCar = cars[2];
        }
        Debug.Log("level NO : " + lvlNo);
        player.transform.position = player_Pos[lvlNo - 1].transform.position;
        player.transform.rotation = player_Pos[lvlNo - 1].transform.rotation;

        currentCar.transform.position = car_Pos[lvlNo - 1].transform.position;
        currentCar.transform.rotation = car_Pos[lvlNo - 1].transform.rotation;

        // The car's second child is used as the arrow, and the player's first child must carry a
        // lookAt component.
        carArrow = currentCar.transform.GetChild(1).transform;
        player.transform.GetChild(0).GetComponent<lookAt>().target = plrArrowTargets[lvlNo - 1];

    }

    /// <summary>
    /// Civilian_Control calls this when the civilian falls, switching the player's arrow from the
    /// level target to the car.
    /// </summary>
    public void TargetToCar()
    {
        player.transform.GetChild(0).GetComponent<lookAt>().target = currentCar.transform;
    }

    public void ClickEvent(string name)
    {
        if (name == "pause")
        {
            AudioListener.volume = 0;
            Time.timeScale = 0;
            Disable_Ui();
            pausePanel.SetActive(true);
            AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
            AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.Pause);
        }
        if (name == "resume")
        {
            AdsManager.Instance.HideAdmobSmallBannerAtTopLeft();
            AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
            AudioListener.volume = 1;
            Enable_Ui();
            Time.timeScale = 1;
            pausePanel.SetActive(false);
            GameControl.accelBack = 0;
            GameControl.accelFwd = 0;
        }
        if (name == "mainmenu")
        {
            AudioListener.volume = 1;
            Time.timeScale = 1;
            SceneManager.LoadScene("Splash");
        }
        if (name == "restart")
        {
            Time.timeScale = 1;
            SceneManager.LoadScene("Game_Play");
        }
        // next stores the following level and returns to the selection screen instead of loading
        // the level directly.
        if (name == "next")
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("Level_No", PlayerPrefs.GetInt("Level_No") + 1);
            Time.timeScale = 1;
            SceneManager.LoadScene("Level_Sel1");

        }


    }

    public void Skip_MissionPanel()
    {
        Time.timeScale = 1;
        mission_Panel.SetActive(false);
        KitUI.SetActive(true);
        OtherUI.SetActive(true);
    }

    public void Level_Fail()
    {
        AudioListener.volume = 0;
        // Costs 50 cash; the total is not clamped until the next Start.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 50);
        Time.timeScale = 0;
        Disable_Ui();
        failePanel.SetActive(true);
        AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
        AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
        AdsManager.Instance.ShowLevelFailedAds();
    }

    public void Level_Win()
    {
        AudioListener.volume = 0;
        // Unlocks a level only when the highest unlocked level is won: with Level_Open 4, winning
        // level 4 stores 5, while replaying level 2 changes nothing.
        if (lvlNo == PlayerPrefs.GetInt("Level_Open"))
        {
            PlayerPrefs.SetInt("Level_Open", PlayerPrefs.GetInt("Level_Open") + 1);
        }
        // Every win pays 100, replays included.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 100);
        Time.timeScale = 0;
        Disable_Ui();
        winPanel.SetActive(true);
        AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
        AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
        AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.levelcomplete);
    }

    /// <summary>
    /// Same freeze and panel handling as a failure, but without the cash penalty.
    /// </summary>
    public void Time_Up()
    {
        AudioListener.volume = 0;
        Time.timeScale = 0;
        Disable_Ui();
        timeUpPanel.SetActive(true);
        AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
        AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
        AdsManager.Instance.ShowLevelFailedAds();
    }

    public void Disable_Ui()
    {
        KitUI.SetActive(false);
        OtherUI.SetActive(false);
    }
    public void Enable_Ui()
    {
        KitUI.SetActive(true);
        OtherUI.SetActive(true);
    }

    /// <summary>
    /// Turns on the car snatcher object; Civilian_Control calls this after its bag swap.
    /// </summary>
    public void activePolice()
    {
        carSnatcher.SetActive(true);
    }
}
