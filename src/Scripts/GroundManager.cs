/*
 * Keeps the scenery scrolling by spawning the next ground or background piece ahead of the one the
 * player has reached. Prefabs alternate by counter parity, so each list needs at least two
 * entries: count 1 picks index 1, count 2 picks index 0. ChangeUnderGround is driven by the
 * UnderGround component it wires into each new piece. ChangeBackGround keeps two backgrounds alive
 * by destroying the older one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GroundManager : MonoBehaviour {

    [SerializeField]
    private List<GameObject> backGroundPrefab;
    [SerializeField]
    private List<GameObject> underGroundPrefab;
    [SerializeField]
    private GameObject nowBackGround;
    [SerializeField]
    private GameObject oldBackGround;
    private int nowBackGroundCount;
    [SerializeField]
    private GameObject underGround;
    private int nowUnderCount;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void ChangeUnderGround(GameObject ob)
    {
        nowUnderCount++;
        underGround = Instantiate(underGroundPrefab[nowUnderCount % 2],transform);
        // The new piece goes 13 units to the right of the piece the player touched.
        underGround.transform.position=ob.transform.position+new Vector3(13, 0, 0);
        // Transform.Find without a slash searches only direct children, so each under-ground
        // prefab needs a child named ChangeRange that carries UnderGround.
        UnderGround tmpUnderground = underGround.transform.Find("ChangeRange").gameObject.GetComponent<UnderGround>();
        tmpUnderground.groundManeger = this;
        tmpUnderground.parentGround = underGround;
        Destroy(ob);
    }
    public void ChangeBackGround(GameObject backGround)
    {
        nowBackGroundCount++;
        Destroy(oldBackGround);
        oldBackGround = nowBackGround;
        // The new background goes 21 units right of the one it replaces as current.
        nowBackGround = Instantiate(backGroundPrefab[nowBackGroundCount % 2], transform);
        nowBackGround.transform.position = oldBackGround.transform.position+new Vector3(21,0,0);
        nowBackGround.GetComponent<BackGround>().groundManeger = this;
    }
}
