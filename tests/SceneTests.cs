/*
 * Checks the scene's start and restart. The player, held by GameSystem, runs 0.035 right each
 * frame while the single enemy closes in. LoadScene rebuilds the scene fresh, with an empty score,
 * no shots and one listed enemy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests : SceneTest
{
    [Fact]
    public void SceneStartsWithPlayerRunningRightAndEnemyClosingIn()
    {
        Player player = Find<Player>();
        Assert.Same(player, GameSystem.I.GetPlayer());
        Assert.Same(Find<EnemyManager>(), EnemyManager.I);
        Enemy enemy = Assert.Single(Object.FindObjectsOfType<Enemy>());
        for (int i = 0; i < 3; i++)
        {
            float x = player.transform.position.x, gap = Vector3.Distance(player.transform.position, enemy.transform.position);
            PlayerLoop.Frame();
            // 0.035 per 1/60 s frame is about 2.1 units a second.
            Assert.Equal(x + 0.035f, player.transform.position.x, 4);
            Assert.True(Vector3.Distance(player.transform.position, enemy.transform.position) < gap);
        }
    }

    [Fact]
    public void LoadSceneStartsTheSceneAfresh()
    {
        Vector3 pinwheel = Find<Kazaguruma>().transform.position;
        Prototype.Stroke(pinwheel, pinwheel);
        Prototype.Contacts();
        Assert.Equal("Score:100", GameObject.Find("Score").GetComponent<Text>().text);
        GameSystem old = GameSystem.I;
        Player oldPlayer = Find<Player>();

        old.LoadScene();
        PlayerLoop.Frame();
        Assert.True(oldPlayer == null);
        Assert.NotSame(old, GameSystem.I);
        // The score text is empty until points are made, and the player is back at its first-frame
        // x of 0.035.
        Assert.Equal("", GameObject.Find("Score").GetComponent<Text>().text);
        Assert.Equal(0.035f, Find<Player>().transform.position.x, 4);
        Assert.Single(Object.FindObjectsOfType<Enemy>());
        Assert.Empty(Object.FindObjectsOfType<Zyuu>());
        Assert.Single((List<Enemy>)Field(EnemyManager.I, "enemy"));
    }
}
