/*
 * Plays one of two punch animations at random, at most once every 2 seconds.
 */
using UnityEngine;

public class Custam_Player : MonoBehaviour {

    int punchNo;
    float punchDely;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The timer keeps counting down while at zero and ends just below it, which the <= 0 check
		// in punch accepts.
		if(punchDely>=0)
        {
            punchDely -= Time.deltaTime;
        }
	}

    public void punch()
    {
        if(punchDely<=0)
        {
            punchDely = 2;
            // The upper bound is exclusive, so punchNo is 0 or 1.
            punchNo=Random.RandomRange(0, 2);
            if(punchNo==0)
            {
                GetComponent<Animator>().Play("punch");
            }
            else
            {
                GetComponent<Animator>().Play("punchLeft");
            }
        }
    }
}
