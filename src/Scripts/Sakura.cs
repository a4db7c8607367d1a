using UnityEngine;
using UnityEngine.UI;
public class Sakura : MonoBehaviour {

    int count;
	// Use this for initialization
	void Start () {
        count = 0;
    }
	
	// Update is called once per frame
	void Update () {
        // Lives 9 frames, so its lifetime depends on frame rate, not seconds.
        count++;
        if (count > 8)
        {
            Destroy(this.gameObject);
        }
	}
}
