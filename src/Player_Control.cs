/*
 * Each frame walks the player toward startPos at one unit per second until it arrives, then plays
 * the idle animation. It keeps the player facing centerPoint and shows the pistol either in hand
 * or at the side, following isPistolInHand. The D and A keys, read through ControlFreak2, strafe
 * right and left, but only while Battel_Manager.isReady is false. The start camera switches off
 * five seconds after Start.
 */
using UnityEngine;

public class Player_Control : MonoBehaviour {


    bool isRight, isLeft;

    public Transform centerPoint;
    public Transform startPos;

    public GameObject pistolHand;
    public GameObject pistolSide;

    public bool isPistolInHand;
    bool IsStartPoint;

    public GameObject StartCamera;


	// Use this for initialization
	void Start () {

        Invoke("Disable_Start_Camera", 5);
	}
	
	// Update is called once per frame
	void Update () {

        if(!IsStartPoint){

            // Vector3 != compares approximately, and MoveTowards lands exactly on the target
            // without overshooting. So the walk ends and idle plays once.
            if (transform.position != startPos.position)
            {
                GetComponent<Animator>().Play("walk");
                gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, startPos.position, 1f * Time.deltaTime);
            }
            else
            {
                IsStartPoint = true;
                GetComponent<Animator>().Play("Idle");
                
            }
        }

        // LookAt runs every frame after the walk step. Translate moves in local space, so strafing
        // right and left is relative to the direction toward centerPoint.
        transform.LookAt(centerPoint);

        if (isPistolInHand)
        {
            pistolHand.SetActive(true);
            pistolSide.SetActive(false);
        }
        else
        {
            pistolHand.SetActive(false);
            pistolSide.SetActive(true);
        }

        Movement_Player();

	}

    void Movement_Player()
    {

        isRight = ControlFreak2.CF2Input.GetKey(KeyCode.D);
        isLeft = ControlFreak2.CF2Input.GetKey(KeyCode.A);


        if (!Battel_Manager.isReady)
        {
            // If both keys are held, the player moves right and then left in the same frame, which
            // cancels out, and the Left animation is the one that plays.
            if (isRight)
            {

                gameObject.transform.Translate(Vector3.right * Time.deltaTime);
                GetComponent<Animator>().Play("Right");

            }
            if (isLeft)
            {

                gameObject.transform.Translate(Vector3.left * Time.deltaTime);
                GetComponent<Animator>().Play("Left");
            }
        }
        
    }

    void Disable_Start_Camera()
    {

        StartCamera.SetActive(false);
    }

}
