/*
 * Builds the title level: a burst prefab, a colour-animated instructions text, a Play text with
 * LoadLevelOnClick, and a ball starting at y 5 whose RespawnPlayer points at the ball itself and
 * at the burst.
 */
using UnityEngine;

/// <summary>
/// Scene 0: the instructions, the Play text and the falling title ball.
/// </summary>
public static class TitleScene {
    public static void Build() {
        var burst = Engine.Prefab("Burst");
        // With emit off, the OnEnable burst is skipped, so copies emit only when Emit is called.
        burst.AddComponent<ParticleEmitter>().emit = false;
        burst.AddComponent<AutoHide>();

        var instructions = new GameObject("Instructions");
        instructions.AddComponent<GUIText>();
        instructions.AddComponent<InstructionsText>();
        instructions.AddComponent<TextColorAnimator>().colors = new[] { Color.red, Color.yellow, Color.white };

        var play = new GameObject("Play");
        play.AddComponent<GUIText>().text = "Click to play";
        play.AddComponent<LoadLevelOnClick>();

        var ball = new GameObject("Title Ball");
        ball.transform.position = new Vector3(0, 5, 0);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<SphereCollider>();
        var respawn = ball.AddComponent<RespawnPlayer>();
        respawn.playerObject = ball;
        respawn.explosionPrefab = burst.transform;
    }
}
