/*
 * One point of a drawn stroke. originPosition is the logical point that LineCollection measures
 * spacing from, and MoveLine shifts it together with the transform. Zangeki spawns a slash effect
 * at this point.
 */
using UnityEngine;
using UnityEngine.UI;
public class Line : MonoBehaviour {

    public Vector3 originPosition;


    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Zangeki(ZangekiEffect obj,Vector3 rotation,int count)
    {
       ZangekiEffect zangekiEffect= Instantiate(obj);
       zangekiEffect.SetZangeki(this.transform.localPosition,rotation,count);
    }
    public void AddPosition(Vector3 addVec)
    {
        // Moves only the transform; originPosition is left unchanged.
        gameObject.transform.position += addVec;

    }
	
	public void MoveLine(Vector3 moveVector)
	{
		transform.position+=moveVector;
		originPosition+=moveVector;
	} 
}
