/*
 * On Player collision, asks groundManeger to replace parentGround; GroundManager.ChangeUnderGround
 * fills in both fields.
 */
using UnityEngine;
using UnityEngine.UI;
public class UnderGround : MonoBehaviour {

	[SerializeField]
    public GroundManager groundManeger;
    [SerializeField]
    public GameObject parentGround;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnCollisionEnter2D(Collision2D coll)
    {

        if (coll.gameObject.tag == "Player")
        {
            groundManeger.ChangeUnderGround(parentGround);
        }
       
    }
}
