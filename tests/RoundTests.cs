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
