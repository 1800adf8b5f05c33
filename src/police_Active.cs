using UnityEngine;

public class police_Active : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Police start chasing three seconds after this object starts.
        Invoke("active_Police", 3f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void active_Police ()
    {

        GameManager.instance.activePolice();
        PoliceCar_Manager.isNavMeshMove = true;
        PoliceCar_Manager2.isNavMeshMove = true;
    }
}
