/*
 * Plays the title scene: the instruction text changes colour over time, the Play text reacts to
 * mouse enter, down and exit, and a mouse up loads the match.
 */
using UnityEngine;
using Xunit;

public class TitleTests : SceneTest {
    [Fact]
    public void PlayTextAnswersTheMouseAndLoadsTheGame() {
        Frames(2);
        var instructions = Find("Instructions").GetComponent<GUIText>();
        Assert.StartsWith("As the ball", instructions.text);
        var color = instructions.material.color;
        Frames(5);
        Assert.NotEqual(color, instructions.material.color);

        var play = Find("Play").GetComponent<GUIText>();
        Run("mouse enter Play");
        Assert.Equal(Color.red, play.material.color);
        Run("mouse down Play");
        Assert.Equal(Color.yellow, play.material.color);
        Run("mouse exit Play");
        Assert.Equal(Color.white, play.material.color);
        Run("mouse up Play");
        // The level loads during the following frame, not on the mouse up itself.
        Assert.Null(Find("Gameplay"));
        Frames(1);
        Assert.Contains("load level 1", Printed);
        Assert.NotNull(Find("Gameplay"));
    }

    [Fact]
    public void TitleBallBurstsNearTheAxisAndRespawnsOnTheRing() {
        Frames(100);
        // In 100 frames the title ball bursts exactly once and reappears 10 units from the
        // vertical axis.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Printed, "Burst\\(Clone\\) emits 10 particles"));
        var ball = Find("Title Ball").transform.position;
        Assert.Equal(10, new Vector2(ball.x, ball.z).magnitude, 3);
        Assert.InRange(ball.y, 0, 5);
    }
}
