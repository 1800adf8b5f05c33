/*
 * Moves a police car along a spline path chosen by the saved level number. When Timer or the
 * police scripts set the static isNavMeshMove flag, the car switches to chasing target with a
 * NavMeshAgent. Entering a police_chase trigger stops the player through Timer, and 0.3 seconds
 * later ends the chase through Timer.OverPlayer. Hitting the Player plays the target's death and a
 * fade, and after 2 seconds ends through Timer.game_Over. Both endings stop the agent, freeze the
 * body and deactivate the car.
 */
using UnityEngine;
using UnityEngine.AI;

public class PoliceCar_Manager : MonoBehaviour {

    public Transform target;
    public static bool isNavMeshMove;
    public GameObject timer;

    public SWS.PathManager[] paths;
    int lvlNo;

    void Awake ()
    {
        lvlNo = PlayerPrefs.GetInt("Level_No");
        // The path index is the level number minus one, so level 1 uses paths[0] and level 3 uses
        // paths[2].
        GetComponent<SWS.splineMove>().pathContainer = paths[lvlNo - 1];
    }

    
    // Use this for initialization
    void Start () {

        // Reset here because the static flag would otherwise keep its value from an earlier scene.
        isNavMeshMove = false;	
        GetComponent<SWS.splineMove>().Resume();
	}
	
	// Update is called once per frame
	void Update () {

        // While the flag is set, the marker, Stop and SetDestination repeat every frame, so the
        // destination keeps following target as it moves.
        if (isNavMeshMove)
        {
            GetComponent<MapMarker>().isActive = true;
            GetComponent<SWS.splineMove>().Stop();
            GetComponent<NavMeshAgent>().SetDestination(target.position);
        }
	}

    void OnTriggerEnter (Collider col)
    {

        if (col.gameObject.tag == "police_chase")
        {

            player_Stop();
            Invoke("Game_Failed", 0.3f);
        }
    }

    void OnCollisionEnter (Collision col)
    {

        if (col.gameObject.tag == "Player")
        {

            target.gameObject.GetComponent<Animator>().Play("death");

            // Borrows the fade animator held by the Timer component on the timer object.
            timer.GetComponent<Timer>().fadeScreen.Play("FadeScreen");
            Invoke("OnPlayerHit", 2f);
        }

    }


    /// <summary>
    /// Runs 0.3 seconds after the chase trigger. OnPlayerHit performs the same shutdown but
    /// finishes with game_Over instead of OverPlayer.
    /// </summary>
    void Game_Failed()
    {
        isNavMeshMove = false;
        GetComponent<NavMeshAgent>().Stop();
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<BoxCollider>().enabled = false;
        timer.GetComponent<Timer>().OverPlayer();
        gameObject.SetActive(false);

        
    }

    void player_Stop()
    {

      

        timer.GetComponent<Timer>().Player_Stop();

        
    }

    void OnPlayerHit ()
    {

        isNavMeshMove = false;
        GetComponent<NavMeshAgent>().Stop();
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<BoxCollider>().enabled = false;
        gameObject.SetActive(false);
        timer.GetComponent<Timer>().game_Over();
    }
}
