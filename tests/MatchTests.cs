/*
 * Checks the match scene's rules by playing it: xUnit builds a new MatchTest for each test, whose
 * constructor starts the program, clicks Play and steps two frames, so each test opens on player
 * 1's first turn. Tests steer the game through typed commands (axis values, key presses, frame
 * counts) or by moving objects and calling PlayerTurn, GameMode and ArenaManager directly. They
 * then read GUIText strings, transforms, velocities, the static Physics.gravity and the printed
 * log, and that global state is why SceneTest turns off parallel runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests : MatchTest {
    [Fact]
    public void TurnIsSetUpInOneArenaInTheGiantMode() {
        Assert.Equal("Player 1\ncontrol the ball!", Text("Player 1 Text"));
        Assert.Equal("Player 2\ncontrol the board!", Text("Player 2 Text"));
        Assert.Equal("0", Text("Player 1 Score"));
        Assert.Equal("0", Text("Player 2 Score"));
        Assert.Equal("", Text("Points"));
        // Exactly one of the two arena objects is found, and exactly one maze or orbiters clone
        // exists.
        Assert.Single(new[] { "Arena 1", "Arena 2" }, name => Find(name));
        Assert.Equal(1, Count("Maze(Clone)") + Count("Orbiters(Clone)"));
        Assert.True(Find("House Rain") && !Find("Heart Magnet") && !Find("Tornado"));
        Assert.True(Ball(0).active && !Ball(1).active);
        Assert.Equal(-6, Ball(0).transform.position.x, 2);
        Assert.Equal(6, Find("Giant").transform.position.x, 2);
    }

    [Fact]
    public void OnlyTheBallPlayerSteersAndJumpsOncePerLanding() {
        Run("axis 1 Vertical 1");
        Frames(20);
        Assert.True(Ball(0).transform.position.z > 0.5f);
        Assert.Equal(1, Find("Board").transform.up.y, 4);
        // Puts Vertical 1 back to 0 so steering stops before the jump checks.
        Run("axis 0 Vertical 1");

        Run("press Jump");
        Frames(1);
        var rise = Ball(0).rigidbody.velocity.y;
        Assert.True(rise > 4);
        // A second press one frame later must not jump again, so the velocity only falls under
        // gravity; after 60 frames the ball has landed and can jump once more.
        Run("press Jump");
        Frames(1);
        Assert.True(Ball(0).rigidbody.velocity.y < rise);
        Frames(60);
        Run("press Jump");
        Frames(1);
        Assert.True(Ball(0).rigidbody.velocity.y > 4);
    }

    [Fact]
    public void OnlyTheOtherPlayerTiltsTheBoardAndGravityFollows() {
        Run("axis 1 Horizontal 2");
        Frames(50);
        var up = Find("Board").transform.up;
        Assert.True(up.y < 0.95f);
        // Horizontal gravity follows the tilt at -15 times up.x: with up.x of 0.2, gravity.x is -3
        // while y stays -9.81.
        Assert.Equal(-15 * up.x, Physics.gravity.x, 3);
        Assert.Equal(-9.81f, Physics.gravity.y, 3);
    }

    [Fact]
    public void AfterTheSwapTheRolesOfTheAxesSwapToo() {
        // Passing false swaps roles without a point, as the scores in the lead test show.
        Turn.SwitchPlayers(false);
        Run("axis 1 Vertical 2");
        Frames(20);
        Assert.True(Ball(1).transform.position.z > 0.5f);
        Assert.Equal(1, Find("Board").transform.up.y, 4);
        Run("axis 1 Horizontal 1");
        Frames(20);
        Assert.True(Find("Board").transform.up.y < 0.99f);
    }

    [Fact]
    public void BallInTheWellScoresAndSwapsRoles() {
        Find("Gameplay").GetComponent<ArenaManager>().ChangeArena(1);
        Frames(1);
        Ball(0).transform.position = new Vector3(0, 0.5f, 0);
        Frames(50);
        Assert.Contains("Player 1 scores!", Printed);
        Assert.Equal("1", Text("Player 1 Score"));
        Assert.Equal("Player 1 by 1 point", Text("Points"));
        Assert.Equal("Player 2\ncontrol the ball!", Text("Player 2 Text"));
        Assert.True(Ball(1).active && !Ball(0).active);
        Assert.Equal(1, Mode.GetMode());
        // A swap also advances the mode, here from 1 to 2.
        Turn.SwitchPlayers(false);
        Assert.Equal(2, Mode.GetMode());
    }

    [Fact]
    public void AnythingElseInTheWellIsDestroyed() {
        var house = (GameObject)Object.Instantiate(Find("House Rain").GetComponent<HouseRain>().prefab, new Vector3(0, -2, 0), Quaternion.identity);
        Frames(2);
        Assert.False(house);
        Assert.DoesNotContain("scores", Printed);
    }

    [Fact]
    public void LeadTextNamesTheLeaderByOneOrMorePoints() {
        Turn.SwitchPlayers(false);
        // Passing true gives the current player a point before swapping, so two rounds of false
        // then true leave player 2 two points ahead.
        Turn.SwitchPlayers(true);
        Assert.Equal("Player 2 by 1 point", Text("Points"));
        Turn.SwitchPlayers(false);
        Turn.SwitchPlayers(true);
        Assert.Equal("Player 2 kicking ass by 2 points!", Text("Points"));
    }

    [Fact]
    public void ShrinkingAwayLosesTheTurnAndTheMessageHides() {
        Frames(420);
        Assert.Equal("Player 1 ran out of time!", Text("Message"));
        Assert.Contains("sound die", Printed);
        Assert.Equal("0", Text("Player 1 Score"));
        Assert.True(Ball(1).active);
        Frames(100);
        Assert.Null(Find("Message"));
    }

    [Fact]
    public void LeavingTheFieldLosesTheTurn() {
        // Both balls are moved off the field in turn; with no point scored the lead text stays
        // empty.
        Ball(0).transform.position = new Vector3(0, -6, 0);
        Frames(1);
        Assert.Equal("Player 1 ran out of time!", Text("Message"));
        Ball(1).transform.position = new Vector3(31, 0.5f, 0);
        Frames(1);
        Assert.Equal("Player 2 ran out of time!", Text("Message"));
        Assert.Equal("", Text("Points"));
    }
}
