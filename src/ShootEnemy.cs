/*
 * Handles the player's shooting. shoot plays the animation, turns the character to the camera's
 * yaw and fires 0.7 seconds later, with a 2-second cooldown between shots. The bullet starts at
 * the main camera and flies along its view, while the muzzle effect appears at bulletSpawn.
 * OnAimDown and OnAimUp show and hide the crosshair, and aiming down also shifts the orbit
 * camera's side offset to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShootEnemy : MonoBehaviour
{

    float shootDely;
    
    public GameObject bulletPrefeb;
    public GameObject bulletFx;
    public Transform bulletSpawn;
    public AudioClip shoot_sound;
    public GameObject crosshair;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // The cooldown keeps falling until it goes just below zero, which is enough for the check
        // in shoot.
        if (shootDely >= 0)
        {

            shootDely -= Time.deltaTime;
        }
    }

    public void shoot()
    {


        // Calls during the cooldown are ignored. For example, a call 1.5 seconds after a shot does
        // nothing.
        if (shootDely <= 0)
        {

            shootDely = 2f;
            GetComponent<Animator>().Play("Shoot");
            AimEnemy();
            Invoke("FireEnemy", 0.7f);
        }

    }

    void AimEnemy()
    {

      // Only the yaw is copied from the camera, so pitch and roll stay as they were.
      transform.eulerAngles = new Vector3(transform.eulerAngles.x, Camera.main.transform.eulerAngles.y, 
                                                        transform.eulerAngles.z);

        

    }

    void FireEnemy()
    {

        // The bullet uses the camera's position and rotation at firing time, 0.7 seconds after the
        // press, so it follows the view at that moment.
        GameObject clone = Instantiate(bulletPrefeb, Camera.main.transform.position, Camera.main.transform.rotation);
        Instantiate(bulletFx, bulletSpawn.position, bulletSpawn.rotation);
        clone.GetComponent<Rigidbody>().velocity = clone.transform.forward * 50;
        GetComponent<AudioSource>().PlayOneShot(shoot_sound);
        

    }

    public void OnAimDown ()
    {

        Camera.main.gameObject.GetComponent<ThirdPersonOrbitCamBasic>().camOffset.x = 1f;
        crosshair.SetActive(true);
    }


    public void OnAimUp ()
    {

        crosshair.SetActive(false);
    }

}
