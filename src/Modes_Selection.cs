/*
 * Tells Free_Mode_Manager when this object starts or stops overlapping a trigger tagged Car_Mode
 * or Gun_Mode. Entering calls the matching select method and leaving calls the matching off
 * method. Other tags are ignored.
 */
using UnityEngine;

public class Modes_Selection : MonoBehaviour {

    void OnTriggerEnter (Collider col)
    {

        if (col.gameObject.tag == "Car_Mode")
        {

            Free_Mode_Manager.instance.Car_Mode_Sel();
        }

        if (col.gameObject.tag == "Gun_Mode")
        {

            Free_Mode_Manager.instance.Gun_Mode_Sel();
        }
    }

    void OnTriggerExit (Collider col)
    {

        if (col.gameObject.tag == "Car_Mode")
        {

            Free_Mode_Manager.instance.Car_Mode_Off();
        }

        if (col.gameObject.tag == "Gun_Mode")
        {

            Free_Mode_Manager.instance.Gun_Mode_Off();
        }
    }
}
