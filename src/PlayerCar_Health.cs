/*
 * Uses the health bar Image's fillAmount as the car's health. An enemy bullet takes 0.09 and plays
 * a hit animation, and a building takes 0.04. A bullet that lands when the bar is already empty
 * plays death, and 2.1 seconds later the body is frozen and Free_GameManager reports failure.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCar_Health : MonoBehaviour {

    public Image healthBar;
    public GameObject smokeParticle;
    bool isDeath;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter (Collision col)
    {

        if (!isDeath)
        {

            if (col.gameObject.tag == "EnemyBullet")
            {


                // Death needs one more bullet after the bar reaches zero. fillAmount is clamped to
                // the range 0 to 1, so a hit at 0.05 leaves 0 and the next hit kills.
                if (healthBar.fillAmount > 0)
                {
                    healthBar.fillAmount -= 0.09f;
                    GetComponent<Animator>().Play("hit");
                }
                else
                {

                    isDeath = true;
                    GetComponent<Animator>().Play("death");
                    Invoke("After_Death", 2.1f);
                    
                }
            
            }


            // Building hits only drain health; they never start the death sequence on their own.
            if (col.gameObject.tag == "building")
            {
                healthBar.fillAmount -= 0.04f;
                
            }

            // Smoke switches on at half health or below, and nothing in this script switches it
            // off.
            if (healthBar.fillAmount <= 0.5)
            {
                smokeParticle.SetActive(true);
            }
        }

    }
    

    
    void After_Death()
    {

        GetComponent<Animator>().enabled = false;
        GetComponent<Rigidbody>().isKinematic = true;
        Free_GameManager.instance.Game_Failed();
    }

}
