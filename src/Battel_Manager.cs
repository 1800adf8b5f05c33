/*
 * Runs one quick-draw duel round. Each frame it checks whether the player faces the enemy and
 * toggles the aim markers. It waits for Enemy_Manager's static move counters to pass their limit,
 * then shows a ready cue, shows a draw cue 0.5 s later and schedules a timed enemy shot. Whichever
 * of Player_Shoot or Enemy_Shoot lands first decides the round. A player hit either reloads the
 * scene for the next round, stored in PlayerPrefs, or wins the level through Gun_GameManager. An
 * enemy hit fails the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Battel_Manager : MonoBehaviour {

    public Transform centerPoint;
    public Transform Player,Enemy;
    float PlayerdistanceFromCP;
    float EnemyDistanceFromCP;
    public GameObject GreenDot, Cross;
    /// <summary>
    /// These are static so Enemy_Manager can read isReady. Static fields outlive scene reloads,
    /// which is why Start resets both of them.
    /// </summary>
    public static bool isReady,isDraw;
    /// <summary>
    /// isRound makes a held fire key schedule Enemy_Death only once per round.
    /// </summary>
    bool PlrCanShoot, PlrShootDone, EnemyShootDone,isRound;
    int lvl_No, total_Round,current_Round;
    public GameObject readyTxt, DrawTxt;

    public Animator fadeScreen;
    public float enemyShootTime;
    public AudioClip shootSound;

    void Start()
    {
        lvl_No = PlayerPrefs.GetInt("Gun_Level_No");
        current_Round = PlayerPrefs.GetInt("Round");
        // Both setters read lvl_No and current_Round, so they must run after the PlayerPrefs
        // reads.
        Set_Total_Round();
        Set_EnemyShoot_Time();

        PlrCanShoot = false;
        PlrShootDone = false;
        EnemyShootDone = false;
        isDraw = false;
        isReady = false;
        isRound = false;
    }

    
    void Update()
    {
        //Distance Calculation
        EnemyDistanceFromCP = Vector3.Distance(Enemy.position, centerPoint.position);
        PlayerdistanceFromCP = Vector3.Distance(Player.transform.position, centerPoint.position);

        //Dot Product calculation
        Vector3 forWord= (Enemy.transform.position-Player.transform.position).normalized;
        float dot = Vector3.Dot(forWord, Player.transform.forward);
        
        // The two thresholds give hysteresis: above 0.990 the player can shoot, below 0.987 they
        // cannot, and in between the previous state is kept so the markers do not flicker at the
        // edge. Once the player has fired, the markers are left alone.
        if(dot>0.990f)
        {
            if(!PlrShootDone)
            {
                GreenDot.SetActive(true);
                Cross.SetActive(false);
            }
            PlrCanShoot = true;
        }
        else if(dot<0.987)
        {
            if (!PlrShootDone)
            {
                GreenDot.SetActive(false);
                Cross.SetActive(true);
            }
            PlrCanShoot = false;
        }


        // Enemy_Manager pushes MoveCount past totalMovement on the call after its last sidestep.
        // isReady makes this block run once, and it also stops Enemy_Manager's sidestepping.
        if(Enemy_Manager.MoveCount>Enemy_Manager.totalMovement&&!isReady)
        {
            isReady = true;
            readyTxt.SetActive(true);
            Invoke("DrawShoot", 0.5f);
        }

        Player_Shoot();
    }
    void Set_Total_Round()
    {
        // Example: level 3 plays up to round 3, and every level above 5 is capped at 5.
        if(lvl_No<=5)
            total_Round = lvl_No;
        else total_Round = 5;

    }
    void Set_EnemyShoot_Time()
    {
        // Levels above 10 match no branch and keep the value set in the Inspector.
        if (lvl_No <= 5)
            enemyShootTime = 2f;
        else if (lvl_No == 6)
            enemyShootTime = 1.6f;
        else if (lvl_No == 7)
            enemyShootTime = 1.3f;
        else if (lvl_No == 8)
            enemyShootTime = 1f;
        else if (lvl_No == 9)
            enemyShootTime = 0.7f;
        else if (lvl_No == 10)
            enemyShootTime = 0.6f;

        // Each round shortens the enemy's delay by 0.1 s; level 7 at round 2 gives 1.3 - 0.2 = 1.1
        // s.
        enemyShootTime = enemyShootTime - (current_Round * 0.1f);
    }
    void DrawShoot()
    {
        Debug.Log("Draw Shoot : ");
        isDraw = true;
        readyTxt.SetActive(false);
        DrawTxt.SetActive(true);
        Enemy.GetComponent<Animator>().Play("Fire");
        Enemy.GetComponent<Enemy_Manager>().isPistolInHand = true;
        Player.GetComponent<Player_Control>().isPistolInHand = true;

        // The player must fire within enemyShootTime of the draw cue to win the round.
        Invoke("Enemy_Shoot", enemyShootTime);
        
    }
    public  void Player_Shoot()
    {
        // Space is read through ControlFreak2's CF2Input. All the other conditions must hold too:
        // the player is aimed, the draw has been given, and the enemy has not yet shot.
        if ( ControlFreak2.CF2Input.GetKey(KeyCode.Space) && PlrCanShoot && isDraw && !EnemyShootDone)
        {
            PlrShootDone = true;
            PlrCanShoot = false;
            Player.GetComponent<Animator>().Play("Fire");
            if(!isRound)
            {
                isRound = true;
                Invoke("Enemy_Death", 0.65f);
            }
        }
    }
    /// <summary>
    /// If the player has already fired, this only hides the draw text and Enemy_Death settles the
    /// round.
    /// </summary>
    void Enemy_Shoot()
    {
        Debug.Log("Enemy Shoot : ");
        DrawTxt.SetActive(false);
        

        if (!PlrShootDone)
        {
            EnemyShootDone = true;              
            GetComponent<AudioSource>().PlayOneShot(shootSound);
            Player.GetComponent<Animator>().Play("death");
            Invoke("Level_Fail",2f);
            
            Debug.Log("Enemy Shoot Done : ");
        }
        
    }

    void Enemy_Death()
    {
        GetComponent<AudioSource>().PlayOneShot(shootSound);
        Enemy.GetComponent<Animator>().Play("death");
        GreenDot.SetActive(false);
        Cross.SetActive(false);

        Invoke("Player_Idle", 1.5f);
        // The round counter is saved and the scene reloaded, so the next Start reads the new round
        // and gets a shorter shoot time. With total_Round 3 and Round stored as 2, this kill
        // stores 3 and reloads; a kill at round 3 wins the level.
        if(current_Round<total_Round)
        {
            PlayerPrefs.SetInt("Round", PlayerPrefs.GetInt("Round") + 1);
            current_Round = PlayerPrefs.GetInt("Round");
            StartCoroutine("NextRound");
        }
        else
        {
            Invoke("Level_Win", 2f);
        }
        
    }

    void Player_Idle()
    {
        Player.GetComponent<Animator>().Play("Idle");
    }

    void Level_Fail()
    {
        Gun_GameManager.instance.Level_Fail();
    }

    void Level_Win()
    {
        fadeScreen.Play("FadeScreen");
        Gun_GameManager.instance.Level_Win();
    }

    /// <summary>
    /// Waits 1.5 s for the death animation, plays the fade, then reloads Gun_Scene 2 s later.
    /// </summary>
    IEnumerator NextRound() 
    {
        yield return new WaitForSeconds(1.5f);
        fadeScreen.Play("FadeScreen");
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("Gun_Scene");
    }
}
