// The start: does the engine's and the scene's part for one level round and the menu. It builds
// the objects a scene file would hold, clicks the scene's buttons and presses keys; src/'s own
// classes do all the rest. It prints a timeline read from the objects as it happens.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The ground's layer number and the ground-check mask built from it must agree. The mask is bit 1
// << 8 = 256, and Physics2D.OverlapCircleAll keeps a box only when that bit of its layer is set,
// so changing one without the other leaves Movement finding no ground.
const int groundLayer = 8;

// The constructor registers the object in World, so it is in the scene at once. The scale doubles
// as the collider's size, because a box spans position ± |localScale| / 2.
GameObject Put(string name, float x, float y, float width = 1, float height = 1, string tag = "Untagged", bool solid = false)
{
    var o = new GameObject(name) { tag = tag };
    o.transform.position = new Vector3(x, y, 0);
    o.transform.localScale = new Vector3(width, height, 1);
    if (solid)
        o.AddComponent<BoxCollider2D>();
    return o;
}

GameObject Player(string tag)
{
    // The prefab flag keeps this player out of Find, physics and the frame loop until Finish
    // copies it in with Instantiate.
    GameObject player = Put(tag, 0, 0, 1, 1, tag, true);
    player.prefab = true;
    player.AddComponent<Rigidbody2D>();
    Movement movement = player.AddComponent<Movement>();
    // The check sits at local y -0.5, the bottom edge of the unit-high player box. As a child, its
    // position follows the player.
    GameObject check = Put("GroundCheck", 0, 0);
    check.transform.SetParent(player.transform, false);
    check.transform.localPosition = new Vector3(0, -0.5f, 0);
    // The field is private, so it is set by reflection. Instantiate later repoints this reference
    // at the copy's own GroundCheck, because the check lies inside the copied prefab.
    World.SetField(movement, "m_GroundCheck", check.transform);
    World.SetField(movement, "m_WhatIsGround", (LayerMask)(1 << groundLayer));
    return player;
}

// The level: the door stands between the red player and its pad, and only a player standing on
// the trigger button holds it open.
World.Clear();
GameObject sound = Put("SoundController", 0, 0);
SFXPlaying sfx = sound.AddComponent<SFXPlaying>();
// Each public field of SFXPlaying gets its own AudioSource, so Play can tell the sounds apart by
// their separate play counts.
FieldInfo[] sources = typeof(SFXPlaying).GetFields();
foreach (FieldInfo source in sources)
    source.SetValue(sfx, sound.AddComponent<AudioSource>());
GameObject canvas = Put("Canvas", 0, 0, tag: "Canvas");
GameObject camera = Put("Main Camera", 0, 0);
CountDown countDown = camera.AddComponent<CountDown>();
countDown.textBox = canvas.AddComponent<Text>();
countDown.soundController = sound;
Finish finish = camera.AddComponent<Finish>();
finish.soundController = sound;
// The ground is 30 wide and centred at y -0.5, so its top is at y 0, where the players, pads and
// trigger rest.
GameObject ground = Put("Ground", 0, -0.5f, 30, 1, "Ground", true);
ground.layer = groundLayer;
Put("SpawnPointBlue", -12, 1).AddComponent<SpawnPointScript>();
Put("SpawnPointRed", 0, 1).AddComponent<SpawnPointScript>();
Put("BlueButton", -12, 6).AddComponent<ButtonScript>();
Put("RedButton", 0, 6).AddComponent<ButtonScript>();
GameObject point = Put("BluePoint", -9, 2.25f, 0.5f, 0.5f, solid: true);
point.AddComponent<BasicPoint>();
point.AddComponent<BluePoint>().a = sound;
GameObject trigger = Put("TriggerButton", -6, -0.1f, 1.5f, 0.2f, solid: true);
trigger.AddComponent<SpriteRenderer>();
trigger.AddComponent<TriggerScript>().soundController = sound;
Put("ButtonVisible", -6, 0.05f, 1.5f, 0.1f).AddComponent<ButtonVisibleScript>().button = trigger;
finish.blueFinish = Put("BlueFinish", -3, -0.1f, 2, 0.2f, "BlueFinish", true);
finish.blueFinish.AddComponent<BlueFinishMessage>();
finish.blueFinish.AddComponent<TriggerBlueScript>().soundController = sound;
// The door is 3.02 high and centred at y 1.51, so it spans y 0 to 3.02. The timeline prints its y
// scale.
GameObject door = Put("DoorObject", 3, 1.51f, 0.5f, 3.02f, solid: true);
DoorUpAndDown doorScript = door.AddComponent<DoorUpAndDown>();
doorScript.doorButton = trigger;
doorScript.directionUp = true;
doorScript.ground = ground;
World.SetField(doorScript, "doorSpeed", 0.1f);
finish.redFinish = Put("RedFinish", 6, -0.1f, 2, 0.2f, "RedFinish", true);
finish.redFinish.AddComponent<RedFinishMessage>();
finish.redFinish.AddComponent<TriggerRedScript>().soundController = sound;
finish.bluePlayerPrefab = Player("BluePlayer");
finish.bluePlayerPrefab.AddComponent<BlueDone>();
finish.redPlayerPrefab = Player("RedPlayer");
finish.redPlayerPrefab.AddComponent<RedDone>();
finish.congratsPrefab = new GameObject("Congrats") { prefab = true };

