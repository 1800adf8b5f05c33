/*
 * Hides the assigned mode panel whenever Hide_Panel is called.
 */
using UnityEngine;

public class Mode_Panel_False : MonoBehaviour {

    public GameObject mode_Panel;

    public void Hide_Panel()
    {

        mode_Panel.SetActive(false);
    }

    
}
