/*
 * Switches on level-specific objects at scene start, based on the Level_No saved in PlayerPrefs.
 * Levels 1 and 8 show a car driver, level 9 the gun and level 10 the rocket. Levels 9 and 10 also
 * show the crosshair and the shoot button, and all four of these levels hide the punch button. Any
 * other level leaves every object as it was placed in the scene. The static instance lets other
 * scripts reach the crosshair.
 */
using UnityEngine;

public class Level_Objects_OnOff : MonoBehaviour {

    public GameObject Rocket;
    public GameObject Gun;
    public GameObject crosshair;
    public GameObject shootButton;
    public GameObject punchButton;
    public GameObject Car1Driver;
    public GameObject Car3Driver;

    public static Level_Objects_OnOff instance;
    int lvlNo;
	
    void Awake ()
    {
        instance = this;
    }
    


    // Use this for initialization
	void Start () {
        
        lvlNo = PlayerPrefs.GetInt("Level_No");

        if (lvlNo == 1)
        {

            punchButton.SetActive(false);
            Car1Driver.SetActive(true);
        }

        if (lvlNo == 8)
        {

            Car3Driver.SetActive(true);
            punchButton.SetActive(false);
        }

        if (lvlNo == 9)
        {

            Gun.SetActive(true);
            crosshair.SetActive(true);
            shootButton.SetActive (true);
            punchButton.SetActive(false);
        }

        if (lvlNo == 10)
        {

            crosshair.SetActive(true);
            shootButton.SetActive (true);
            punchButton.SetActive(false);
            Rocket.SetActive(true);
        }

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
