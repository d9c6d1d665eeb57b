/*
 * Tests the level parts: pressure buttons and their sinking visual, coloured goal pads, four kinds
 * of door, a rising platform and a coloured box. Each test builds a fresh Level, places bodies
 * with Level.Body, which sets a 1 x 1 body on the floor with its centre at y 0.5, and presses or
 * releases a button by moving a body onto it or far off to x = 10 or -10 before stepping the
 * physics with Level.Run. Level.Button lays a 1.5 wide pad on the floor at the given x. The door
 * tests share the Door helper, which builds each door with its own button at x = 0.
 */
using UnityEngine;
using Xunit;

public class ButtonTests
{
    [Fact]
    public void TriggerTurnsGreenWhileAPlayerOrBoxPressesItAndItsVisualSinksAndRises()
    {
        var level = new Level();
        TriggerScript button = level.Button("TriggerButton", 0);
        // The visual is 0.1 tall at y 0.05; pressed, it is expected near -0.05, one height lower,
        // and released it returns to about 0.05.
        GameObject visible = Level.Put("ButtonVisible", 0, 0.05f, 1.5f, 0.1f);
        visible.AddComponent<ButtonVisibleScript>().button = button.gameObject;
        // An untagged body on the button must not press it.
        GameObject other = Level.Body("Untagged", 0);
        Level.Run(3);
        Assert.False(button.colliding);
        Assert.Equal(Color.gray, button.GetComponent<SpriteRenderer>().color);

        other.transform.position = new Vector3(10, 0.5f, 0);
        // A box tagged RedBox on the button does press it.
        GameObject box = Level.Body("RedBox", 0);
        Level.Run(20);
        Assert.True(button.colliding);
        Assert.Equal(Color.green, button.GetComponent<SpriteRenderer>().color);
        // Twenty pressed frames give a single step sound, not one a frame.
        Assert.Equal(1, level.sfx.StepOnButton.plays);
        Assert.InRange(visible.transform.position.y, -0.06f, -0.04f);

        // The player arrives before the box leaves, so the button stays pressed while any presser
        // remains.
        GameObject player = Level.Body("BluePlayer", 0);
        Level.Run(5);
        box.transform.position = new Vector3(-10, 0.5f, 0);
        Level.Run(5);
        Assert.True(button.colliding);
        // Taking the last presser away releases the button within one frame.
        player.transform.position = new Vector3(10, 0.5f, 0);
        Level.Run(1);
        Assert.False(button.colliding);
        Assert.Equal(Color.gray, button.GetComponent<SpriteRenderer>().color);
        Level.Run(20);
        Assert.InRange(visible.transform.position.y, 0.04f, 0.06f);

        // Pressed again for five frames, Rewind still puts the visual straight back at its
        // starting 0.05.
        box.transform.position = new Vector3(0, 0.5f, 0);
        Level.Run(5);
        visible.GetComponent<ButtonVisibleScript>().Rewind();
        Assert.Equal(0.05f, visible.transform.position.y);
    }

    [Fact]
    public void ABlueTriggerCountsOnlyTheBluePlayer()
    {
        var level = new Level();
        TriggerBlueScript pad = level.finish.blueFinish.GetComponent<TriggerBlueScript>();
        GameObject visible = Level.Put("BlueFinishVisible", -4, 0.05f, 2, 0.1f);
        visible.AddComponent<ButtonVisibleScript>().button = pad.gameObject;
        // The red player standing on the blue pad does not press it, and its visual does not move.
        Level.Body("RedPlayer", -4);
        Level.Run(5);
        Assert.False(pad.colliding);
        Assert.Equal(0.05f, visible.transform.position.y);

        Level.Body("BluePlayer", -4);
        Level.Run(5);
        Assert.True(pad.colliding);
        Assert.True(visible.transform.position.y < 0.05f);
    }
}

public class DoorTests
{
    /// <summary>
    /// A door at x = 5 that the trigger button at x = 0 opens, 0.1 a physics step.
    /// </summary>
    static T Door<T>(Level level, float y, float width, float height) where T : MonoBehaviour, new()
    {
        // Centred at x = 5 with the given y, width and height.
        T door = Level.Solid("DoorObject", 5, y, width, height).AddComponent<T>();
        // Fields are set by name through World.SetField; each call also lays a new trigger button
        // at x = 0.
        World.SetField(door, "doorButton", level.Button("TriggerButton", 0).gameObject);
        World.SetField(door, "doorSpeed", 0.1f);
        return door;
    }

