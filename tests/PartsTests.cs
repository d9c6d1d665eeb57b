using UnityEngine;
using Xunit;

public class DoorTests
{
    [Fact]
    public void DoorSidewaysKeepsItsWidthAtRestWidensWhileHeldAndClosesBackToIt()
    {
        var level = new Level();
        TriggerScript button = level.Button("TriggerButton", 0);
        GameObject door = Level.Put("DoorObject", 5, 1.5f, 1, 3);
        DoorSideways sideways = door.AddComponent<DoorSideways>();
        sideways.doorButton = button.gameObject;
        World.SetField(sideways, "doorSpeed", 0.1f);
        Level.Run(5);
        Assert.Equal(1, door.transform.localScale.x);

        GameObject box = Level.Body("BlueBox", 0);
        Level.Run(20);
        Assert.True(door.transform.localScale.x > 2);

        box.transform.position = new Vector3(-10, 0.5f, 0);
        Level.Run(40);
        Assert.InRange(door.transform.localScale.x, 0.899f, 1.001f);
    }
}
