/*
 * Checks the scenery. The pinwheel scores 100 and leaves petals whether shot or slashed. The
 * background and ground tiles lay the next tile further on and drop the old one when the player
 * collides with them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OrnamentTests : SceneTest
{
    [Fact]
    public void PinwheelShotOrSlashedScoresWithPetalsGoneAfterEightFrames()
    {
        Vector3 pinwheel = Find<Kazaguruma>().transform.position;
        Prototype.Stroke(pinwheel, pinwheel);
        Prototype.Contacts();
        Text score = GameObject.Find("Score").GetComponent<Text>();
        Assert.Equal("Score:100", score.text);
        Sakura petals = Find<Sakura>();
        Assert.True(petals.transform.position == pinwheel);
        // The petals last exactly eight more frames and are gone on the ninth.
        Frames(8);
        Assert.True(petals != null);
        Frames(1);
        Assert.True(petals == null);

        // Ends the first shot as its animation end would, so that only the slash, running 0.5 down
        // across the pinwheel, can score the second 100.
        Find<Zyuu>().gameObject.SendMessage("OnAnimationFinish");
        Prototype.Stroke(pinwheel + new Vector3(0, 0.3f), pinwheel + new Vector3(0, -0.2f));
        Prototype.Play(2);
        Assert.Equal("Score:200", score.text);
        Assert.NotNull(Find<Sakura>());
    }

    [Fact]
    public void ReachingBackGroundLaysNextOne21OnAndDropsOldest()
    {
        GameObject player = Find<Player>().gameObject, first = GameObject.Find("BackGround 1"), second = GameObject.Find("BackGround 2");
        Collide(second, player);
        Assert.True(first == null);
        Assert.Null(second.GetComponent<BoxCollider2D>());
        GameObject next = GameObject.Find("BackGround B");
        // Background tiles are 21 apart: the next is laid at 42, then 63, with the names
        // alternating between B and A.
        Assert.Equal(42f, next.transform.position.x, 4);
        Collide(next, player);
        Assert.True(second == null);
        Assert.Equal(63f, GameObject.Find("BackGround A").transform.position.x, 4);
    }

    [Fact]
    public void ReachingGroundChangeRangeLaysNextTile13OnAndDropsOld()
    {
        GameObject player = Find<Player>().gameObject, ground = GameObject.Find("Ornament/GroundManager/Ground");
        Collide(ground.transform.Find("ChangeRange").gameObject, player);
        Assert.True(ground == null);
        GameObject next = GameObject.Find("Ground B");
        // Ground tiles are laid 13 apart on y = -4, first at 13 and then at 26.
        Assert.True(next.transform.position == new Vector3(13, -4));
        Collide(next.transform.Find("ChangeRange").gameObject, player);
        Assert.True(next == null);
        Assert.True(GameObject.Find("Ground A").transform.position == new Vector3(26, -4));
    }

    [Fact]
    public void GroundManager1LaysItsNextTile16OnAndDropsOld()
    {
        GameObject ground = GameObject.Find("Ornament/GroundManager/Ground");
        // GroundManager1 lays its next tile 16 on instead of 13.
        Find<GroundManager1>().ChangeUnderGround(ground);
        Assert.True(ground == null);
        Assert.True(GameObject.Find("Ground B").transform.position == new Vector3(16, -4));
    }
}
