/*
 * Tracks multi-touch input and keeps one LineCollection stroke for each finger. Each frame Update
 * compares the touch count with the previous frame's. If the count is unchanged, each touch
 * extends its stroke. If fingers are added, strokes are added or reused. If fingers are lifted,
 * ChangeTouchLine fires the lifted strokes' attacks and reorders the list so slot i again matches
 * Input.touches[i]. MoveLineCollection shifts every active stroke by an offset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InputManager : MonoBehaviour {
    
    /// <summary>
    /// Slots below touchListActiveCount are in use; the rest are idle collections kept for reuse.
    /// </summary>
    List<LineCollection> touchTotalLine = new List<LineCollection>();

    [SerializeField]
    Line linePrefab;
    [SerializeField]
    Text text;
    [SerializeField]
    Text debugText;
    [SerializeField]
    GameObject zyuuPrefab;
    [SerializeField]
    ZangekiEffect zangekiPrefab;
    [SerializeField]
    GameObject SliceTestObject;
    
    /// <summary>
    /// Number of strokes in use, kept equal to the number of fingers down.
    /// </summary>
    int touchListActiveCount=0;
    [SerializeField]
    GameObject arrowPoolPrefab;
    GameObject arrowPool;
    /// <summary>
    /// Touch count from the previous frame, compared against Input.touchCount to detect presses and
    /// releases.
    /// </summary>
    int oldTouchCount = 0;
    void Start()
    {
        oldTouchCount = 0;
        arrowPool=GameObject.Find("ArrowPool");
    }
    void Update()
    {
        //指の数
        if (oldTouchCount == Input.touchCount)
        {
            debugText.text="今の位置"+"1";
            for (int i = 0; i < oldTouchCount; i++)
            {
                debugText.text = "今の位置" + "7";
                touchTotalLine[i].UpDateTouch(Input.touches[i].position);
            }
            debugText.text = "今の位置" + "6";
        }
        else
        {

            debugText.text = "今の位置" + "2";
            // Fingers were lifted: the strokes are matched and reordered before the remaining
            // touches update them.
            if (oldTouchCount > Input.touchCount)
            {
                debugText.text = "今の位置" + "8";
                ChangeTouchLine();
                for (int i = 0; i < Input.touchCount; i++)
                {
                    debugText.text = "今の位置" + "5";
                    touchTotalLine[i].UpDateTouch(Input.touches[i].position);
       
                }
               
            }
            else
            {
                debugText.text = "今の位置" + "3";
                // Runs once for each new finger. A collection is created only when the list is
                // shorter than the finger count, otherwise an idle one is reused. New touches do
                // not extend a stroke until the next frame.
                for (int i = 0; i < (Input.touchCount - oldTouchCount); i++)
                {
                    if (touchTotalLine.Count < Input.touchCount)
                    {
                        debugText.text = "今の位置" + "4";
                        touchTotalLine.Add(new LineCollection());
                        touchTotalLine[touchTotalLine.Count - 1].SetLineCollection(arrowPool,linePrefab,arrowPoolPrefab);
                        debugText.text = "タッチポイント追加しました=" + touchTotalLine.Count;
                    }
                    touchListActiveCount++;
                }
            }
        }
        text.text="oldTouchCount="+oldTouchCount.ToString();
        // Must come last so the next frame compares against this frame's count.
        oldTouchCount=Input.touchCount;
    }
    void ChangeTouchLine()
    {
        // For example, going from 3 fingers to 1 releases 2 strokes.
        int releasedCount= oldTouchCount-Input.touchCount;
        List<LineCollection> tmpActiveLineList = new List<LineCollection>();
        List<int> suffixNumber = new List<int>();
       
        // Each remaining touch, in order, takes the nearest active stroke that is not yet taken,
        // measured in x and y from the stroke's last point.
        for (int i = 0; i < Input.touchCount; i++)
        {
            Vector3 touchV3 = Camera.main.ScreenToWorldPoint(Input.touches[i].position);
            // Stays 99 only if no untaken stroke is left to compare.
            int tmpNumber = 99;
            float touchDistance = float.MaxValue;
            for(int k = 0; k < touchListActiveCount; k++)
            {
                if (CheckSuffixNumber(suffixNumber, k))
                {
                    continue;
                }
                float tmpDistance=Vector2.Distance(touchV3, touchTotalLine[k].GetLastActivePosition());
                if (tmpDistance < touchDistance)
                {
                    tmpNumber = k;
                    touchDistance = tmpDistance;
                }
            }
            suffixNumber.Add(tmpNumber);
        }
        Debug.Log("どのやつが話されたのか検索");
       
        //話されたのはどれ
        List<int> discoveryNumber = new List<int>();
        // Active strokes that no remaining touch took belong to the lifted fingers.
        for (int i = 0; i < touchListActiveCount; i++)
        {
            if (!CheckSuffixNumber(suffixNumber, i))
            {
                discoveryNumber.Add(i);
            }
        }

        for (int i = 0; i < discoveryNumber.Count; i++)
        {
            touchTotalLine[discoveryNumber[i]].AttackActive(zyuuPrefab,zangekiPrefab);
        }
        // A snapshot of the old order, so that indices in suffixNumber still resolve to the right
        // objects while the swaps below move them.
        tmpActiveLineList.AddRange(touchTotalLine);
        for(int i = 0; i < suffixNumber.Count; i++)
        {
            // Swaps the stroke chosen for touch i into slot i. With strokes [c0,c1,c2] and touches
            // matched to old slots 2 and 0, the list becomes [c2,c1,c0] and then [c2,c0,c1],
            // leaving the released c1 outside the active range.
            int nowNumber = touchTotalLine.IndexOf(tmpActiveLineList[suffixNumber[i]]);
            LineCollection oldLine = touchTotalLine[i];
            touchTotalLine[i] = touchTotalLine[nowNumber];
            touchTotalLine[nowNumber] = oldLine;
        }
        touchListActiveCount-=releasedCount;
    }
    /// <summary>
    /// Linear membership test over the list of taken indices.
    /// </summary>
    bool CheckSuffixNumber(List<int> checkNumber,int nowI)
    {
        for(int i = 0; i < checkNumber.Count; i++)
        {
            if (nowI == checkNumber[i])
            {
                return true;
            }
        }
        return false;
    }
    public void MoveLineCollection( Vector3 moveVector)
    {
  
        // Only active strokes move; idle collections stay where they are.
        for (int i = 0; i < touchListActiveCount; i++)
        {
            touchTotalLine[i].MoveLines(moveVector);
        }
    }
}
