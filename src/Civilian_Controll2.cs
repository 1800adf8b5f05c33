/*
 * A civilian walking an SWS spline. It halts once the player comes within 7 units, and it dies
 * from three punches, a bullet or a vehicle. On death it drops its cash and switches on the police
 * through a static flag.
 */
using UnityEngine;

public class Civilian_Controll2 : MonoBehaviour
{
    public int hitCount;
    public AudioClip punch;
    public GameObject cash;
    public Transform player;
    float distance;
    bool isStop;
    // Use this for initialization
    void Start()
    {
        // Requires an object tagged Player in the scene.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        hitCount = 0;
    }



    // Update is called once per frame
    void Update()
    {
        distance = Vector3.Distance(transform.position, player.position);
        // Keeps the body upright by zeroing pitch and roll every frame.
        transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0);
        // isStop makes this stop happen once; nothing here restarts the spline.
        if (!isStop&&distance<=7f)
        {
            isStop = true;
            GetComponent<SWS.splineMove>().Stop();
            GetComponent<Animator>().Play("idle");
        }
    }

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Player")
        {
            GetComponent<SWS.splineMove>().Stop();
            GetComponent<Animator>().Play("idle");
        }
            // The third punch kills; later punches do nothing.
            if (col.gameObject.tag == "player_punch")
            {
                if (hitCount < 2)
                {
                    hitCount++;
                    GetComponent<Animator>().Play("hit");
                    GetComponent<AudioSource>().PlayOneShot(punch);
                }
                else if (hitCount == 2)
                {
                    hitCount++;
                    GetComponent<Animator>().Play("death");
                    GetComponent<AudioSource>().PlayOneShot(punch);
                    // Unparenting keeps the cash in the world when DestroyCiv later hides this
                    // object.
                    cash.transform.parent = null;
                    // The cash appears 2 s after death and the body is hidden at 10 s.
                    Invoke("Cash_Out", 2);
                    Invoke("DestroyCiv", 10f);
                }
            }
    }
    /// <summary>
    /// Bullet and vehicle hits kill at once without looking at hitCount. A vehicle death waits
    /// longer: 5 s before the cash and 20 s before removal.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Bullet")
        {
            GetComponent<SWS.splineMove>().Stop();
            GetComponent<Animator>().Play("death");
            GetComponent<AudioSource>().PlayOneShot(punch);
            cash.transform.parent = null;
            Invoke("Cash_Out", 2);
            Invoke("DestroyCiv", 10f);
        }
        if (col.gameObject.tag == "Vehicle")
        {
            GetComponent<SWS.splineMove>().Stop();
            GetComponent<Animator>().Play("death");
            GetComponent<AudioSource>().PlayOneShot(punch);
            cash.transform.parent = null;
            Invoke("Cash_Out", 5);
            Invoke("DestroyCiv", 20f);
        }
    }
    void DestroyCiv()
    {
        gameObject.SetActive(false);
    }

    void Cash_Out()
    {
        cash.transform.gameObject.SetActive(true);
        // Disabling the Animator stops it from updating the body after the death animation.
        GetComponent<Animator>().enabled = false;
        // Sets Police_Man_Controll's static flag, which every instance sees.
        Police_Man_Controll.isPoliceActive = true;
    }

    
}
