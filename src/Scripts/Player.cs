/*
 * Moves the player right by a fixed 0.035 units every frame and passes the same offset to
 * GameSystem.MoveLine. Other components set hasDamage, which makes the sprite flash red and white
 * for half a second. A collision with an Enemy-tagged collider costs one HP, hides the matching HP
 * icon, and calls GameOver when HP reaches zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Player : MonoBehaviour {
    public int playerHP;
    const int MaxHp = 3;
    const float moveSpeed = 0.035f;
    [SerializeField]
    List<GameObject> hpList;
    /// <summary>
    /// Set by other components on contact; DamageEffect clears it when the flash ends.
    /// </summary>
    public bool hasDamage;
    SpriteRenderer spriteRenderer;
    float damageSaveTime;
    float totalTime;
	void Start () {
        playerHP = MaxHp;
        spriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update () {
        MovePlayer();
	}
    void MovePlayer()
    {
        gameObject.transform.position += new Vector3(moveSpeed,0,0);
        GameSystem.I.MoveLine(new Vector3(moveSpeed, 0, 0));
        if (hasDamage)
        {
            DamageEffect();
        }
    }
    void DamageEffect()
    {
        float flashingTime = 0.5f;
        float flashSpeed = 0.1f;
        damageSaveTime += Time.deltaTime;
        totalTime += Time.deltaTime;
        // Toggles the colour every time more than 0.1 seconds have gathered, giving about five
        // toggles in the 0.5 second flash.
        if (damageSaveTime > flashSpeed)
        {
            if (spriteRenderer.color == Color.white)
            {
                spriteRenderer.color = Color.red;
            }
            else
            {
                spriteRenderer.color = Color.white;
            }
            damageSaveTime = 0;
        }
        // Ends the flash, resets both timers and restores white, so the next hit starts a full
        // flash.
        if (totalTime > flashingTime)
        {
            hasDamage = false;
            damageSaveTime = 0;
            totalTime = 0;
            spriteRenderer.color = Color.white;
        }
    }
    public Vector3 ReturnPosition()
    {
        return gameObject.transform.localPosition;
    }
    public float ReturnLocalPositionX()
    {
        return gameObject.transform.localPosition.x;
    }
    void DamageHP()
    {
        // Stops HP going below zero and GameOver being called again after death.
        if (playerHP <= 0)
        {
            return;
        }
        playerHP--;
        // Uses the value after the decrement: going from 3 to 2 HP hides hpList[2].
        hpList[playerHP].SetActive(false);
        if (playerHP == 0)
        {
            GameSystem.I.GameOver();
        }
        
    }
    void OnTriggerEnter2D(Collider2D c)
    {
        string tag = c.tag;
        switch (tag)
        {
            case "Enemy":
                DamageHP();
				break;
        }
    }
}
