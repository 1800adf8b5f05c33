using UnityEngine;

public class lookAt : MonoBehaviour {
    public Transform target;

    int lvlNo;

	// Use this for initialization
	void Start () {
        lvlNo = PlayerPrefs.GetInt("Level_No"); 
     
        Debug.Log("Level NO : " + lvlNo);
	}
	
	// Update is called once per frame
	void Update () {
        
		transform.LookAt(target);
	}
}
