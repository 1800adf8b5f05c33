/*
 * Runs a shooting level's UI. On load it hides the banner ads, reads the level number that
 * Gun_Level_Selection saved and the round from PlayerPrefs, and shows the mission panel on level 1
 * once per run. Buttons go through ClickEvent by a string name. Level_Fail and Level_Win freeze
 * time with Time.timeScale = 0, hide the in-game UI and show their result panel with ads. Other
 * scripts reach this manager through the static instance set in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Gun_GameManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so other scripts can reach the current scene's manager without holding a
    /// reference.
    /// </summary>
    public static Gun_GameManager instance;

    /// <summary>
    /// This is static, so it keeps its value when the scene reloads. Once Starter sets it,
    /// restarting level 1 does not show the mission panel again.
    /// </summary>
    public static bool isMision;

    [Header("All Panels")]
    public GameObject pausePanel;
    public GameObject failePanel;
    public GameObject winPanel;

    [Space(10)]
    [Header("UIs")]
    public GameObject OtherUI;

    [Space(10)]
    [Header("UIs")]
    public GameObject AllUi;
    public GameObject mission_Panel;

    public Text roundTxt;
    public Text lvlNoTxt;
    int lvlNo;

    [Space(10)]
    [Header("Others")]
    public GameObject Preadspanel;
    public Text preadstext;

    bool isComp=false, isFail;


    void Awake()
    {
        AdsManager.Instance.HideAdmobSmallBannerAtTopLeft ();
        AdsManager.Instance.HideAdmobSmallBannerAtTopRight ();
        AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
        AdsManager.Instance.HideAdmobLargeBannerAtBottomRight() ;
        instance = this;
        // GetInt returns 0 when the key was never saved, so the label shows 0 if this scene is
        // opened without going through level selection.
        lvlNo = PlayerPrefs.GetInt("Gun_Level_No");
        lvlNoTxt.text = "" + lvlNo;
    }

	
    void Start()
    {

        roundTxt.text = "" + PlayerPrefs.GetInt("Round");
        Starter();
    }


    void Starter()
    {

        // The panel needs both conditions. If level 1 is played a second time in the same run, the
        // static flag is already true and the panel stays hidden.
        if (lvlNo == 1 && !isMision)
        {
            mission_Panel.SetActive(true);
            isMision = true;
        }
    }


    /// <summary>
    /// Each name is tested with its own if, so an unknown name does nothing.
    /// </summary>
    public void ClickEvent(string name)
    {

        if (name == "pause")
        {
            // Time is frozen while paused. Every other branch sets timeScale back to 1, because
            // the value carries into the next scene and would otherwise stay 0.
            Time.timeScale = 0;
            Disable_Ui();
            pausePanel.SetActive(true);
            AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
            AdsManager.Instance.ShowLevelPauseCompleteQuitAds ( AdsTypeAndDefaultSetting.Pause  );
        }


        if (name == "resume")
        {
            AdsManager.Instance.HideAdmobSmallBannerAtTopLeft();
            AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
            Enable_Ui();
            Time.timeScale = 1;
            pausePanel.SetActive(false);
        }


        if (name == "mainmenu")
        {
            Time.timeScale = 1;
            SceneManager.LoadScene("Splash");
        }


        if (name == "restart")
        {
            Time.timeScale = 1;
            // Restart always begins again at round 1, whatever round was reached.
            PlayerPrefs.SetInt("Round", 1);
            SceneManager.LoadScene("Gun_Scene");
        }


        if (name == "next")
        {

            // The saved level number goes up by one before level selection loads, so 3 becomes 4.
            // There is no upper bound on it.
            PlayerPrefs.SetInt("Gun_Level_No", PlayerPrefs.GetInt("Gun_Level_No") + 1);
            Time.timeScale = 1;
            SceneManager.LoadScene("Level_Sel2");
        }
    }

    public void Skip_MissionPanel()
    {
        Time.timeScale = 1;
        mission_Panel.SetActive(false);
    }


    public void Level_Fail()
    {

        Disable_Ui();
        failePanel.SetActive(true);
        Time.timeScale = 0;
        AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
        AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
        AdsManager.Instance.ShowLevelFailedAds();
    }


    public void Level_Win()
    {

        // The next level unlocks only when the highest unlocked level is won. With Gun_Level_Open
        // at 3, winning level 3 raises it to 4, while replaying level 2 leaves it at 3.
        if (lvlNo == PlayerPrefs.GetInt("Gun_Level_Open"))
        {
            PlayerPrefs.SetInt("Gun_Level_Open", PlayerPrefs.GetInt("Gun_Level_Open") + 1);
        }

        // Every win adds 50 to TotalCash. That is the amount level selection requires a player to
        // hold before starting any level above 1.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash")+50);
        Disable_Ui();
        winPanel.SetActive(true);
        Time.timeScale = 0;
        AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
        AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
        AdsManager.Instance.ShowLevelPauseCompleteQuitAds ( AdsTypeAndDefaultSetting.levelcomplete  );
    }


    /// <summary>
    /// Only OtherUI is hidden; AllUi is left untouched.
    /// </summary>
    public void Disable_Ui()
    {

        OtherUI.SetActive(false);
    }


    public void Enable_Ui()
    {

        OtherUI.SetActive(true);
    }
}
