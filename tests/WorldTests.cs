/*
 * Plays the match to check the world around the ball: powerup spawn points, the three modes and
 * their object sets, the giant, and the arenas' blocks, orbiters and hearts. Each test starts on
 * player 1's first turn, then steps frames, places objects or the ball directly, and reads tags,
 * clone counts, transforms, velocities and the printed log. Long tests call Reset on the ball's
 * TimoutPlayerSwap so the turn does not end midway.
 */
using UnityEngine;
using Xunit;

public class WorldTests : MatchTest {
    static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

    [Fact]
    public void SpawnPointsSpawnPowerupsAgainAndAgain() {
        Frames(60);
        Assert.Equal(2, Tagged("PowerUp").Length);
        Assert.Equal(2, Count("Sparkle(Clone)"));
        for (var i = 0; i < 4; i++) {
            Frames(100);
            // Resetting the timer every 100 frames keeps the turn alive past the 420 frames at
            // which it ends, so spawning goes on.
            Ball(0).GetComponent<TimoutPlayerSwap>().Reset();
        }
        Assert.True(Tagged("PowerUp").Length >= 4);
    }

    [Fact]
    public void TimeBonusRestoresTheBallAndModeSwitchChangesTheMode() {
        Frames(150);
        Assert.True(Ball(0).transform.localScale.x < 0.9f);
        var powerups = Find("Powerup Spawn 1").GetComponent<PowerupSpawnPoint>().possiblePowerups;
        // The first possible powerup, dropped on the shrunken ball, brings its scale back to 1;
        // the second moves the mode away from 1 with an explosion.
        Object.Instantiate(powerups[0], Ball(0).transform.position, Quaternion.identity);
        Frames(2);
        Assert.Equal(1, Ball(0).transform.localScale.x, 3);
        Object.Instantiate(powerups[1], Ball(0).transform.position, Quaternion.identity);
        Frames(2);
        Assert.NotEqual(1, Mode.GetMode());
        Assert.Contains("Explosion(Clone) emits 30 particles", Printed);
    }

    [Fact]
    public void EachModeLeavesOneSetActiveAndMovesTheBall() {
        Frames(150);
        var houses = Tagged("House").Length;
        Assert.True(houses > 0);
        Mode.SetMode(0);
        Frames(1);
        // Mode 0 turns every house into a heart, so the heart count equals the earlier house
        // count.
        Assert.Empty(Tagged("House"));
        Assert.Equal(houses, Count("Heart(Clone)"));
        Assert.True(Find("Heart Magnet") && !Find("House Rain") && !Find("Tornado"));
        Ball(0).transform.position = new Vector3(2, 0.5f, 0);
        Frames(5);
        Assert.True(Ball(0).rigidbody.velocity.x < 0);

        Mode.SetMode(2);
        Assert.True(Find("Tornado") && !Find("Heart Magnet") && !Find("House Rain"));
        var tornado = Find("Tornado").transform.position;
        Ball(0).transform.position = new Vector3(-6, 0.5f, 0);
        Ball(0).rigidbody.velocity = Vector3.zero;
        Frames(10);
        Assert.NotEqual(tornado, Find("Tornado").transform.position);
        Assert.True(Ball(0).rigidbody.velocity.x > 0);
    }

    [Fact]
    public void AskingForTheActiveModeMovesOnToTheNext() {
        // Mode 1 is active, so asking for 1 gives 2; asking for 2 then wraps to 0; asking for 1
        // while 0 is active sets 1 directly.
        Mode.ChangeMode(1);
        Assert.Equal(2, Mode.GetMode());
        Mode.ChangeMode(2);
        Assert.Equal(0, Mode.GetMode());
        Mode.ChangeMode(1);
        Assert.Equal(1, Mode.GetMode());
    }

    [Fact]
    public void GiantTurnsOnTheBallThenCarriesAHouseAndThrowsIt() {
        Assert.Contains("sound love", Printed);
        Frames(200);
        var giant = Find("Giant").transform;
        // For up to 150 frames every house is held just above the giant until the pickup sound
        // prints.
        for (var i = 0; i < 150 && !Printed.Contains("sound pickup"); i++) {
            foreach (var house in Tagged("House")) house.transform.position = giant.position + Vector3.up;
            Frames(1);
        }
        Assert.Contains(Tagged("House"), house => Vector3.Distance(house.transform.position, giant.position + 2 * giant.up) < 0.01f);
        var ball = Turn.GetCurrentPlayer().transform.position;
        Assert.True(Vector3.Distance(Find("Giant Target").transform.position, ball + 3 * Vector3.up) < 0.5f);
        Turn.GetCurrentPlayer().GetComponent<TimoutPlayerSwap>().Reset();
        Frames(260);
        // Only the log after the first pickup is searched, so the throw must come after it.
        Assert.Contains("sound throw", Printed.Substring(Printed.IndexOf("sound pickup")));

        Mode.SetMode(0);
        Frames(1);
        ball = Turn.GetCurrentPlayer().transform.position + Vector3.up;
        // A dot product of 1 means the giant faces the point one unit above the ball.
        Assert.Equal(1, Vector3.Dot(giant.forward, (ball - giant.position).normalized), 3);
    }

    [Fact]
    public void GiantIsSentBackWhenItLeavesTheArena() {
        var giant = Find("Giant");
        giant.transform.position = new Vector3(40, 1, 0);
        Frames(1);
        Assert.Equal(6, giant.transform.position.x, 2);
        Assert.Equal(Vector3.zero, giant.rigidbody.velocity);
    }

    [Fact]
    public void BlocksExplodeOrbitersCircleAndSoundHeartsSpinAndPulse() {
        var arenas = Find("Gameplay").GetComponent<ArenaManager>();
        arenas.ChangeArena(0);
        Frames(1);
        var block = Find("Block(Clone)");
        Ball(0).transform.position = block.transform.position + Vector3.up;
        Frames(2);
        Assert.False(block);
        Assert.Contains("sound crumble", Printed);

        arenas.ChangeArena(1);
        Frames(1);
        Assert.Equal(0, Count("Block(Clone)"));
        var orbiter = Find("Orbiter(Clone)").transform;
        var place = orbiter.position;
        Frames(10);
        Assert.NotEqual(place, orbiter.position);
        Ball(0).transform.position = orbiter.position;
        Frames(1);
        Assert.Contains("sound chime", Printed);

        var heart = (Transform)Object.Instantiate(Mode.heartPrefab, Vector3.zero, Quaternion.identity);
        var big = (Transform)Object.Instantiate(Mode.heartPrefab, Vector3.zero, Quaternion.identity);
        big.localScale = 1.5f * Vector3.one;
        var forward = heart.forward;
        Frames(55);
        Assert.Equal(2, heart.localScale.x, 3);
        Assert.NotEqual(forward, heart.forward);
        Frames(50);
        // Starting at scale 1.5, the second heart reaches 2 only after 105 frames, 50 later than
        // the first.
        Assert.Equal(2, big.localScale.x, 3);
    }
}
