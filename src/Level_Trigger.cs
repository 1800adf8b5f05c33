/*
 * When an object tagged Vehicle enters this trigger, it hides the timer, this trigger and
 * GameManager's car arrow. It then schedules Level_Win for two seconds later.
 */
using UnityEngine;

public class Level_Trigger : MonoBehaviour {

   
    public GameObject timer;

    void OnTriggerEnter (Collider col )
    {

        if (col.gameObject.tag == "Vehicle")
        {

            timer.SetActive(false);
            gameObject.SetActive(false);
            GameManager.instance.carArrow.gameObject.SetActive (false);
            Invoke("Level_Win",2f);
        }
    }

    void Level_Win ()
    {

        GameManager.instance.Level_Win();
    }
}
