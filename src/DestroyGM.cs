using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Removes the object after destroyTime seconds, or at once on any collision.
/// </summary>
public class DestroyGM : MonoBehaviour {

    public float destroyTime;
    public Image healthBar;

    // Use this for initialization
    void Start () {
        Invoke("DestroyBullet", destroyTime);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void DestroyBullet()
    {
        Destroy(gameObject);
    }
    void OnCollisionEnter(Collision col)
    {
            Destroy(gameObject);
    }
}