// The frame loop: hold the Horizontal axis and step until the condition holds (at most a
// thousand frames), then print who is where and the sounds played meanwhile.
int frame = 0;
// Holds each sound's play count as of the last print, so a line lists only the sounds played since
// then.
int[] heard = new int[sources.Length];
string Where(string tag)
{
    GameObject player = GameObject.FindGameObjectWithTag(tag);
    return player == null ? "-" : $"({player.transform.position.x:0.0}, {player.transform.position.y:0.0})";
}
void Play(string what, float axis, Func<bool> until)
{
    Input.SetAxis("Horizontal", axis);
    // The condition is tested before each frame, so a condition that is already true runs no
    // frames. Click relies on this with () => true to print without stepping.
    for (int i = 0; i < 1000 && !until(); i++, frame++)
        World.Step();
    string sounds = "";
    for (int i = 0; i < sources.Length; i++)
    {
        int plays = ((AudioSource)sources[i].GetValue(sfx)).plays;
        if (plays > heard[i])
            sounds += " " + sources[i].Name;
        heard[i] = plays;
    }
    Console.WriteLine($"{frame,4}  {what,-34} blue {Where("BluePlayer"),-12} red {Where("RedPlayer"),-12} door {door.transform.localScale.y:0.00}  countdown {countDown.textBox.text,-3} points {BasicPoint.points}  sounds:{sounds}");
}
// Replays, in order, the work the menu button's click does in the scene, then prints the result
// with no frame run.
void Click(string button, Action spawn)
{
    spawn();
    countDown.buttonPressed();
    GameObject.Find("BlueButton").GetComponent<ButtonScript>().turnInvisible();
    GameObject.Find("RedButton").GetComponent<ButtonScript>().turnInvisible();
    sfx.PlayStartRecording();
    Play("click " + button, 0, () => true);
}
int until = 0;
// Wait is evaluated when Play's arguments are built, so the target counts from the current frame:
// at frame 10, Wait(25) stops at frame 35. There is one shared target, so only one Wait can be
// live at a time.
Func<bool> Wait(int frames)
{
    until = frame + frames;
    return () => frame >= until;
}
// The player is looked up each time, so this finds the spawned copy. It is usable only after that
// player's Click.
Transform blue() => GameObject.FindGameObjectWithTag("BluePlayer").transform;
Transform red() => GameObject.FindGameObjectWithTag("RedPlayer").transform;

Play("the scene starts", 0, Wait(1));
Click("BlueButton", finish.spawnBlue);
Play("blue lands", 0, Wait(25));
Play("blue runs under the point", 1, () => blue().position.x > -9.5f);
Play("blue stops", 0, Wait(15));
// The press is cleared at the end of the next World.Step, so Movement sees Jump during the first
// frame of the following Play only.
Input.Press("Jump");
Play("blue jumps for the point", 0, Wait(100));
Play("blue walks onto the trigger button", 1, () => blue().position.x > -6.6f);
Play("blue holds the button", 0, Wait(125));
Play("blue walks onto its pad", 1, () => blue().position.x > -3.5f);
Play("blue's time runs out", 0, () => GameObject.Find("RedButton").transform.localScale.x == 1);
Click("RedButton", finish.spawnRed);
// Red starts with the axis at 0 and waits here until the door's y scale drops below 1.
Play("red waits for the door", 0, () => door.transform.localScale.y < 1);
Play("red walks through to its pad", 1, () => red().position.x > 5.5f);
Play("the round is won", 1, () => GameObject.Find("Congrats") != null);
GameObject congrats = GameObject.Find("Congrats");
Console.WriteLine(congrats == null ? "round not won" : $"round won: congrats under the {congrats.transform.parent.gameObject.name}, countdown stopped: {countDown.done}");

// The menu: a level-select camera with three level icons, the volume panel, the leaderboard
// button and the score.
World.Clear();
LevelSelect select = Put("Main Camera", 0, 0).AddComponent<LevelSelect>();
var icons = new LevelIcon[3];
for (int level = 1; level <= 3; level++)
{
    GameObject icon = Put("Level" + level, level, 0);
    icon.AddComponent<Image>();
    icon.AddComponent<Button>();
    icons[level - 1] = icon.AddComponent<LevelIcon>();
    icons[level - 1].level = level;
}
GameObject panel = Put("VolumePanel", 0, 0);
volume volumePanel = panel.AddComponent<volume>();
volumePanel.mainSlider = Put("VolumeSlider", 0, 0).AddComponent<Slider>();
GameObject score = Put("Score", 0, 0);
score.AddComponent<BasicPoint>();
ScoreKeeper keeper = score.AddComponent<ScoreKeeper>();
keeper.basicPoint = score;
keeper.text = score.AddComponent<Text>();
GoToNewScene leaderboard = Put("LeaderboardButton", 0, 0).AddComponent<GoToNewScene>();

// Scene loads only record the request, so the level-select objects stay in place to be read.
select.changeScene(1);
Console.WriteLine($"click level 1: scene {SceneManager.loaded} asked for");
// One frame runs Awake and Start for every new menu behaviour, and the reads below depend on that
// setup.
World.Step();
foreach (LevelIcon icon in icons)
    Console.WriteLine($"level {icon.level} icon: interactable {icon.GetComponent<Button>().interactable}, {(icon.GetComponent<Image>().color.r < 1 ? "grey" : "white")}");
Console.WriteLine($"volume panel scale {panel.transform.localScale.x}");
volumePanel.turnVisibleOrInvisible();
// The slider value has to be set before changeVolume, which is the call that applies it.
volumePanel.mainSlider.value = 0.4f;
volumePanel.changeVolume();
Console.WriteLine($"volume button: panel scale {panel.transform.localScale.x}; slider applied: volume {AudioListener.volume}");
volumePanel.turnVisibleOrInvisible();
Console.WriteLine($"volume button: panel scale {panel.transform.localScale.x}");
leaderboard.changeScene();
Console.WriteLine($"leaderboard button: scene {SceneManager.loaded} asked for");
Console.WriteLine($"score {keeper.text.text}");
