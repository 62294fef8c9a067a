/*
 * Builds the match level from empty GameObjects, attaching the game's components and filling their
 * fields in code. Prefabs made with Engine.Prefab (explosion, sparkle, house, heart, powerups and
 * arena scenery) are handed to the behaviours that copy them, and everything else is a scene
 * object. The PlayerTurn on the Gameplay object is the shared hub. GameConstants, TiltBoard, two
 * components on each player and the giant hold it, and it in turn holds the board, texts, arenas,
 * giant and players. The private helpers each make one kind of object and either return it or
 * attach it to the board.
 */
using UnityEngine;

/// <summary>
/// Scene 1: the match, wired as the game's scene wires it, out of blank placeholder objects.
/// </summary>
public static class GameScene {
    public static void Build() {
        // Prefabs stay out of Engine.objects, so Load never wakes them. The emitter's OnEnable
        // burst, set here to 30 instead of the default 50, therefore happens only in copies that
        // Instantiate wakes.
        var explosion = Engine.Prefab("Explosion");
        explosion.AddComponent<ParticleEmitter>().minEmission = 30;
        explosion.AddComponent<AutoHide>();
        var sparkle = Engine.Prefab("Sparkle");
        sparkle.AddComponent<AutoHide>();

        var gameplay = new GameObject("Gameplay");
        var turn = gameplay.AddComponent<PlayerTurn>();
        var mode = gameplay.AddComponent<GameMode>();
        var texts = gameplay.AddComponent<TextManager>();
        var constants = gameplay.AddComponent<GameConstants>();
        var arenas = gameplay.AddComponent<ArenaManager>();
        constants.playerTurn = turn;

        texts.messageText = Text("Message");
        texts.messageText.gameObject.AddComponent<AutoHide>();
        texts.playerTexts = new[] { Text("Player 1 Text"), Text("Player 2 Text") };
        texts.playerScores = new[] { Text("Player 1 Score"), Text("Player 2 Score") };
        texts.pointsText = Text("Points");

        var board = new GameObject("Board");
        var tilt = board.AddComponent<TiltBoard>();
        tilt.gameConstants = constants;
        tilt.playerTurn = turn;
        board.AddComponent<Field>();
        // The four boxes form a 20 by 20 top from y -2 to 0 with a hole in the centre. The slabs
        // at x ±5.35, with a half-width of 4.65, reach from 0.7 to 10 on each side. The 1.4-wide
        // strips at z ±5.35 fill x -0.7 to 0.7, except where z is between -0.7 and 0.7.
        Box(board, new Vector3(-5.35f, -1, 0), new Vector3(9.3f, 2, 20));
        Box(board, new Vector3(5.35f, -1, 0), new Vector3(9.3f, 2, 20));
        Box(board, new Vector3(0, -1, 5.35f), new Vector3(1.4f, 2, 9.3f));
        Box(board, new Vector3(0, -1, -5.35f), new Vector3(1.4f, 2, 9.3f));
        // The well sits under that 1.4 by 1.4 hole, and its trigger radius of 0.75 just exceeds
        // the hole's half-width of 0.7. Like the four parts, it is a child of the board, so it
        // follows the board's moves and turns.
        var well = Child(board, "Well", new Vector3(0, -1.2f, 0));
        var hole = well.AddComponent<SphereCollider>();
        hole.radius = 0.75f;
        hole.isTrigger = true;
        var destroyer = well.AddComponent<Destroyer>();
        destroyer.playerExplosion = destroyer.otherExplosion = explosion.transform;

        var players = new GameObject[2];
        for (var i = 0; i < 2; i++) {
            // The tag is set after the constructor runs, so FindGameObjectsWithTag("Player")
            // returns both balls.
            players[i] = new GameObject("Player " + (i + 1)) { tag = "Player" };
            players[i].AddComponent<Rigidbody>();
            players[i].AddComponent<SphereCollider>();
            players[i].AddComponent<BallController>().gameConstants = constants;
            players[i].AddComponent<Jump>();
            var timeout = players[i].AddComponent<TimoutPlayerSwap>();
            timeout.gameplay = turn;
            timeout.dieSound = Clip("die");
            timeout.dieParticleEffect = explosion.transform;
            players[i].AddComponent<PlayingFieldLimiter>().playerTurn = turn;
        }

        var giant = new GameObject("Giant");
        giant.AddComponent<Rigidbody>().mass = 50;
        giant.AddComponent<SphereCollider>().radius = 1;
        var ai = giant.AddComponent<GiantAI>();
        ai.gameMode = mode;
        ai.playerTurn = turn;
        ai.minProximity = 3;
        ai.destination = new GameObject("Giant Target").transform;
        ai.loveSound = Clip("love");
        ai.throwSound = Clip("throw");
        ai.pickupSound = Clip("pickup");

        turn.board = board.transform;
        turn.textManager = texts;
        turn.arenaManager = arenas;
        turn.giantDude = ai;
        turn.players = players;
        turn.winSound = Clip("win");
        turn.loseSound = Clip("lose");
        // Both arenas start inactive (see Arena), so Load wakes neither of them. Each holds a
        // scenery prefab: a maze for the first and orbiters for the second.
        arenas.arenas = new[] { Arena("Arena 1", Maze(explosion)), Arena("Arena 2", Orbiters()) };

        var magnet = new GameObject("Heart Magnet");
        magnet.transform.position = new Vector3(0, 0.5f, 0);
        magnet.AddComponent<Attractor>().forceMultiplier = 1;
        var house = Engine.Prefab("House");
        house.AddComponent<Rigidbody>();
        house.AddComponent<SphereCollider>();
        house.AddComponent<RandomScale>();
        var rain = new GameObject("House Rain");
        rain.AddComponent<HouseRain>().prefab = house;
        var tornado = new GameObject("Tornado");
        tornado.transform.position = new Vector3(8, 1, 0);
        tornado.AddComponent<Tornado>().power = 1;
        var circle = tornado.AddComponent<RotateAround>();
        circle.center = board.transform;
        circle.axis = Vector3.up;
        var heart = Engine.Prefab("Heart");
        heart.AddComponent<Rotate>().speed = new Vector3(0, 90, 0);
        // The target names the prefab itself, which lies inside the tree that Instantiate copies.
        // Remap therefore points each copy's target at that copy rather than at the prefab.
        heart.AddComponent<ShrinkOvertime>().target = heart;
        mode.objectsLove = new[] { magnet };
        mode.objectsGiant = new[] { rain };
        mode.objectsStorm = new[] { tornado };
        mode.heartPrefab = heart.transform;

        var timeBonus = Powerup("Time Bonus");
        timeBonus.AddComponent<AddTimePowerup>();
        var modeSwitch = Powerup("Mode Switch");
        // The explosion lies outside the powerup's tree, so every copy keeps pointing at the
        // shared explosion prefab.
        modeSwitch.AddComponent<ChangeModePowerup>().explosion = explosion;
        // Both points share the same two powerup prefabs and sparkle effect, placed at the
        // mirrored corners (4, 4) and (-4, -4).
        SpawnPoint("Powerup Spawn 1", new Vector3(4, 0.5f, 4), timeBonus, modeSwitch, sparkle);
        SpawnPoint("Powerup Spawn 2", new Vector3(-4, 0.5f, -4), timeBonus, modeSwitch, sparkle);
    }

