/*
 * Checks touch input. A held finger lays Line points 0.16 apart along its path, turned along it
 * and carried with the player. Releasing the finger hides them and places slashes at every fifth
 * point, shown one at a time. A tap fires a shot, and with several fingers each release attacks
 * with that finger's own stroke, whatever the order of the touch list.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TouchTests : SceneTest
{
    [Fact]
    public void StrokeLaysPointsTurnedAlongItThatMoveWithThePlayer()
    {
        // Finger sets the current touches. Two frames at (1,1) and one at (2,0) give the five
        // points checked below.
        Prototype.Finger(new Vector3(1, 1));
        Frames(2);
        Prototype.Finger(new Vector3(2, 0));
        Frames(1);
        Line[] lines = Object.FindObjectsOfType<Line>();
        Assert.Equal(5, lines.Length);
        for (int i = 1; i < lines.Length; i++)
        {
            Vector3 step = lines[i].transform.position - lines[i - 1].transform.position;
            Assert.Equal(0.16f, step.magnitude, 4);
            Assert.Equal(System.Math.Atan2(step.y, step.x) * 180 / System.Math.PI, lines[i].transform.eulerAngles.z, 3);
            // The path from (1,1) to (2,0) points at -45 degrees, so each point's z angle lies
            // between -50 and -40.
            Assert.InRange(lines[i].transform.eulerAngles.z, -50, -40);
        }
        float[] xs = lines.Select(l => l.transform.position.x).ToArray();
        Frames(1);
        for (int i = 0; i < lines.Length; i++)
        {
            // One more frame moves every point 0.035 right with the player.
            Assert.Equal(xs[i] + 0.035f, lines[i].transform.position.x, 4);
        }
    }

    [Fact]
    public void ReleasedStrokeHidesPointsAndSlashesAtEveryFifthInTurn()
    {
        // The stroke runs 2 straight down. Slashes are 0.8 apart, every fifth 0.16 point, so three
        // fit, at y 0.84, 0.04 and -0.76; the first is one point below the start.
        Prototype.Stroke(new Vector3(1, 1), new Vector3(1, -1));
        Assert.Empty(Object.FindObjectsOfType<Line>());
        ZangekiEffect[] slashes = Object.FindObjectsOfType<ZangekiEffect>();
        Assert.Equal(3, slashes.Length);
        Assert.Equal(0.84f, slashes[0].transform.position.y, 2);
        for (int i = 1; i < slashes.Length; i++)
        {
            Vector3 step = slashes[i].transform.position - slashes[i - 1].transform.position;
            Assert.Equal(0.8f, step.magnitude, 4);
            // Each slash is turned 130 degrees past the stroke's direction.
            Assert.Equal(System.Math.Atan2(step.y, step.x) * 180 / System.Math.PI + 130, slashes[i].transform.eulerAngles.z, 3);
        }
        // Frames of 0.006 s show one slash at a time, with its collider enabled and its sprite
        // white: the first, then the second twice, then the third. After that all are destroyed.
        foreach (int shown in new[] { 0, 1, 1, 2 })
        {
            PlayerLoop.Frame(0.006f);
            Assert.Equal(new[] { slashes[shown] }, slashes.Where(s => s != null && s.GetComponent<Collider2D>().enabled));
            Assert.Equal(Color.white, slashes[shown].GetComponent<SpriteRenderer>().color);
        }
        PlayerLoop.Frame(0.006f);
        Assert.All(slashes, s => Assert.True(s == null));
    }

    [Fact]
    public void TapFiresShotAtTheTouchThatItsAnimationEndRemoves()
    {
        Prototype.Stroke(new Vector3(2, 2), new Vector3(2, 2));
        Assert.Empty(Object.FindObjectsOfType<ZangekiEffect>());
        Zyuu shot = Find<Zyuu>();
        Assert.Equal(2f, shot.transform.position.y, 4);
        // The shot sits at the touch's y and up to 0.2 right of its x.
        Assert.InRange(shot.transform.position.x, 2f, 2.2f);
        shot.gameObject.SendMessage("OnAnimationFinish");
        Assert.True(shot == null);
    }

    [Fact]
    public void ReleasingOneOfTwoFingersAttacksWithItsStrokeOnly()
    {
        // Lifting the finger at y 2 slashes only its stroke. The points of the finger at y -2 stay
        // and keep growing as it moves on.
        Vector3 a = new Vector3(1, 2), b = new Vector3(1, -2), right = new Vector3(1, 0);
        Prototype.Finger(a);
        Frames(2);
        Prototype.Finger(a, b);
        Frames(2);
        Prototype.Finger(a + right, b + right);
        Frames(1);
        Prototype.Finger(b + right);
        Frames(1);
        Assert.Equal(2f, Assert.Single(Object.FindObjectsOfType<ZangekiEffect>()).transform.position.y, 4);
        Line[] lines = Object.FindObjectsOfType<Line>();
        Assert.All(lines, l => Assert.Equal(-2f, l.transform.position.y, 4));
        Prototype.Finger(b + right * 2);
        Frames(1);
        Assert.True(Object.FindObjectsOfType<Line>().Length > lines.Length);
    }

    [Fact]
    public void FingersLeftInAnotherOrderKeepTheirOwnStrokes()
    {
        Vector3 a = new Vector3(1, 2), b = new Vector3(1, 0), c = new Vector3(1, -2), right = new Vector3(0.5f, 0);
        Prototype.Finger(a, b, c);
        Frames(2);
        Prototype.Finger(a + right, b + right, c + right);
        Frames(1);
        // The middle finger lifts and the other two swap places in the list. Only the stroke at y
        // 0 slashes, and the remaining points stay at y 2 and -2.
        Prototype.Finger(c + right * 2, a + right * 2);
        Frames(1);
        Assert.Equal(0f, Assert.Single(Object.FindObjectsOfType<ZangekiEffect>()).transform.position.y, 4);
        Assert.All(Object.FindObjectsOfType<Line>(), l => Assert.Equal(2f, System.Math.Abs(l.transform.position.y), 4));
    }
}
