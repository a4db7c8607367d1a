/*
 * Checks the crows that the player wakes by passing EnemySponeCollider. They appear once, move by
 * their patterns and turn to the player, leave after a long flight, die to a shot for 100 points,
 * and cost the player a hit point on contact.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CrowTests : SceneTest
{
    /// <summary>
    /// Sends the player's trigger contact to EnemySponeCollider and returns the Karasu object, so
    /// tests can check that the whole group is destroyed.
    /// </summary>
    static GameObject Wake()
    {
        Prototype.Trigger(Find<Player>().gameObject, GameObject.Find("EnemySponeCollider"));
        return GameObject.Find("Karasu");
    }

    [Fact]
    public void PlayerPassingSponeColliderWakesCrowsOnce()
    {
        Assert.Null(Find<Karasu>());
        Wake();
        Assert.NotNull(Find<Karasu>());
        // The collider's removal is how this test checks that the crows wake only once.
        Assert.Null(GameObject.Find("EnemySponeCollider").GetComponent<BoxCollider2D>());
    }

    [Fact]
    public void CrowFollowsItsPatternsFacesPlayerAndGoesWhenFarAway()
    {
        GameObject crows = Wake();
        Transform crow = Find<Karasu>().transform;
        Vector3 start = crow.position;
        Frames(1);
        // The first frame moves the crow 0.1 right and 0.1 down; Vector3 == is approximate, so
        // float drift still passes.
        Assert.True(crow.position == start + new Vector3(0.1f, -0.1f));
        Frames(12);
        // After 13 frames it faces the player with a yaw of 180, and the next frame brings it
        // closer.
        Assert.Equal(180f, crow.eulerAngles.y);
        Vector3 turned = crow.position;
        Frames(1);
        Assert.True(Vector3.Distance(crow.position, Find<Player>().transform.position) < Vector3.Distance(turned, Find<Player>().transform.position));
        Frames(30);
        Vector3 straight = crow.position;
        Frames(1);
        // By 45 frames it flies straight right at 0.1 a frame.
        Assert.True(crow.position == straight + new Vector3(0.1f, 0));
        Frames(300);
        // After 300 more frames unhit the group is destroyed, and a destroyed object compares
        // equal to null.
        Assert.True(crows == null);
    }

    [Fact]
    public void CrowShotDiesWithPointsAndPetals()
    {
        GameObject crows = Wake();
        Frames(1);
        Vector3 position = Find<Karasu>().transform.position;
        // A stroke that starts and ends on one point is a tap, which fires a shot there.
        Prototype.Stroke(position, position);
        Prototype.Contacts();
        Assert.True(crows == null);
        Assert.Equal("Score:100", GameObject.Find("Score").GetComponent<Text>().text);
        Assert.NotNull(Find<Sakura>());
    }

    [Fact]
    public void CrowReachingPlayerHurtsItAndGoes()
    {
        GameObject crows = Wake();
        Player player = Find<Player>();
        Prototype.Trigger(Find<Karasu>().gameObject, player.gameObject);
        Assert.True(crows == null);
        Assert.True(player.hasDamage);
        // Hit points start at 3, so one contact leaves 2.
        Assert.Equal(2, player.playerHP);
    }
}
