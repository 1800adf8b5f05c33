using UnityEngine;
using UnityEngine.UI;

public class GameTimer : MonoBehaviour {

    public float total_Time;
    public Text time;
    public Animator fadeScreen;
    bool timeUp;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	

        if(total_Time > 0)
        {
            // Shows whole seconds by truncation, so 0.9 remaining shows as 0.
            time.text = "" + (int)total_Time;
            total_Time -= Time.deltaTime;
        }

        // Runs once when the countdown reaches zero; timeUp keeps the fail path from firing again
        // on later frames.
        if(total_Time <= 0 && !timeUp)
        {

            timeUp = true;

            // While driving, the expiry is handed to Timer through its static flag, and Timer's
            // own sequence ends the level instead.
            if (GameControl.driving)
            {
                Timer.isTimeOver = true;
            }
            else
            {
                // The fade plays first, and the fail call waits two seconds so the fade can
                // finish.
                fadeScreen.Play("FadeScreen");
                Invoke("Time_Up", 2f);
                 
            }
        }

	}

    void Time_Up()
    {

        GameManager.instance.Time_Up();
    }

}
