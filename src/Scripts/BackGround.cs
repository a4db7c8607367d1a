/*
 * Hands this background object to the ground manager the first time a Player-tagged object
 * collides with it.
 */
using UnityEngine;
using UnityEngine.UI;
public class BackGround : MonoBehaviour {

    [SerializeField]
    public GroundManager groundManeger;
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            // Removing the box collider keeps later contacts from repeating the hand-off.
            Destroy(gameObject.GetComponent<BoxCollider2D>());
            groundManeger.ChangeBackGround(gameObject);
        }
    }
}
