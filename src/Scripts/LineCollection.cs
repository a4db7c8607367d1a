/*
 * Builds one finger's stroke from pooled Line points spaced 0.16 units apart along the drag path,
 * under this collection's own arrow pool instance. SetLineCollection must run before UpDateTouch
 * so the prefab and pool exist. UpDateTouch places the first point at the touch and then adds up
 * to four points per call toward it. AttackActive turns the stroke into slash effects, or into a
 * single shot for a one-point tap, and resets the stroke while keeping its Line objects for reuse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LineCollection : MonoBehaviour {
    /// <summary>
    /// Fixed gap in world units between consecutive stroke points.
    /// </summary>
    const float c_distanceLinePoint = 0.16f;
    List<Line> touchLine=new List<Line>();
    float touchLength = 10;
    /// <summary>
    /// Points in use for the current stroke; Line objects at this index and above are inactive
    /// spares.
    /// </summary>
    int touchListActiveCount = 0;
    const int ZangekiCount=100;
    GameObject myArrowPool;
    Line linePrefab;
    GameObject arrowPool;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void UpDateTouch(Vector3 touchPosition)
    {
        Debug.Log("ラインコレクションとおっています");
        // Growth stops once more than 100 points are active; a call starting at 100 can still add
        // four more, reaching 104.
        if (ZangekiCount < touchListActiveCount)
        {
            return;
        }
        Vector3 worldPosition = Camera.main.ScreenToWorldPoint(touchPosition);
        //始点決め
        if (touchListActiveCount == 0)
        {
            // The first Line is reused when it exists, so a new stroke does not instantiate again.
            if (touchLine.Count > 0)
            {
                touchLine[0].gameObject.SetActive(true);
            }
            else
            {
               
                    Debug.Log("linePrefab=" + linePrefab + "  myArrowPool=" + myArrowPool);
                touchLine.Add(Instantiate(linePrefab, myArrowPool.transform));
                touchLine[0].GetComponent<SpriteRenderer>().color = Color.clear;
            }
            touchListActiveCount = 1;

            // z is forced to 0 and originPosition is set to the same point, so later spacing is
            // measured from the touch.
            touchLine[0].transform.localPosition = touchLine[0].originPosition=new Vector3(worldPosition.x, worldPosition.y,0);
        }
        //touchList1以上だったら
        else
        {
            // Adds at most four points per call, so a fast drag catches up over several frames: a
            // touch 1.0 units away gains 0.64 units of stroke now and the rest on later calls.
            for (int i = 0; i < 4; i++)
            {
                // The gap is measured from the last point's originPosition, so each iteration sees
                // the point just added.
                Vector2 tmpV3 = worldPosition - touchLine[touchListActiveCount - 1].originPosition;//直前のタッチポイントと今のタッチポイントとの差を計算						
                float tmpV3Distance = Vector2.Distance(Vector2.zero, tmpV3);


                // Strictly greater, so a gap of exactly 0.16 adds nothing and ends the loop.
                if (tmpV3Distance > c_distanceLinePoint)
                {
                    if (touchLine.Count > touchListActiveCount)
                    {
                        touchLine[touchListActiveCount].gameObject.SetActive(true);

                        touchListActiveCount++;

                    }
                    else
                    {
                        touchLine.Add(Instantiate(linePrefab, myArrowPool.transform).GetComponent<Line>());
                        touchListActiveCount++;
                    }
                    tmpV3.Normalize();//正規化する
                    tmpV3 *= c_distanceLinePoint;
                    // The new point lands 0.16 units from the previous point toward the touch, not
                    // at the touch itself, which keeps the spacing even.
                    touchLine[touchListActiveCount - 1].transform.localPosition =
                     touchLine[touchListActiveCount - 1].originPosition = touchLine[touchListActiveCount - 2].originPosition + new Vector3(tmpV3.x, tmpV3.y); //prefabの位置とタッチフレームの位置の差から間隔位置をずらしす
                    Quaternion lineRotation = new Quaternion();
                    Vector2 tmpF = touchLine[touchListActiveCount - 2].originPosition;
                    // The z angle is the segment's direction in degrees from Atan2; a segment
                    // pointing straight up gives 90.
                    lineRotation.eulerAngles = new Vector3(0, 0, Mathf.Atan2(touchLine[touchListActiveCount - 1].originPosition.y - tmpF.y, touchLine[touchListActiveCount - 1].originPosition.x - tmpF.x) * Mathf.Rad2Deg);

                    touchLine[touchListActiveCount - 1].transform.rotation = lineRotation;



                }
                else
                {
                    break;
                }
            }
        }
       
    }
    public void AttackActive(GameObject zyuuPrefab,ZangekiEffect zangekiPrefab)
    {
        if (touchListActiveCount > 1)
        {
            for (int i = 0; i < touchListActiveCount; i++)
            {
               
                // Only indices 1, 6, 11 and so on spawn a slash, and i is passed on as the index
                // that sets each effect's delay.
                if (i % 5 == 1)
                {
                  touchLine[i].Zangeki(zangekiPrefab, touchLine[i].transform.localEulerAngles,i);//全部張りつけてやると遅いので、たまにとばしてやっている
                }
                touchLine[i].gameObject.SetActive(false);
            }
        }
        else
        {
            // A stroke of one point fires a shot at that point's world position instead of
            // slashes.
            GameObject tmpZyuu = Instantiate(zyuuPrefab);
            //0番の位置だけ取得  もらえる
            tmpZyuu.transform.localPosition = touchLine[0].transform.position;
            touchListActiveCount = 0;
        }
        touchListActiveCount = 0;
    }
    /// <summary>
    /// Needs at least one active point; with none, the index is -1 and the list throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public Vector3 GetLastActivePosition()
    {
        return touchLine[touchListActiveCount - 1].transform.position;
    }
    public void SetLineCollection(GameObject arrowPool,Line linePrefab, GameObject arrowPrefab)
    {
        this.linePrefab = linePrefab;
		// Each collection instantiates its own pool under the shared arrowPool parent, and its
		// Line points are created inside that pool.
		myArrowPool=Instantiate(arrowPrefab,arrowPool.transform);
    }
	
	public void MoveLines(Vector3 moveVector)
	{
		for (int i = 0; i < touchListActiveCount; i++)
        {
            touchLine[i].MoveLine(moveVector);
        }
	}
}
