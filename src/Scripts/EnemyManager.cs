/*
 * Holds the enemy list and spawns one enemy from the prefab in Start, publishing itself through
 * the static I. Enemies call CheckEnemyList when they die, which removes them from the list and
 * ends the game through GameSystem once generationCount is zero and no enemies remain.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class EnemyManager : MonoBehaviour {

    public static EnemyManager I;

    List<Enemy> enemy=new List<Enemy>();
    [SerializeField]
    private Enemy enemyPrefab;
    [SerializeField]
    private Text enemyCountText;
    private float totalTime;
    private float enemyGenerationTime = 4.0f;
    int generationCount=10;
	// Use this for initialization
	void Start () {
        I = this;
        totalTime = 0;
        generationCount = 10;
        enemy.Add(Instantiate(enemyPrefab));
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void CheckEnemyList(Enemy deleteEnemy)
    {
        for(int i = 0; i < enemy.Count; i++)
        {
            if (deleteEnemy == enemy[i])
            {
                // List.Remove deletes the first matching element, which is the element at i here.
                enemy.Remove(enemy[i]);
                if (generationCount == 0)
                {
                    if (enemy.Count == 0)
                    {
                        GameSystem.I.GameOver();
                    }
                }
            }
        }
    }
}
