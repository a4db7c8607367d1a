/*
 * Moves a crow enemy through a queue of movement patterns, each paired with a duration at the same
 * index in moveTime. Update moves by the front pattern, and once its time runs out drops the front
 * entries, turning to face the player when the next pattern is Player. The last pattern runs with
 * no time limit until the crow is more than 20 units from the player. An attack hit adds score and
 * spawns a particle, and player contact sets the player's damage flag; both destroy the crow's
 * parent object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Karasu : MonoBehaviour {
	 public enum MovePattern{
	RightStraight,
	RightDown,
	Player
	}
	
	/// <summary>
	/// movePattern and moveTime must have the same length; a zero in moveTime[0] means the current
	/// pattern runs with no time limit.
	/// </summary>
	public List<MovePattern> movePattern=new List<Karasu.MovePattern>();
	public List<float> moveTime=new List<float>();
	
	public Transform playerTransform;
	const int Point=100;
	
	float nowMoveTime;
	float SaveY;
	public float moveSpeed=0.1f;
	void Start () {
		nowMoveTime=0;
	}
	
	// Update is called once per frame
	void Update () {
		if(movePattern.Count==0){
			return ;
		}
		switch(movePattern[0]){
			case MovePattern.RightStraight:
			transform.position+=new Vector3(moveSpeed,0,0);
			break;
			case MovePattern.RightDown:
			transform.position+=new Vector3(moveSpeed,-moveSpeed,0);
			break;
			case MovePattern.Player:
			Vector3 playerDirection=playerTransform.position-this.transform.position;
			// Moves moveSpeed units per frame along the unit vector toward the player.
			transform.position+=moveSpeed*(playerDirection.normalized);
			break;
		}
		
		if(moveTime[0]==0){
			CheckLeaveDistance();
			return;
		}
		nowMoveTime+=Time.deltaTime;
		// With moveTime [1.5, 2], the first pattern ends on the first frame after 1.5 seconds and
		// the second then starts timing from zero.
		if(nowMoveTime>moveTime[0]){
			if(moveTime.Count==1){
				// The final entry is not removed; setting its time to zero makes later frames run
				// only the distance check.
				moveTime[0]=0;
				return ;
			}
			if(movePattern[1]==MovePattern.Player){
				Vector3 nowPosition=this.gameObject.transform.position;
				if(nowPosition.x<playerTransform.position.x){
					this.gameObject.transform.eulerAngles=new Vector3(0,0,0);
				}else{
					// Rotating 180 degrees about y mirrors the sprite to face left.
					this.gameObject.transform.eulerAngles=new Vector3(0,180,0);
				}
			}
			moveTime.RemoveAt(0);
			movePattern.RemoveAt(0);
			nowMoveTime=0;
		}
	}
	void OnTriggerEnter2D(Collider2D c)
    {
        string tag = c.tag;
        switch (tag)
        {
			case "ShotAttack":
			case "SlashAttack":
			GameSystem.I.AddScore(Point);
			GameObject tmpKazagurumaObject=(GameObject)Instantiate(Resources.Load("KazagurumaParticle"));
			tmpKazagurumaObject.transform.position=this.transform.position;
			DestroyMe();
			break;
			case "Player":
			GameSystem.I.GetPlayer().hasDamage=true;
			DestroyMe();
			break;
        }
    }
	void CheckLeaveDistance(){
		float leaveDistance=20;
		float  length=Vector3.Distance(playerTransform.position, this.transform.position);
		if(length>leaveDistance){
			DestroyMe();
		}
	}
	/// <summary>
	/// The lists are kept as given, so the entries this component removes also leave the caller's
	/// lists.
	/// </summary>
	public void SetEnemyMove(List<Karasu.MovePattern> movePattern,List<float> moveTime,Transform playerTransform){
		this.movePattern=movePattern;
		this.moveTime=moveTime;
		this.playerTransform=playerTransform;
	}
	void  DestroyMe(){
		// The crow must have a parent, because the whole parent object is destroyed.
		Destroy(this.gameObject.transform.parent.gameObject);
	}
	
}
