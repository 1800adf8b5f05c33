/*
 * When a Bullet hits this car, it shows its first child, pushes and spins the body and plays the
 * explosion sound. A coroutine then hides the crosshair, retargets GameManager to the car and
 * enables handleTrigger. After 0.12 seconds gravity switches on. Ten seconds later the police
 * chase starts through PoliceCar_Manager's static flag and GameManager.activePolice, and this car
 * deactivates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Police_Car_Destroyed : MonoBehaviour {

    public AudioClip explossionSound;
    public GameObject handleTrigger;

	// Use this for initialization
	void Start () {

        // Stays off until the car is hit, when the coroutine switches it on.
        handleTrigger.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter (Collision col)
    {

        if (col.gameObject.tag == "Bullet")
        {

            OnBulletHit();

        }
    }

    void OnBulletHit()
    {

        transform.GetChild(0).gameObject.SetActive(true);
        // AddForce defaults to ForceMode.Force, so the value acts for a single physics step and
        // gives only a small push.
        GetComponent<Rigidbody>().AddForce(transform.up * 11f);
        GetComponent<Rigidbody>().AddTorque(transform.up * 10f);
        GetComponent<AudioSource>().PlayOneShot(explossionSound);

        // Every Bullet collision starts a fresh coroutine, and each one runs the full sequence.
        StartCoroutine("OnCollisionBullet");
    }
    IEnumerator OnCollisionBullet()
    {
        Level_Objects_OnOff.instance.crosshair.SetActive(false);

        GameManager.instance.TargetToCar();
        handleTrigger.SetActive(true);

        yield return new WaitForSeconds(0.12f);

        GetComponent<Rigidbody>().useGravity = true;
        yield return new WaitForSeconds(10f);

        Debug.Log("active police");
        PoliceCar_Manager.isNavMeshMove = true;
        GameManager.instance.activePolice();
        gameObject.SetActive(false);

    }

    

}
