/*
 * Handles the free-mode scene's panels, pause and fail states. Start hides the banners, shows the
 * mission panel on the first visit of a session and publishes the instance. ClickEvent routes
 * button names to pause, resume, main menu or restart. Game_Failed charges cash and freezes play.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class Free_GameManager : MonoBehaviour
{
    public static Free_GameManager instance;
   
    public GameObject Game_Fail_Panel;
    public GameObject pause_Panel;
    public GameObject mission_Panel;
    /// <summary>
    /// Because it is static it survives scene loads, so the mission panel shows only on the first
    /// Start of a run.
    /// </summary>
    public static bool isMission;

    public GameObject KitUI;
    public GameObject OtherUI;

    public Text totalCash;

    public GameObject Preadspanel;
    public Text preadstext;
    bool isFail;

    // Use this for initialization
    void Start()
    {
        AdsManager.Instance.HideAdmobSmallBannerAtTopLeft();
		AdsManager.Instance.HideAdmobSmallBannerAtTopRight();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight();
        if (!isMission)
        {
            isMission = true;
            mission_Panel.SetActive(true);
        }
        instance = this;
        // Time and volume are reset here because pause and fail leave both at 0, and both are
        // global across scene loads.
        Time.timeScale = 1;
        AudioListener.volume = 1;
    }

	// Update is called once per frame
	void Update () {
        // Cash is re-read from PlayerPrefs every frame, so changes made by other scripts show at
        // once.
        totalCash.text = PlayerPrefs.GetInt("TotalCash") + " $";
	}

    /// <summary>
    /// Unmatched names do nothing; each name runs only its own branch.
    /// </summary>
    public void ClickEvent(string name)
    {
        if(name=="pause")
        {
            AudioListener.volume = 0;
            // A timeScale of 0 freezes physics and scaled timers until resume sets it back.
            Time.timeScale = 0;
            Disable_Ui();
            pause_Panel.SetActive(true);
            AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
            AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.Pause);
        }
        if(name=="resume")
        {
            AdsManager.Instance.HideAdmobSmallBannerAtTopLeft();
            AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
            AudioListener.volume = 1;
            Enable_Ui();
            Time.timeScale = 1;
            pause_Panel.SetActive(false);
            // Resets GameControl's static acceleration values to 0 on resume.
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
            SceneManager.LoadScene("Free_Moded");
        }


    }

    public void Game_Failed()
    {
        AudioListener.volume = 0;
        // Charges 50 even when that takes the total below zero; GameManager's Start resets a
        // negative total to 0.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 50);
        Time.timeScale = 0;
        Disable_Ui();
        Game_Fail_Panel.SetActive(true);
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

    public void Skip_Mission()
    {
        mission_Panel.SetActive(false);
    }
}
