/*
 * Runs a police car on its spline until the static isNavMeshMove flag turns on, then chases target
 * with a NavMeshAgent every frame. Entering a police_chase trigger disables vehicle control and
 * physics on the target's root and fades the screen. Game_Failed follows 0.3 seconds later and
 * shuts this car down. Game_Over is scheduled for 3 seconds after the trigger and reports failure
 * to Free_GameManager.
 */
using UnityEngine;
using UnityEngine.AI;

public class PoliceCar_Manager2 : MonoBehaviour {

    public Transform target;
    public static bool isNavMeshMove;
    public Animator fadeScreen;
    
    int lvlNo;

    void Awake ()
    {
        lvlNo = PlayerPrefs.GetInt("Level_No");
    }

    
    // Use this for initialization
    void Start () {

        // Cleared at start because the static flag carries over from earlier scenes.
        isNavMeshMove = false;	
        GetComponent<SWS.splineMove>().Resume();
	}
	
	// Update is called once per frame
	void Update () {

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

    void Game_Failed()
    {

        // Runs 0.3 seconds after the trigger, when player_Stop has already frozen the vehicle. It
        // then activates the first child under the target's root.
        target.root.GetChild(0).gameObject.SetActive(true);

        isNavMeshMove = false;
        GetComponent<NavMeshAgent>().Stop();
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<BoxCollider>().enabled = false;
        gameObject.SetActive(false);
    }

    void player_Stop()
    {

        // Uses target.root so the components come from the top-level vehicle object, even when
        // target is a child transform.
        target.root.GetComponent<VehicleControl>().enabled = false;
        target.root.GetComponent<Rigidbody>().isKinematic = true;
        fadeScreen.Play("FadeScreen");
        Invoke("Game_Over", 3f);

        
    }

    void Game_Over ()
    {

        Free_GameManager.instance.Game_Failed();
    }
}
