/*
 * When hit by a SlashAttack or ShotAttack, adds 100 points through GameSystem.I and spawns the
 * KazagurumaParticle prefab at its own position; other tags are ignored.
 */
using UnityEngine;
using UnityEngine.UI;
public class Kazaguruma : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	} 
    const int Point=100;
    void OnTriggerEnter2D(Collider2D c)
    {
        string tag = c.tag;
        switch (tag)
        {
            case "SlashAttack":
				GameSystem.I.AddScore(Point);
				// The prefab is loaded by name from a Resources folder on every hit.
				GameObject tmpKazagurumaObject=(GameObject)Instantiate(Resources.Load("KazagurumaParticle"));
				tmpKazagurumaObject.transform.position=this.transform.position;
				break;
			case "ShotAttack":
            GameSystem.I.AddScore(Point);
			GameObject tmpKazagurumaObjectShot=(GameObject)Instantiate(Resources.Load("KazagurumaParticle"));
			tmpKazagurumaObjectShot.transform.position=this.transform.position;
            break;
        }
    }
}
