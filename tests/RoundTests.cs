/*
 * Plays whole rounds on a fresh Level through Level.Click, which does what a spawn button does,
 * with Input.Press and Input.SetAxis in place of the keys. A click spawns a player at its spawn
 * and starts the count; setting Movement.timeStart to 0 makes that player time out on the next
 * frame, which sends it back, rewinds the level and shows the other spawn button; a second click
 * replays the first run in a loop. The other tests cover the count's reset and reload rules, the
 * goal pads, the blue point and score, and Movement2's own record and replay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RoundTests
{
    [Fact]
    public void SpawnBluePutsThePlayerAtItsSpawnWhereItRunsAndJumpsOnlyFromTheGround()
    {
        var level = new Level();
        GameObject blue = level.Click(true);

        // The blue player appears at the blue spawn, at (-10, 1).
        Assert.Equal(new Vector3(-10, 1, 0), blue.transform.position);
        Assert.Equal(Vector3.zero, GameObject.Find("SpawnPointBlue").transform.localScale);
        Assert.Equal(Vector3.zero, GameObject.Find("SpawnPointRed").transform.localScale);
        // The player takes its start time from the count.
        Assert.Equal(level.countDown.timeStart, blue.GetComponent<Movement>().timeStart);

        // At spawn the player is still in the air, with its feet at 0.5 above the floor top at 0,
        // so Jump must not lift it.
        Input.Press("Jump");
        Level.Run(1);
        Assert.True(blue.GetComponent<Rigidbody2D>().velocity.y < 0);

        // Thirty frames let the player land before it runs.
        Level.Run(30);
        Input.SetAxis("Horizontal", 1);
        Level.Run(20);
        Assert.True(blue.transform.position.x > -8);
        // Resting on the floor, the 1 tall body has its centre at 0.5.
        Assert.Equal(0.5f, blue.transform.position.y, 3);

        // From the ground Jump must raise it above 1.5 within 10 frames.
        Input.Press("Jump");
        Level.Run(10);
        Assert.True(blue.transform.position.y > 1.5f);
    }

    [Fact]
    public void TimeOutSendsThePlayerBackRewindsTheLevelAndShowsTheOtherButton()
    {
        var level = new Level();
        // A blue box held at y = 3 and a button at x = -6 on the running path; the box is expected
        // to have fallen to the floor by the time of the first check.
        GameObject box = Level.Body("BlueBox", 6);
        box.transform.position = new Vector3(6, 3, 0);
        box.AddComponent<BlueBoxScript>();
        TriggerScript button = level.Button("TriggerButton", -6);
        GameObject blue = level.Click(true);
        Input.SetAxis("Horizontal", 1);
        Level.Run(40);
        Assert.True(button.colliding);
        Assert.Equal(0.5f, box.transform.position.y, 3);

        // Forces the time-out on the next frame.
        blue.GetComponent<Movement>().timeStart = 0;
        Level.Run(1);
        // The player goes back to its spawn, hidden and no longer recording; the box returns to y
        // = 3 and the button is released.
        Assert.Equal(new Vector3(-10, 1, 0), blue.transform.position);
        Assert.Equal(Vector3.zero, blue.transform.localScale);
        Assert.False(blue.GetComponent<Movement>().isRecording);
        Assert.Equal(3, box.transform.position.y);
        Assert.False(button.colliding);
        // The red spawn and red button show again for the second player, and the blue button stays
        // hidden.
        Assert.Equal(1, GameObject.Find("SpawnPointRed").transform.localScale.x);
        Assert.Equal(1, level.sfx.FinishRecording.plays);
        Assert.Equal(1, GameObject.Find("RedButton").transform.localScale.x);
        Assert.Equal(0, GameObject.Find("BlueButton").transform.localScale.x);
    }

    [Fact]
    public void WhenRedRecordsFirstItsTimeOutShowsTheBlueButton()
    {
        var level = new Level();
        GameObject red = level.Click(false);
        // The mirror case: a red time-out shows the blue button and hides the red one.
        red.GetComponent<Movement>().timeStart = 0;
        Level.Run(1);
        Assert.Equal(1, GameObject.Find("BlueButton").transform.localScale.x);
        Assert.Equal(0, GameObject.Find("RedButton").transform.localScale.x);
    }

    [Fact]
    public void TheSecondSpawnReplaysTheFirstPlayersRunFromItsSpawnInALoop()
    {
        var level = new Level();
        GameObject blue = level.Click(true);
        Input.SetAxis("Horizontal", 1);
        // Twenty-five frames running right, then twenty-five still; recorded is where that run
        // ended.
        Level.Run(25);
        Input.SetAxis("Horizontal", 0);
        Level.Run(25);
        float recorded = blue.transform.position.x;
        blue.GetComponent<Movement>().timeStart = 0;
        Level.Run(1);

        // The live input points left, so a replay that followed the keys would go the wrong way.
        Input.SetAxis("Horizontal", -1);
        level.Click(false);
        Assert.True(blue.GetComponent<Movement>().isRewinding);
        // The second click makes the blue player rewind and visible again.
        Assert.Equal(1, blue.transform.localScale.x);
        Level.Run(50);
        // After the 50 recorded frames the replay ends within 0.3 of the recorded spot.
        Assert.InRange(blue.transform.position.x, recorded - 0.3f, recorded + 0.3f);
        Level.Run(5);
        // A few frames later it has looped back near its spawn at x = -10.
        Assert.True(blue.transform.position.x < -9.5f);
    }
}

public class CountDownTests
{
    [Fact]
    public void CountDownFallsAfterAPressAndTheSecondCountedResetReloadsTheScene()
    {
        var level = new Level();
        Level.Run(30);
        // Without a press 30 frames leave the count at "10"; after a press the same 30 frames show
        // "9".
        Assert.Equal("10", level.countDown.textBox.text);
        level.countDown.buttonPressed();
        Level.Run(30);
        Assert.Equal("9", level.countDown.textBox.text);

        SceneManager.loaded = null;
        // The first reset follows a press and plays the finish sound; the second has no press
        // before it, so it adds nothing, and neither reloads.
        level.countDown.resetTime();
        level.countDown.resetTime();
        Assert.Equal("10", level.countDown.textBox.text);
        Assert.Equal(1, level.sfx.FinishRecording.plays);
        Assert.Null(SceneManager.loaded);
        // A second press then reset plays the fail sound and reloads the active scene by its build
        // index.
        level.countDown.buttonPressed();
        level.countDown.resetTime();
        Assert.Equal(1, level.sfx.FailSound.plays);
        Assert.Equal(SceneManager.GetActiveScene().buildIndex.ToString(), SceneManager.loaded);
    }

    [Fact]
    public void AfterAWinResetsNoLongerReloadTheScene()
    {
        var level = new Level();
        // After isDone and one frame, a press and reset neither fails nor reloads.
        level.countDown.isDone();
        Level.Run(1);
        SceneManager.loaded = null;
        level.countDown.resetTime();
        level.countDown.buttonPressed();
        level.countDown.resetTime();
        Assert.Equal(0, level.sfx.FailSound.plays);
        Assert.Null(SceneManager.loaded);
    }
}

public class GoalTests
{
    [Fact]
    public void BothPlayersOnTheirPadsAreCentredLockedAndWinTheRoundOnce()
    {
        var level = new Level();
        // The blue pad spans x -5 to -3; the player starts on it and holds right, yet is expected
        // to end near the pad's centre at -4 and done.
        GameObject blue = Object.Instantiate(level.finish.bluePlayerPrefab, new Vector3(-3.6f, 0.5f, 0), new Quaternion());
        Input.SetAxis("Horizontal", 1);
        Level.Run(20);
        Assert.True(blue.GetComponent<Movement>().done);
        Assert.InRange(blue.transform.position.x, -4.1f, -3.9f);
        Assert.True(level.finish.blueFinish.GetComponent<BlueFinishMessage>().finish);
        // With only one player home, no congratulations appear yet.
        Assert.Null(GameObject.Find("Congrats"));

        Object.Instantiate(level.finish.redPlayerPrefab, new Vector3(4, 0.5f, 0), new Quaternion());
        Level.Run(5);
        Assert.True(level.finish.redFinish.GetComponent<RedFinishMessage>().finish);
        // The congratulations copy is placed under the Canvas, and the win sound plays once over
        // five frames.
        Assert.Equal("Canvas", GameObject.Find("Congrats").transform.parent.gameObject.name);
        Assert.Equal(1, level.sfx.WinSound.plays);
        Assert.True(level.countDown.done);
    }

    [Fact]
    public void APadIgnoresTheOtherColourAndOnlyItsPlayerLeavingClearsItsFlag()
    {
        var level = new Level();
        // The blue player on the red pad does not press it.
        GameObject other = Level.Body("BluePlayer", 4);
        Level.Run(3);
        Assert.False(level.finish.redFinish.GetComponent<RedFinishMessage>().finish);
        Assert.False(level.finish.redFinish.GetComponent<TriggerRedScript>().colliding);

        other.transform.position = new Vector3(-10, 0.5f, 0);
        GameObject red = Level.Body("RedPlayer", 4);
        Level.Run(3);
        Assert.True(level.finish.redFinish.GetComponent<TriggerRedScript>().colliding);
        // The red player is on the pad and the blue one steps back on beside it.
        other.transform.position = new Vector3(4, 0.5f, 0);
        Level.Run(3);
        Assert.True(level.finish.redFinish.GetComponent<RedFinishMessage>().finish);
        // The blue player leaving does not clear the red pad's flag.
        other.transform.position = new Vector3(10, 0.5f, 0);
        Level.Run(1);
        Assert.True(level.finish.redFinish.GetComponent<RedFinishMessage>().finish);
        Assert.True(level.finish.redFinish.GetComponent<TriggerRedScript>().colliding);

        // Only the red player leaving clears it.
        red.transform.position = new Vector3(-10, 0.5f, 0);
        Level.Run(1);
        Assert.False(level.finish.redFinish.GetComponent<RedFinishMessage>().finish);
    }
}

public class PointTests
{
    [Fact]
    public void OnlyTheBluePlayerCollectsABluePointAndTheScoreShowsIt()
    {
        var level = new Level();
        // The point spans x 1.75 to 2.25; the red player at 2.75 and later the blue at 1.25 each
        // touch one side.
        GameObject point = Level.Solid("BluePoint", 2, 0.25f, 0.5f, 0.5f);
        point.AddComponent<BasicPoint>();
        point.AddComponent<BluePoint>().a = level.sfx.gameObject;
        // The count is static and shared across tests, so only its rise is checked.
        int before = BasicPoint.points;
        Level.Body("RedPlayer", 2.75f);
        Level.Run(2);
        Assert.NotNull(GameObject.Find("BluePoint"));

        Level.Body("BluePlayer", 1.25f);
        Level.Run(2);
        Assert.Null(GameObject.Find("BluePoint"));
        Assert.Equal(before + 1, BasicPoint.points);
        Assert.Equal(1, level.sfx.PointSound.plays);

        // The score is expected to read "= " followed by the shared count.
        ScoreKeeper score = Level.Put("Score", 0, 0).AddComponent<ScoreKeeper>();
        score.basicPoint = point;
        score.text = score.gameObject.AddComponent<UnityEngine.UI.Text>();
        Level.Run(1);
        Assert.Equal("= " + (before + 1), score.text.text);
    }
}

public class Movement2Tests
{
    [Fact]
    public void Movement2RecordsAfterButtonPressedReplaysAndLoopsFromTheCapturedPosition()
    {
        // A bare world holding only the floor on the ground layer, without the rest of a Level.
        World.Clear();
        Level.Solid("Ground", 0, -0.5f, 40, 1).layer = Level.GroundLayer;
        GameObject player = Level.Body("Player", 0);
        Movement2 movement = player.AddComponent<Movement2>();
        Level.GroundCheck(player, movement);
        Level.Run(1);
        // Recording starts only after buttonPressed.
        movement.buttonPressed();
        Input.SetAxis("Horizontal", -1);
        Level.Run(10);
        // Moving left turns the player's x scale to -1.
        Assert.Equal(-1, player.transform.localScale.x);
        Assert.True(player.transform.position.x < -0.5f);

        // Setting time to 0 ends the recording on the next frame.
        movement.time = 0;
        Input.SetAxis("Horizontal", 0);
        Level.Run(1);
        // The replay starts back near x = 0, where buttonPressed caught the player.
        Assert.InRange(player.transform.position.x, -0.2f, 0);
        // Nine frames replay the run past -0.5, and the next frame loops back to the start.
        Level.Run(9);
        Assert.True(player.transform.position.x < -0.5f);
        Level.Run(1);
        Assert.InRange(player.transform.position.x, -0.2f, 0);
    }
}
