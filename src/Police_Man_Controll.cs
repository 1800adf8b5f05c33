/*
 * Controls a police officer. Once the shared static isPoliceActive flag is on, the officer walks
 * toward player with a NavMeshAgent, faces and aims within 16 units, and fires within 15 units at
 * most once every three seconds. A Bullet or Vehicle collision kills it outright. A player_punch
 * trigger needs two hits, and the third hit kills. Bullet, vehicle and non-lethal punch hits also
 * switch the flag on. After death, the marker, physics and animator are switched off, and later
 * the object deactivates.
 */
using UnityEngine;
using UnityEngine.AI;


public class Police_Man_Controll : MonoBehaviour {

	public int hitCount;

    public Transform player;
    public GameObject bulletPrefeb;
    public GameObject bulletFx;
    public Transform bulletSpawn;

    public AudioClip shoot_sound;
    public AudioClip death;


    /// <summary>
    /// Static, so the flag is shared by every officer: one officer being shot or punched alerts all
    /// of them. Each officer's Start resets it to false.
    /// </summary>
    public static bool isPoliceActive;
    bool isdeath;

    float distance;
    NavMeshAgent agent;
    float shoottime;

    void Start ()
    {

        isPoliceActive = false;
        // Starting at 0 means no shot can fire until three seconds after Start.
        shoottime = 0;
		hitCount = 0;
        agent = GetComponent<NavMeshAgent>();
    }
	
	// Update is called once per frame
	void Update () {
        
        // Distance is measured every frame, even after death, and Shoot_Control reads it.
        distance = Vector3.Distance(transform.position, player.position);

        if (!isdeath)
        {

            Shoot_Control();
        }
	}

    void Shoot_Control()
    {

        // Counting stops once the value reaches 3, so it stays bounded. The next shot then fires
        // as soon as the officer is within 15 units.
        if (shoottime < 3)
        {

            shoottime += Time.deltaTime;
        }

        if (isPoliceActive)
        {
            GetComponent<MapMarker>().isActive = true;
            agent.SetDestination(player.position);

            // The two ranges overlap. Between 15 and 16 units the officer aims with the shoot
            // animation but does not fire. At 15 or less it also fires when the timer allows.
            if (distance <= 16)
            {

                transform.LookAt(player);
                GetComponent<Animator>().Play("shoot");
            }
            else
            {

                GetComponent<Animator>().Play("walk");
            }

            if (distance <= 15)
            {
              
                transform.LookAt(player);
                GetComponent<Animator>().Play("shoot");

                if (shoottime >= 3)
                {

                    shoottime = 0;
                    FirePlayer();
                }
            }
        }
    }


    void FirePlayer()
    {

        GameObject clone = Instantiate(bulletPrefeb, bulletSpawn.position, bulletSpawn.rotation);
        Instantiate(bulletFx, bulletSpawn.position, bulletSpawn.rotation);
        // The clone copies bulletSpawn's rotation, so it travels along the spawn point's forward
        // direction at 50 units per second.
        clone.GetComponent<Rigidbody>().velocity = clone.transform.forward * 50;
        GetComponent<AudioSource>().PlayOneShot(shoot_sound);
    }

    void OnCollisionEnter (Collision col)
    {

        if (col.gameObject.tag == "Bullet")
        {

            // isdeath stops Update from calling Shoot_Control, and disabling the agent halts its
            // movement.
            isdeath = true;
            agent.enabled = false;
            GetComponent<Animator>().Play("death");
            GetComponent<AudioSource>().PlayOneShot(death);
            Invoke("DisableObj", 3f);
            Invoke("DestroyCiv", 10f);
            isPoliceActive = true;
        }

        if (col.gameObject.tag == "Vehicle")
        {

            isdeath = true;
            agent.enabled = false;
            GetComponent<Animator>().Play("death");
            GetComponent<AudioSource>().PlayOneShot(death);
            Invoke("DisableObj", 5f);
            Invoke("DestroyCiv", 20f);
            isPoliceActive = true;
        }
    }


	void OnTriggerEnter(Collider col){

		if (col.gameObject.tag == "player_punch") {
			
			// hitCount goes 0 to 1 to 2 on the first two punches. The third punch, with hitCount
			// at 2, takes the death branch.
			if (hitCount < 2) {
				
				isPoliceActive = true;
				hitCount++;
				GetComponent<Animator> ().Play ("hit");
				GetComponent<AudioSource> ().PlayOneShot (death);
			} else {


				isdeath = true;
				agent.enabled = false;
				GetComponent<Animator> ().Play ("death");
				GetComponent<AudioSource> ().PlayOneShot (death);

				// DisableObj freezes the body first, and DestroyCiv deactivates the whole object
				// later.
				Invoke ("DisableObj", 4f);
				Invoke ("DestroyCiv", 10f);
			}
		}
	}
    void DestroyCiv()
    {

        gameObject.SetActive(false);
    }

    void DisableObj()
    {

        GetComponent<MapMarker>().isActive = false;
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Animator>().enabled = false;
    }
}
