/*
 * Mode menu: shows or hides the car and gun mode panels and loads the matching level-select scene.
 * instance is set in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Free_Mode_Manager : MonoBehaviour
{
    public GameObject Car_Mode;
    public GameObject Gun_Mode;
	public static Free_Mode_Manager instance;
     

	// Use this for initialization
	void Start () {
		instance = this;
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void Select_Car_Levels_Btn()   
    {
        // GameManager's next button also returns to this scene.
        SceneManager.LoadScene("Level_Sel1");
    }

    public void Select_Gun_Levels_Btn()   
    {
        SceneManager.LoadScene("Level_Sel2");
    }
    public void Car_Mode_Sel()
    {
        Car_Mode.SetActive(true);
    }
    public void Gun_Mode_Sel()
    {
        Gun_Mode.SetActive(true);
    }
    public void Gun_Mode_Off()
    {
        Gun_Mode.SetActive(false);
    }
    public void Car_Mode_Off()
    {
        Car_Mode.SetActive(false);
    }
}
