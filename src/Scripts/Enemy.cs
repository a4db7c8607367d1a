/*
 * Moves an enemy sprite toward the player and removes it when it is struck or reaches the player.
 * Each frame, Update steps the enemy toward GameSystem's player position. OnTriggerEnter2D records
 * the first and latest positions of a SlashAttack collider, and Update waits until that end point
 * stops changing before it cuts the sprite along a lengthened line. Player or ShotAttack contact
 * unregisters the enemy from EnemyManager and destroys it at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Enemy : MonoBehaviour {

    /// <summary>
    /// Set to 1 in Start and read through HP.
    /// </summary>
    private int hp;
    /// <summary>
    /// Vector3.zero marks that no slash contact has been recorded yet.
    /// </summary>
    Vector3 sliceStartPosition;
    Vector3 sliceEndPosition;
    /// <summary>
    /// The slash end point from the previous frame, used to detect that the slash has stopped
    /// moving.
    /// </summary>
    Vector3 oldPosition;
    bool isHit;
    public int HP
    {
        get { return hp; }
    }
    int testCount=0;
	// Use this for initialization
	void Start () {
        hp=1;
        isHit = false;
        sliceStartPosition = sliceEndPosition = Vector3.zero;
    }
	
	// Update is called once per frame
	void Update () {
        Vector3 tmpVec3=GameSystem.I.GetPlayerPosition()-this.transform.localPosition;

        // The distance uses only x and y, so any z offset does not change the step.
        float tmpVec3Distance = Mathf.Sqrt(Mathf.Pow(tmpVec3.x, 2) +
                                    Mathf.Pow(tmpVec3.y, 2));

        float speed = 0.05f;
        // Scales the offset to length 0.05, so the enemy moves 0.05 units per frame; for an offset
        // of (3,4) the distance is 5 and the step is (0.03,0.04).
        transform.localPosition+=new Vector3(tmpVec3.x * (speed / tmpVec3Distance), tmpVec3.y * (speed / tmpVec3Distance));
        if (isHit == true)
        {
            // True once a frame passes with no new slash contact changing the end point, so the
            // cut waits until the slash has finished.
            if (oldPosition == sliceEndPosition)
            {
                testCount++;
                List<SpriteSlicer2DSliceInfo> newSliceInfo = new List<SpriteSlicer2DSliceInfo>();
                Vector3 oldEndPosition = sliceEndPosition;

                // Moves the end point one segment length further out, and the next line moves the
                // start back by the same amount, tripling the line around its midpoint: start
                // (0,0) and end (1,0) become (-1,0) and (2,0).
                sliceEndPosition += (sliceEndPosition - sliceStartPosition);
                sliceStartPosition +=(oldEndPosition - sliceEndPosition);

                SpriteSlicer2D.SliceSprite(sliceStartPosition, sliceEndPosition, this.gameObject, true, 5, ref newSliceInfo);
                isHit = false;
                foreach (var sliceInfo in newSliceInfo)
                {
                 
                    foreach (var childObj in sliceInfo.ChildObjects)
                    {
                        // The int overload of Random.Range excludes the maximum, so each piece
                        // gets a gravity scale from 1 to 4.
                        childObj.GetComponent<Rigidbody2D>().gravityScale=UnityEngine.Random.Range(1, 5);
                        Destroy(childObj.GetComponent<SlicedSprite>());
                        Destroy(childObj.GetComponent<PolygonCollider2D>());
                    }
                }
                Destroy(this.gameObject);
            }
            oldPosition = sliceEndPosition;
        }
    }
    public Vector3 GetPosition()
    {
        return gameObject.transform.localPosition;
    }
    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.tag == "SlashAttack")
        {
            // Only the first contact sets the start; later contacts move only the end.
            if (sliceStartPosition == Vector3.zero)
            {
                sliceStartPosition = c.transform.position;
            }
            sliceEndPosition = c.transform.position;
            isHit = true;
        }
        else if (c.tag == "Player")
        {
            EnemyManager.I.CheckEnemyList(this);
            GameSystem.I.GetPlayer().hasDamage = true;
            Destroy(this.gameObject);
        }
        else if (c.tag == "ShotAttack")
        {
            EnemyManager.I.CheckEnemyList(this);
            Destroy(this.gameObject);
        }
    }
}