    [Fact]
    public void AnUpDoorOpensWhileHeldAndDoesNotRegrowOntoATouchingPlayer()
    {
        var level = new Level();
        // Centre y 1.5 and height 3, so the door spans 0 to 3.
        DoorUpAndDown door = Door<DoorUpAndDown>(level, 1.5f, 0.5f, 3);
        door.directionUp = true;
        GameObject box = Level.Body("BlueBox", 0);
        Level.Run(10);
        // After 10 frames pressed the scale is expected at 2.1, 0.9 under 3, while the top edge,
        // centre plus half the scale, stays at 3, so this door opens from below.
        Assert.Equal(2.1f, door.transform.localScale.y, 3);
        Assert.Equal(3, door.transform.position.y + door.transform.localScale.y / 2, 3);

        // Two players stand under the door before the box leaves, so the door regrows onto them.
        GameObject player = Level.Body("BluePlayer", 5);
        GameObject red = Level.Body("RedPlayer", 5);
        box.transform.position = new Vector3(-10, 0.5f, 0);
        Level.Run(10);
        // With the blue player gone the red one still touches, so the door must stay short of 3.
        player.transform.position = new Vector3(10, 0.5f, 0);
        Level.Run(10);
        Assert.True(door.colliding);
        Assert.True(door.transform.localScale.y < 3);

        // Once the red player leaves too, the door regrows to its full 3.
        red.transform.position = new Vector3(-5, 0.5f, 0);
        Level.Run(20);
        Assert.Equal(3, door.transform.localScale.y, 3);

        box.transform.position = new Vector3(0, 0.5f, 0);
        Level.Run(10);
        // The box is back on the button, yet backToStart restores the starting position and scale
        // at once.
        door.backToStart();
        Assert.Equal(new Vector3(5, 1.5f, 0), door.transform.position);
        Assert.Equal(3, door.transform.localScale.y);

        // A step that passes over the stop height still stops the door.
        World.SetField(door, "doorSpeed", 0.4f);
        Level.Run(20);
        // The box still presses; the scale must end within one 0.4 step of zero.
        Assert.InRange(door.transform.localScale.y, -0.4f, 0.4f);
    }

    [Fact]
    public void ADownDoorHeldByAPlayerStopsRegrowingAtTheDoorboxMarginBelowGround()
    {
        var level = new Level();
        DoorUpAndDown door = Door<DoorUpAndDown>(level, 1.5f, 0.5f, 3);
        // The Ceiling above at y = 4 is given to the door as its ground.
        door.ground = Level.Solid("Ceiling", 5, 4, 4, 1);
        World.SetField(door, "doorbox", 1f);
        GameObject box = Level.Body("BlueBox", 0);
        Level.Run(40);
        // After 40 frames the bottom edge is still at 0 and the scale near zero, so this door
        // closes toward its bottom.
        Assert.Equal(0, door.transform.position.y - door.transform.localScale.y / 2, 3);
        Assert.True(door.transform.localScale.y < 0.05f);

        // At x = 4.25 the player spans 3.75 to 4.75, meeting the door's left edge at 4.75.
        Level.Body("RedPlayer", 4.25f);
        box.transform.position = new Vector3(-10, 0.5f, 0);
        Level.Run(40);
        // With the player beside it the regrown door is expected between 2.5 and 2.61, not the
        // full 3.
        Assert.InRange(door.transform.localScale.y, 2.5f, 2.61f);
    }

    [Fact]
    public void Door2OpensForEitherOfItsButtons()
    {
        var level = new Level();
        Door2Script door = Door<Door2Script>(level, 1.5f, 0.5f, 3);
        // A second button at x = -3; only this one is pressed.
        door.doorButton2 = level.Button("TriggerButton (1)", -3).gameObject;
        door.directionUp = true;
        GameObject box = Level.Body("RedBox", -3);
        Level.Run(10);
        // The second button opens the door exactly as the first: 2.1 after 10 frames.
        Assert.Equal(2.1f, door.transform.localScale.y, 3);

        box.transform.position = new Vector3(-10, 0.5f, 0);
        Level.Run(20);
        Assert.Equal(3, door.transform.localScale.y, 3);
    }

