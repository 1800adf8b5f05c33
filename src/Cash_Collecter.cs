/*
 * Awards cash when its collider touches a money pickup, and hides any door trigger point it
 * reaches.
 */
using UnityEngine;

public class Cash_Collecter : MonoBehaviour
{
    int cashToCollect;
    int randomCash;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag=="money")
        {
            
            // Random.Range with ints excludes the top value, so this yields 2 to 5 and the award
            // is 20, 30, 40 or 50.
            randomCash = Random.Range(2, 6);
            cashToCollect = randomCash * 10;
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + cashToCollect);
            // Hiding the pickup stops it from paying out twice.
            col.gameObject.SetActive(false);
        }
        if(col.gameObject.tag=="DoorOpenPoint")
        {
            col.gameObject.SetActive(false);
        }
    }
     
       
   
}
