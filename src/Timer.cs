/*
 * Manages the end of a chase. On start it switches on police pursuit through PoliceCar_Manager's
 * static flag and takes the current car from GameManager. OverPlayer runs once isTimeOver is set,
 * or when another script calls it. It fades the screen and shows the text, and 0.8 seconds later
 * freezes the car, enables its first child and hides the UI. 6.2 seconds after that it reports a
 * level failure, deactivates the timer and stops the radio.
 */
using UnityEngine;


public class Timer : MonoBehaviour {

    public AudioSource policeRadio;
    public Animator fadeScreen;

    public GameObject snatchCar;
    public GameObject basterdTxt;

    bool isOver;

    public static bool isTimeOver;

	// Use this for initialization
	void Start () {

        PoliceCar_Manager.isNavMeshMove = true;
        isOver = false;
        snatchCar = GameManager.instance.currentCar;
        // The snatched car's map marker is hidden while this timer runs.
        snatchCar.GetComponent<MapMarker>().isActive = false;
        // Static, so it is cleared here in case an earlier scene left it true.
        isTimeOver = false;
        
	}
	
	// Update is called once per frame
	void Update () {

        // isOver makes the ending run only once, even though isTimeOver stays true on later
        // frames.
        if (isTimeOver && !isOver)
        {

            isOver = true;
            OverPlayer();
        }
	}
    public void Police_Car_Active()
    {

        basterdTxt.SetActive(false);
        GameManager.instance.Disable_Ui();
        snatchCar.GetComponent<VehicleControl>().enabled = false;
        snatchCar.GetComponent<Rigidbody>().isKinematic = true;
        snatchCar.transform.GetChild(0).gameObject.SetActive(true);
        Invoke("game_Over" , 6.2f);
    }

    public void game_Over ()
    {


        GameManager.instance.Level_Fail();
        gameObject.SetActive(false);
        policeRadio.Stop();
    }

    public void OverPlayer()
    {

        fadeScreen.Play("FadeScreen");

        basterdTxt.SetActive(true);
        Invoke("Police_Car_Active", 0.8f);
        
        
    }

    public void Player_Stop()
    {
        GameManager.instance.Disable_Ui();
        snatchCar.GetComponent<VehicleControl>().enabled = false;
        snatchCar.GetComponent<Rigidbody>().isKinematic = true;
    }
    

}