    static GUIText Text(string name) {
        return new GameObject(name).AddComponent<GUIText>();
    }

    static AudioClip Clip(string name) {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// The position is a world position; setting the parent afterwards leaves it there, because the
    /// parent setter keeps world position.
    /// </summary>
    static GameObject Child(GameObject parent, string name, Vector3 position) {
        var child = new GameObject(name);
        child.transform.position = position;
        child.transform.parent = parent.transform;
        return child;
    }

    static void Box(GameObject board, Vector3 center, Vector3 size) {
        Child(board, "Board Part", center).AddComponent<BoxCollider>().size = size;
    }

    static Arena Arena(string name, GameObject scenery) {
        var arena = new GameObject(name).AddComponent<Arena>();
        arena.transform.position = new Vector3(0, 0.5f, 0);
        arena.PlayerStartingPositions = new[] { new Vector3(-6, 0.5f, 0) };
        arena.SceneryPrefab = scenery.transform;
        // This is set during Load, while Engine.loading holds, so no OnDisable is sent and Load
        // then skips waking the arena. Its behaviours get Awake only once it is set active.
        arena.gameObject.active = false;
        return arena;
    }

    static GameObject Maze(GameObject explosion) {
        var block = Engine.Prefab("Block");
        block.AddComponent<BoxCollider>().size = new Vector3(0.8f, 2, 0.8f);
        var explode = block.AddComponent<ExplodeOnTouch>();
        explode.explosionPrefab = explosion.transform;
        explode.impact = Clip("crumble");
        // The block is a separate prefab, not a child of the maze, so a maze copy's prefab field
        // still names the block prefab.
        var maze = Engine.Prefab("Maze").AddComponent<CreateMaze>();
        maze.size = new Vector3(3, 1, 3);
        maze.rand = new Vector3(0.5f, 0, 0.5f);
        maze.prefab = block.transform;
        return maze.gameObject;
    }

    static GameObject Orbiters() {
        var orbiter = Engine.Prefab("Orbiter");
        orbiter.AddComponent<SphereCollider>();
        orbiter.AddComponent<AudioSource>().clip = Clip("chime");
        orbiter.AddComponent<AudioOnTouch>();
        var orbit = orbiter.AddComponent<RotateAboutParent>();
        orbit.minSpeed = 30;
        orbit.maxSpeed = 90;
        orbit.minDist = 7;
        orbit.maxDist = 12;
        orbiter.AddComponent<RandomScale>();
        var orbiters = Engine.Prefab("Orbiters");
        orbiters.AddComponent<PrefabSpawner>().prefab = orbiter.transform;
        return orbiters;
    }

    static GameObject Powerup(string name) {
        var powerup = Engine.Prefab(name);
        var trigger = powerup.AddComponent<SphereCollider>();
        trigger.isTrigger = true;
        powerup.AddComponent<Rotate>().speed = new Vector3(0, 180, 0);
        return powerup;
    }

    /// <summary>
    /// Needs at least three prefabs: the first two are the possible powerups and the third is the
    /// spawn effect. Fewer than three throws IndexOutOfRangeException, and any extra ones are
    /// ignored.
    /// </summary>
    static void SpawnPoint(string name, Vector3 position, params GameObject[] spawns) {
        var point = new GameObject(name).AddComponent<PowerupSpawnPoint>();
        point.transform.position = position;
        point.possiblePowerups = new[] { spawns[0], spawns[1] };
        point.spawnEffect = spawns[2].transform;
    }
}
