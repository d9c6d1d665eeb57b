using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A level built the way a scene file holds it: the camera that runs the round, the sounds, the
/// canvas, a floor, both spawns with their buttons, both goal pads and both player prefabs. The
/// scene has run its first frame, as it has when a player can click.
/// </summary>
class Level
{
    public const int GroundLayer = 8;

    public Finish finish;
    public CountDown countDown;
    public SFXPlaying sfx;

    public Level()
    {
        World.Clear();
        GameObject sound = Put("SoundController", 0, 0);
        sfx = sound.AddComponent<SFXPlaying>();
        foreach (FieldInfo source in typeof(SFXPlaying).GetFields())
            source.SetValue(sfx, sound.AddComponent<AudioSource>());
        GameObject camera = Put("Main Camera", 0, 0);
        countDown = camera.AddComponent<CountDown>();
        countDown.textBox = Put("Canvas", 0, 0, 1, 1, "Canvas").AddComponent<Text>();
        countDown.soundController = sound;
        finish = camera.AddComponent<Finish>();
        finish.soundController = sound;
        Solid("Ground", 0, -0.5f, 40, 1, "Ground").layer = GroundLayer;
        Put("SpawnPointBlue", -10, 1).AddComponent<SpawnPointScript>();
        Put("SpawnPointRed", 10, 1).AddComponent<SpawnPointScript>();
        Put("BlueButton", -10, 5).AddComponent<ButtonScript>();
        Put("RedButton", 10, 5).AddComponent<ButtonScript>();
        finish.blueFinish = Solid("BlueFinish", -4, -0.1f, 2, 0.2f, "BlueFinish");
        finish.blueFinish.AddComponent<BlueFinishMessage>();
        finish.blueFinish.AddComponent<TriggerBlueScript>().soundController = sound;
        finish.redFinish = Solid("RedFinish", 4, -0.1f, 2, 0.2f, "RedFinish");
        finish.redFinish.AddComponent<RedFinishMessage>();
        finish.redFinish.AddComponent<TriggerRedScript>().soundController = sound;
        finish.bluePlayerPrefab = Player("BluePlayer");
        finish.bluePlayerPrefab.AddComponent<BlueDone>();
        finish.redPlayerPrefab = Player("RedPlayer");
        finish.redPlayerPrefab.AddComponent<RedDone>();
        finish.congratsPrefab = new GameObject("Congrats") { prefab = true };
        Run(1);
    }

    public static GameObject Put(string name, float x, float y, float width = 1, float height = 1, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        o.transform.localScale = new Vector3(width, height, 1);
        return o;
    }

    public static GameObject Solid(string name, float x, float y, float width, float height, string tag = "Untagged")
    {
        GameObject o = Put(name, x, y, width, height, tag);
        o.AddComponent<BoxCollider2D>();
        return o;
    }

    /// <summary>
    /// A player prefab: a 1 x 1 body with a ground check at its feet.
    /// </summary>
    static GameObject Player(string tag)
    {
        GameObject player = Solid(tag, 0, 0, 1, 1, tag);
        player.prefab = true;
        player.AddComponent<Rigidbody2D>();
        GroundCheck(player, player.AddComponent<Movement>());
        return player;
    }

    /// <summary>
    /// Gives a Movement or Movement2 its ground check: a child at the player's feet, looking for
    /// the ground layer.
    /// </summary>
    public static void GroundCheck(GameObject player, MonoBehaviour movement)
    {
        GameObject check = Put("GroundCheck", 0, 0);
        check.transform.SetParent(player.transform, false);
        check.transform.localPosition = new Vector3(0, -0.5f, 0);
        World.SetField(movement, "m_GroundCheck", check.transform);
        World.SetField(movement, "m_WhatIsGround", (LayerMask)(1 << GroundLayer));
    }

    /// <summary>
    /// A pressure button flush with the floor.
    /// </summary>
    public TriggerScript Button(string name, float x)
    {
        GameObject button = Solid(name, x, -0.1f, 1.5f, 0.2f);
        button.AddComponent<SpriteRenderer>();
        TriggerScript trigger = button.AddComponent<TriggerScript>();
        trigger.soundController = sfx.gameObject;
        return trigger;
    }

    /// <summary>
    /// A moving 1 x 1 body standing on the floor.
    /// </summary>
    public static GameObject Body(string tag, float x)
    {
        GameObject body = Solid(tag, x, 0.5f, 1, 1, tag);
        body.AddComponent<Rigidbody2D>();
        return body;
    }

    /// <summary>
    /// What a spawn button is wired to in the game.
    /// </summary>
    public GameObject Click(bool blue)
    {
        if (blue)
            finish.spawnBlue();
        else
            finish.spawnRed();
        countDown.buttonPressed();
        GameObject.Find("BlueButton").GetComponent<ButtonScript>().turnInvisible();
        GameObject.Find("RedButton").GetComponent<ButtonScript>().turnInvisible();
        sfx.PlayStartRecording();
        return GameObject.FindGameObjectWithTag(blue ? "BluePlayer" : "RedPlayer");
    }

    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
            World.Step();
    }
}
