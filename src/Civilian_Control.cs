/*
 * A civilian holding a bag, who dies on the third punch. After the death, a timed sequence fades
 * the screen, hands the bag to the player and later releases the police through GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Civilian_Control : MonoBehaviour {

    public GameObject civBag, playerBag, handleTrigger, pointArrow;
    public AudioClip punch;
    public int hitCount;
   
	// Use this for initialization
	void Start () {
        hitCount = 0;
        // The handle trigger stays off until BoxChange moves the bag to the player.
        handleTrigger.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag=="player_punch")
        {
            // Two punches play the hit reaction; the third goes to the death branch, later ones do
            // nothing.
            if (hitCount < 2)
            {
                hitCount++;
                pointArrow.SetActive(false);
                GetComponent<Animator>().Play("hit");
                GetComponent<AudioSource>().PlayOneShot(punch);
            }
            else if (hitCount == 2)
            {
                hitCount++;
                // Points the player's arrow back at the car once the civilian is down.
                GameManager.instance.TargetToCar();
                GetComponent<Animator>().Play("death");
                GetComponent<AudioSource>().PlayOneShot(punch);
                StartCoroutine("BoxChange");
            }
        }
    }

    /// <summary>
    /// Timeline counted from the third punch: the fade starts at 1.5 s, the bag swaps at 2.2 s and
    /// the police start at 14.2 s.
    /// </summary>
    IEnumerator BoxChange()
    {
        yield return new WaitForSeconds(1.5f);
        GameManager.instance.fadeScreen.Play("FadeScreen");
        yield return new WaitForSeconds(0.7f);
        playerBag.SetActive(true);
        civBag.SetActive(false);
        handleTrigger.SetActive(true);
        yield return new WaitForSeconds(12f);
        // The static move flag is set before activePolice turns the snatcher object on.
        PoliceCar_Manager.isNavMeshMove = true;
        GameManager.instance.activePolice();



    }
}
