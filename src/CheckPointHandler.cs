/*
 * One checkpoint in a chain: when the player car enters, it shows the next checkpoint, hides
 * itself and points the car arrow at the new one.
 */
using UnityEngine;

public class CheckPointHandler : MonoBehaviour {

    public GameObject nextPoint;
    public GameObject arrow;
   
    // Use this for initialization
    void Start () {
        arrow = GameObject.FindGameObjectWithTag("CarArrow");
        // SetArrow replaces the tag lookup above with GameManager's carArrow, so that field must
        // already be set when this runs.
        SetArrow();
    }

    // Update is called once per frame
    void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag=="Player_Car")
        {
            nextPoint.SetActive(true);
            gameObject.SetActive(false);
            arrow.GetComponent<lookAt>().target = nextPoint.transform;
        }
    }
    private void SetArrow()
    {
        arrow = GameManager.instance.carArrow.gameObject;
    }
}
