/*
 * Checks the slashable enemy. Two slash hits cut it into two falling pieces, and a single hit
 * removes it with none. Touching the player flashes the player red for about half a second and
 * costs a hit point, and a shot takes it off EnemyManager's list. The last test spends all 3 hit
 * points and checks the game-over state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : SceneTest
{
    [Fact]
    public void TwoSlashHitsCutEnemyIntoFallingPieces()
    {
        Vector3 enemy = Find<Enemy>().transform.position;
        // The stroke runs down through the enemy 0.3 left of its centre, long enough for more than
        // one slash to cross it; six frames let the slashes hit.
        Prototype.Stroke(enemy + new Vector3(-0.3f, 1.36f), enemy + new Vector3(-0.3f, -1.5f));
        Prototype.Play(6);
        Assert.Null(Find<Enemy>());
        Rigidbody2D[] pieces = Object.FindObjectsOfType<Rigidbody2D>();
        Assert.Equal(2, pieces.Length);
        Assert.All(pieces, piece =>
        {
            // Each piece falls with a gravity scale from 1 to 4 and has by now lost the
            // SlicedSprite and PolygonCollider2D that the slice gave it.
            Assert.InRange(piece.gravityScale, 1, 4);
            Assert.Null(piece.GetComponent<SlicedSprite>());
            Assert.Null(piece.GetComponent<PolygonCollider2D>());
        });
    }

    [Fact]
    public void SingleSlashHitGivesNoLineAndEnemyGoesWithoutPieces()
    {
        Enemy enemy = Find<Enemy>();
        // A short stroke 3 up gives a single slash, which is then sent onto the enemy by hand, so
        // exactly one hit lands.
        Prototype.Stroke(new Vector3(0, 3), new Vector3(0.5f, 3));
        PlayerLoop.Frame();
        Prototype.Trigger(Assert.Single(Object.FindObjectsOfType<ZangekiEffect>()).gameObject, enemy.gameObject);
        Frames(2);
        Assert.True(enemy == null);
        Assert.Empty(Object.FindObjectsOfType<Rigidbody2D>());
    }

    [Fact]
    public void EnemyReachingPlayerFlashesItHalfASecondAndLeaves()
    {
        Enemy enemy = Find<Enemy>();
        Player player = Find<Player>();
        SpriteRenderer sprite = player.GetComponent<SpriteRenderer>();
        Prototype.Trigger(enemy.gameObject, player.gameObject);
        Assert.True(enemy == null);
        // Field reads EnemyManager's private enemy list by reflection.
        Assert.Empty((List<Enemy>)Field(EnemyManager.I, "enemy"));
        // At 1/60 s a frame, the player is still damaged at 27 frames (0.45 s) and white again by
        // 32 (0.53 s).
        Frames(7);
        Assert.Equal(Color.red, sprite.color);
        Frames(20);
        Assert.True(player.hasDamage);
        Frames(5);
        Assert.False(player.hasDamage);
        Assert.Equal(Color.white, sprite.color);
    }

    [Fact]
    public void ShotReachingEnemyTakesItOffTheListAndRemovesIt()
    {
        Enemy enemy = Find<Enemy>();
        Vector3 position = enemy.transform.position;
        Prototype.Stroke(position, position);
        Prototype.Contacts();
        Assert.True(enemy == null);
        Assert.Empty((List<Enemy>)Field(EnemyManager.I, "enemy"));
        Assert.False(Find<Player>().hasDamage);
    }

    [Fact]
    public void EnemyContactsTakeHitPointsUntilGameOver()
    {
        Enemy enemy = Find<Enemy>();
        Player player = Find<Player>();
        for (int hp = 2; hp >= 0; hp--)
        {
            // Each contact destroys the enemy that touches, so every round uses a fresh copy. Hit
            // points go 2, 1, 0, and HP3, HP2 and HP1 disappear in turn.
            Prototype.Trigger(Object.Instantiate(enemy).gameObject, player.gameObject);
            Assert.Equal(hp, player.playerHP);
            Assert.Null(GameObject.Find("HP" + (hp + 1)));
        }
        Assert.Equal("GameOver", GameObject.Find("GameSystemDebug").GetComponent<Text>().text);
        Assert.Equal(Color.clear, player.GetComponent<SpriteRenderer>().color);
    }
}
