using UnityEngine;
using UnityEngine.UI;
public class EnemySponeCollider : MonoBehaviour {

    [SerializeField]
    private GameObject karasu;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
     void OnTriggerEnter2D(Collider2D c)
    {
        string tag = c.tag;
        switch (tag)
        {
            case "Player":
                karasu.active = true;
                Destroy(this.gameObject.GetComponent<BoxCollider2D>());
                break;
        }
    }
}
