/*
 * Drives the duel opponent: it walks to its start position, picks a random skin, then makes a
 * random number of timed sidesteps. Battel_Manager watches the static MoveCount and totalMovement
 * to start the draw. In turn, Battel_Manager's isReady stops the sidesteps and its isPistolInHand
 * moves the pistol to the hand.
 */
using UnityEngine;

public class Enemy_Manager : MonoBehaviour {

    
    bool isRight, isLeft;
    public Transform centerPoint,statPos;
    public static int MoveCount,totalMovement;
    public GameObject pistolHand, pistolSide;
    public bool isPistolInHand;
    bool IsStartPoint;
    public Renderer[] bodyParts;
    public Material[] textures;

    // Use this for initialization
    void Start () {
        // The Gun UI stays hidden until Stop_Move_ToPoint runs at 3 s.
        Gun_GameManager.instance.AllUi.SetActive(false);
        // The foreach casts each entry, so every bodyParts renderer must be a SkinnedMeshRenderer;
        // textures needs at least five entries.
        foreach(SkinnedMeshRenderer part in bodyParts)
        {
            part.material = textures[Random.Range(0, 5)];
        }

        // Gives 2 to 4 sidesteps. With 3, the calls at 10, 17 and 24 s sidestep; the call at 31 s
        // makes MoveCount 4, which exceeds 3, and Battel_Manager starts the draw.
        totalMovement = Random.Range(2, 5);
        Debug.Log("TotalMovement : " + totalMovement);
        MoveCount = 0;
        Invoke("Stop_Move_ToPoint", 3f);
        Invoke("Move_Randomly", 10f);
    }
	
	// Update is called once per frame
	void Update () {
		// Walks at 1 unit per second until the exact start position is reached, or until
		// Stop_Move_ToPoint sets IsStartPoint at 3 s.
		if(!IsStartPoint)
        {
            if(transform.position!=statPos.position)
            {
                GetComponent<Animator>().Play("walk");
                transform.position = Vector3.MoveTowards(transform.position, statPos.position, 1 * Time.deltaTime);
            }
            else GetComponent<Animator>().Play("Idle");
        }
        transform.LookAt(centerPoint);
        Movement_Enemy();
        if(isPistolInHand)
        {
            pistolHand.SetActive(true);
            pistolSide.SetActive(false);
        }
        else
        {
            pistolHand.SetActive(false);
            pistolSide.SetActive(true);
        }
	}

    void Movement_Enemy()
    {
        // Each frame of a sidestep queues another stop_Movement with a 1 to 3 s delay; the first
        // one to fire ends the sidestep.
        int t = Random.Range(1, 4);
        if(!Battel_Manager.isReady)
        {
            if (isRight)
            {
                gameObject.transform.Translate(Vector3.right * Time.deltaTime);
                GetComponent<Animator>().Play("Right");
                Invoke("stop_Movement", t);
            }
            if (isLeft)
            {
                gameObject.transform.Translate(Vector3.left * Time.deltaTime);
                GetComponent<Animator>().Play("Left");
                Invoke("stop_Movement", t);
            }
        }
    }

    void Move_Randomly()
    {
        MoveCount += 1;
        // Rescheduling stops once the count passes totalMovement.
        if (MoveCount <= totalMovement)
        {
            int rnd = Random.Range(0, 2);
            if (rnd == 0)
                isRight = true;
            else
                isLeft = true;

            Invoke("Move_Randomly", 7f);
        }
    }

    void stop_Movement()
    {
        isRight = false;
        isLeft = false;
    }

    void Stop_Move_ToPoint()
    {
        Gun_GameManager.instance.AllUi.SetActive(true);
        IsStartPoint = true;
        GetComponent<Animator>().Play("Idle");
    }
}
