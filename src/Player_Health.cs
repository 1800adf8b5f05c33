/*
 * Drains the player's health bar fill by 0.09 for each collision with an object tagged
 * EnemyBullet, playing a hit animation each time. Once the bar is empty, the next bullet plays
 * death. After 2.1 seconds the animator and physics stop and Free_GameManager reports failure.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_Health : MonoBehaviour {

    public Image healthBar;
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


                // fillAmount stays within 0 to 1, so a bar at 0.05 drops to 0 and only the
                // following bullet kills.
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
        }
    }

    void After_Death()
    {

        GetComponent<Animator>().enabled=false;
        GetComponent<Rigidbody>().isKinematic = true;
        Free_GameManager.instance.Game_Failed();
    }
}
