/*
 * Keeps and displays the score, shows game over, reloads the prototype scene, and forwards player
 * queries and line moves; other scripts reach it through the static I.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameSystem : MonoBehaviour {

	/// <summary>
	/// Stays null until this object's Start runs.
	/// </summary>
	public static GameSystem I;
    [SerializeField]
    private Player player;
    [SerializeField]
    private Text debugText;
    [SerializeField]
    private InputManager inputManager;
    [SerializeField]
    private Text scoreText;

    int score;
    public void AddScore(int point)
    {
        score += point;
        // The label is rebuilt from the running total, so two 100-point hits show Score:200.
        scoreText.text="Score:"+ score;
    }
	// Use this for initialization
	void Start () {
        I = this;

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    //シーンを始めに戻します
    public void LoadScene()
    {
        Application.LoadLevel("prototype");
    }
    public void GameOver()
    {
        debugText.text = "GameOver";
        // A clear color hides the sprite without disabling the player object.
        player.GetComponent<SpriteRenderer>().color = Color.clear;
    }
    public Vector3 GetPlayerPosition()
    {
        return player.ReturnPosition();
    }
    public Player GetPlayer()
    {
        return player;
    }
    public void MoveLine(Vector3 moveVector)
    {
       inputManager.MoveLineCollection(moveVector);
    }
    
}
