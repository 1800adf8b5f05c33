/*
 * When a Bullet first hits this officer, it plays death and starts a coroutine. The coroutine
 * hides the crosshair, retargets GameManager to the car, hides the pointer arrow and enables
 * handleTrigger. Twelve seconds later it switches on police pursuit through PoliceCar_Manager's
 * static flag and GameManager.activePolice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class policeMan_Control : MonoBehaviour {

    public GameObject pointArrow;
    public GameObject handleTrigger;
    bool isdeath;
	


    // Use this for initialization
    void Start()
    {

        // Stays off until the officer is shot, when the coroutine enables it.
        handleTrigger.SetActive(false);
    }
    void OnCollisionEnter (Collision col)
    {

        // isdeath lets only the first bullet count, so later hits never start a second coroutine.
        if (col.gameObject.tag == "Bullet" && !isdeath)
        {
            isdeath = true;
            GetComponent<Animator>().Play("death");
            
            StartCoroutine ("activePolice");
            
        }
       
    }
    
    IEnumerator activePolice()
    {
        Level_Objects_OnOff.instance.crosshair.SetActive(false);
        GameManager.instance.TargetToCar();
        pointArrow.SetActive(false);
        handleTrigger.SetActive(true);
        yield return new WaitForSeconds(12f);
        PoliceCar_Manager.isNavMeshMove = true;
        GameManager.instance.activePolice();
    }
}
