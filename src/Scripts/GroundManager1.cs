/*
 * Spawns the next under-ground piece 16 units to the right of the one passed in and destroys the
 * old piece. The prefab index grows by one with each call and does not wrap, so the first call
 * uses index 1 and the list needs an entry for every call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GroundManager1: MonoBehaviour {

    [SerializeField]
    private List<GameObject> BackGroundPrefab;
    [SerializeField]
    private List<GameObject> UnderGroundPrefab;
    private List<GameObject> nowBackGround;
    private const int nowBackGroundCount = 3;
    private GameObject nowUnderGround;
    private int nowUnderGroundCount;
    [SerializeField]
    private GameObject Player;
    float UnderGroundInterval=16;
	// Use this for initialization
	void Start () {

        // A path with slashes makes GameObject.Find look up that hierarchy from a root object.
        nowUnderGround = GameObject.Find("Ornament/GroundManager/Ground");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void ChangeUnderGround(GameObject ob)
    {
        nowUnderGroundCount++;
        nowUnderGround = Instantiate(UnderGroundPrefab[nowUnderGroundCount], transform);
        nowUnderGround.transform.position=ob.transform.position+new Vector3(UnderGroundInterval,0,0);
        Destroy(ob);
    }
}
