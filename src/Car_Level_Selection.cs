/*
 * Level selection screen. On open it reads the saved unlock count and cash and makes only the
 * unlocked buttons clickable; choosing a level loads the gameplay scene once its cash check
 * passes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Car_Level_Selection : MonoBehaviour {
    
    public GameObject Loading_Panel;
    public GameObject cashDiologue;

    public Button[] levels;

    int level_Open;
    int totalCash;
	
	void Start () {
        AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
        totalCash = PlayerPrefs.GetInt("TotalCash");
        // A missing key reads as 0, so a first run unlocks level 1.
        if(PlayerPrefs.GetInt("Level_Open")==0)
            PlayerPrefs.SetInt("Level_Open", 1);
        
        level_Open = PlayerPrefs.GetInt("Level_Open");
        Debug.Log("Level Open" + level_Open);
        Level_Open();  
        Loading_Panel.SetActive(false);
    }

    void Level_Open()
    {
        // Every button is locked first, so none stays clickable beyond the saved count whatever
        // its scene setting.
        for (int i = 0; i <= (levels.Length-1); i++)
        {
            levels[i].interactable = false;
        }
        

        // Unlocks the first level_Open buttons, capped at the array length; with Level_Open 3 and
        // five buttons, indices 0 to 2 open.
        for (int i=0;i<=(level_Open-1) && i<levels.Length;i++)
        {
            
                levels[i].interactable = true;
        }
    }
    // Update is called once per frame
    void Update () {
		
	}

    public void Select_Level(int lvl_No)
    {
        PlayerPrefs.SetInt("Level_No", lvl_No);
        // Level 1 is free; other levels need at least 50 cash, which is only checked, not spent,
        // here. totalCash was read in Start, so cash gained since then is not seen.
        if(lvl_No==1)
        {
            Loading_Panel.SetActive(true);
            AdsManager.Instance.ShowGameLoadingAds();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight();
            SceneManager.LoadScene("Game_Play");
        }
        else if(totalCash>=50)
        {
            
            Loading_Panel.SetActive(true);
            AdsManager.Instance.ShowGameLoadingAds();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight();
            SceneManager.LoadScene("Game_Play");
        }
        else
        {
            cashDiologue.SetActive(true);
        }
        
    }
    public void Cancel_Cash_Diologue()
    {
        cashDiologue.SetActive(false);
    }
    public void Back()
    {
        SceneManager.LoadScene("Main_Menu");
    }
}
