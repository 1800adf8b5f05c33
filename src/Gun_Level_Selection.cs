/*
 * Drives the gun-mode level selection screen. It reads the cash and the highest unlocked level
 * from PlayerPrefs and makes only that many level buttons clickable. When a level is picked, it
 * saves the level number, resets the round to 1 and loads Gun_Scene. Levels above 1 open only
 * while the saved cash is at least 50; otherwise the cash dialog appears.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Gun_Level_Selection : MonoBehaviour {

    public GameObject Loading_Panel;
    public GameObject cashDiologue;

    public Button[] levels;

    int level_Open;
    int totalCash;

	// Use this for initialization
	void Start () {

        AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
        totalCash=  PlayerPrefs.GetInt("TotalCash");
        
        // On a first run the key was never saved, so GetInt returns 0. Level 1 is then stored as
        // unlocked.
        if (PlayerPrefs.GetInt("Gun_Level_Open")==0)
        {
            PlayerPrefs.SetInt("Gun_Level_Open", 1);
        }

        level_Open = PlayerPrefs.GetInt("Gun_Level_Open");

        Level_Open();
        Loading_Panel.SetActive(false);
	}

    void Level_Open()
    {

        // Every button is disabled first, so no button stays clickable from how the scene was set
        // up.
        for (int i = 0; i <= levels.Length - 1; i++)
        {
            levels[i].interactable=false;
        }

        // Enables the first level_Open buttons, capped at the array length. For example,
        // level_Open 3 with 10 buttons enables indexes 0 to 2.
        for (int i = 0; i <= level_Open - 1 && i < levels.Length; i++)
        {
            levels[i].interactable = true;
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Select_Level(int lvl_No)
    {
        PlayerPrefs.SetInt("Gun_Level_No", lvl_No);
        PlayerPrefs.SetInt("Round", 1);
        if (lvl_No == 1)
        {
            Loading_Panel.SetActive(true);
            AdsManager.Instance.ShowGameLoadingAds();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight ();
            SceneManager.LoadScene("Gun_Scene");
        }
        else if (totalCash >= 50)
        {
            Loading_Panel.SetActive(true);
            AdsManager.Instance.ShowGameLoadingAds();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight ();
            SceneManager.LoadScene("Gun_Scene");
        }
        else
        {
            cashDiologue.SetActive(true);
        }

        
    }

    void Load_Gun_Scene ()
    {

        SceneManager.LoadScene("Gun_Scene");
    }

    public void Cancel_Cash_Diologue()
    {

        cashDiologue.SetActive(false);
    }

    public void Back ()
    {


        SceneManager.LoadScene("Main_Menu");
    }
}
