/*
 * Shows a slash sprite after a delay set from its stroke index, then destroys it on the first
 * frame that is more than 0.009 seconds later. SetZangeki must run right after Instantiate, before
 * the first Update.
 */
using UnityEngine;
using UnityEngine.UI;
public class ZangekiEffect : MonoBehaviour {
    float setActiveTime;
    float deleteTime;
    float totalTime;
    bool nowDraw;
	// Use this for initialization
	void Start () {
        totalTime = 0;
        nowDraw = false;
    }
	
	// Update is called once per frame
	void Update () {
        totalTime += Time.deltaTime;
        // The first frame past the delay turns the sprite white and enables its collider.
        if (!nowDraw && setActiveTime < totalTime)
        {
            nowDraw = true;
            this.gameObject.GetComponent<SpriteRenderer>().color=Color.white;
            this.gameObject.GetComponent<PolygonCollider2D>().enabled=true;
            
        }
        else if (nowDraw && totalTime > deleteTime)
        {
            Destroy(this.gameObject);
        }
    }
    public void SetZangeki( Vector3 position,Vector3 rotation,int count)
    {
        this.transform.localPosition = position;
        this.transform.eulerAngles = rotation+new Vector3(0,0,130);
        // Integer division groups indices in fives before scaling: index 6 gives 1 * 0.01 = 0.01
        // seconds, and index 1 gives 0.
        setActiveTime = count / 5 * 0.01f;
		deleteTime=0.009f+setActiveTime;
    }
}
