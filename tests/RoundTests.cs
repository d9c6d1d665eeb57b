using UnityEngine;
using Xunit;

public class RoundTests
{
    [Fact]
    public void SpawnBluePutsThePlayerAtItsSpawnWhereItRunsAndJumpsOnlyFromTheGround()
    {
        var level = new Level();
        GameObject blue = level.Click(true);

        Assert.Equal(new Vector3(-10, 1, 0), blue.transform.position);
        Assert.Equal(Vector3.zero, GameObject.Find("SpawnPointBlue").transform.localScale);
        Assert.Equal(Vector3.zero, GameObject.Find("SpawnPointRed").transform.localScale);
        Assert.Equal(level.countDown.timeStart, blue.GetComponent<Movement>().timeStart);

        Input.Press("Jump");
        Level.Run(1);
        Assert.True(blue.GetComponent<Rigidbody2D>().velocity.y < 0);

        Level.Run(30);
        Input.SetAxis("Horizontal", 1);
        Level.Run(20);
        Assert.True(blue.transform.position.x > -8);
        Assert.Equal(0.5f, blue.transform.position.y, 3);

        Input.Press("Jump");
        Level.Run(10);
        Assert.True(blue.transform.position.y > 1.5f);
    }
}

public class Movement2Tests
{
    [Fact]
    public void Movement2RecordsAfterButtonPressedReplaysAndLoopsFromTheCapturedPosition()
    {
        World.Clear();
        Level.Solid("Ground", 0, -0.5f, 40, 1).layer = Level.GroundLayer;
        GameObject player = Level.Body("Player", 0);
        Movement2 movement = player.AddComponent<Movement2>();
        Level.GroundCheck(player, movement);
        Level.Run(1);
        movement.buttonPressed();
        Input.SetAxis("Horizontal", -1);
        Level.Run(10);
        Assert.Equal(-1, player.transform.localScale.x);
        Assert.True(player.transform.position.x < -0.5f);

        movement.time = 0;
        Input.SetAxis("Horizontal", 0);
        Level.Run(1);
        Assert.InRange(player.transform.position.x, -0.2f, 0);
        Level.Run(9);
        Assert.True(player.transform.position.x < -0.5f);
        Level.Run(1);
        Assert.InRange(player.transform.position.x, -0.2f, 0);
    }
}