    [Fact]
    public void ARiseDoorGrowsUpToItsUpperBoundAndShrinksBack()
    {
        var level = new Level();
        // Centre 0.5 and height 1, so it spans 0 to 1.
        RiseDoor door = Door<RiseDoor>(level, 0.5f, 0.5f, 1);
        door.upperBound = 1.5f;
        GameObject box = Level.Body("BlueBox", 0);
        Level.Run(40);
        // The centre reaches about the upper bound of 1.5 while the bottom stays at 0, so the door
        // grows upward.
        Assert.InRange(door.transform.position.y, 1.5f, 1.56f);
        Assert.Equal(0, door.transform.position.y - door.transform.localScale.y / 2, 3);

        box.transform.position = new Vector3(-10, 0.5f, 0);
        Level.Run(40);
        // Released, it shrinks back to about its starting height of 1.
        Assert.InRange(door.transform.localScale.y, 0.899f, 1.001f);
    }

    [Fact]
    public void DoorSidewaysKeepsItsWidthAtRestWidensWhileHeldAndClosesBackToIt()
    {
        var level = new Level();
        DoorSideways door = Door<DoorSideways>(level, 1.5f, 1, 3);
        Level.Run(5);
        // Unpressed, the width stays at its starting 1.
        Assert.Equal(1, door.transform.localScale.x);

        GameObject box = Level.Body("BlueBox", 0);
        Level.Run(60);
        // After 60 pressed frames the width is expected at about 5.
        Assert.InRange(door.transform.localScale.x, 5, 5.101f);

        box.transform.position = new Vector3(-10, 0.5f, 0);
        Level.Run(60);
        Assert.InRange(door.transform.localScale.x, 0.899f, 1.001f);
    }
}

public class PlatformTests
{
    [Fact]
    public void APlatformRisesWhileHeldAndSinksWhenReleasedUnlessAPlayerStandsOnIt()
    {
        var level = new Level();
        TriggerScript button = level.Button("TriggerButton", 0);
        GameObject platform = Level.Solid("RisingPlatform", 5, 1, 2, 0.2f);
        PlatformUpDown rising = platform.AddComponent<PlatformUpDown>();
        rising.doorButton = button.gameObject;
        // The platform is to move between y = 1 and y = 2, 0.1 a step.
        rising.bottomBound = 1;
        rising.upperBound = 2;
        rising.speed = 0.1f;
        GameObject player = Level.Body("RedPlayer", 5);
        // The platform's top is at 1.1, and a 1 tall player centred at 1.6 has its feet there.
        player.transform.position = new Vector3(5, 1.6f, 0);
        GameObject box = Level.Body("RedBox", 0);
        Level.Run(20);
        Assert.InRange(platform.transform.position.y, 2, 2.1f);

        box.transform.position = new Vector3(-10, 0.5f, 0);
        Level.Run(20);
        // Released but with a player on it, the platform reports colliding and stays up.
        Assert.True(rising.colliding);
        Assert.InRange(platform.transform.position.y, 2, 2.1f);

        // With the player gone the platform sinks to its bottom bound.
        player.transform.position = new Vector3(10, 0.5f, 0);
        Level.Run(20);
        Assert.InRange(platform.transform.position.y, 0.9f, 1);

        box.transform.position = new Vector3(0, 0.5f, 0);
        Level.Run(5);
        // Rewind returns the platform to y = 1 even while the button is pressed.
        rising.Rewind();
        Assert.Equal(1, platform.transform.position.y);
    }
}

public class BoxTests
{
    [Fact]
    public void ABlueBoxFreezesOnlyWhileTheRedPlayerTouchesIt()
    {
        var level = new Level();
        GameObject box = Level.Body("BlueBox", 3);
        // The box spans x 2.5 to 3.5 and a player at 4 spans 3.5 to 4.5, so they touch.
        BlueBoxScript boxScript = box.AddComponent<BlueBoxScript>();
        GameObject blue = Level.Body("BluePlayer", 4);
        Level.Run(2);
        // The blue player touching it leaves the box free.
        Assert.False(box.GetComponent<Rigidbody2D>().isKinematic);

        blue.transform.position = new Vector3(10, 0.5f, 0);
        GameObject red = Level.Body("RedPlayer", 4);
        Level.Run(2);
        // The red player touching it makes the box kinematic with no sideways speed.
        Assert.True(box.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(0, box.GetComponent<Rigidbody2D>().velocity.x);

        red.transform.position = new Vector3(10, 0.5f, 0);
        // The red player leaves and the box is lifted, so it must fall again.
        box.transform.position = new Vector3(3, 2, 0);
        Level.Run(2);
        Assert.False(box.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(box.transform.position.y < 2);
        // backToStart returns the box to where it was placed, not where it was lifted.
        boxScript.backToStart();
        Assert.Equal(new Vector3(3, 0.5f, 0), box.transform.position);
    }
}
