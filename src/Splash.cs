/*
 * Shows the loading ad and banner ads on start unless the Removeads preference holds a nonzero
 * value. Either way, it loads the Main_Menu scene after five seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {


		if (PlayerPrefs.GetInt("Removeads") == 0) {
            AdsManager.Instance.ShowGameLoadingAds();
			AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft ();
			AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight ();

		}
		Invoke ("Main_Menu_Scene", 5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void Main_Menu_Scene()
    {

        SceneManager.LoadScene("Main_Menu");
    }

    
}
