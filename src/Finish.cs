/*
 * Runs the two-player flow of a level, in which one player's run is recorded and later replayed
 * beside the other's. Each frame, Update checks both finish markers. The first frame both report
 * finish, it shows a congratulations prefab under the Canvas, plays the win sound, calls
 * CountDown.isDone and bumps done so this happens only once. spawnBlue and spawnRed create a
 * player at its spawn point, hide both spawn points and use spawned, spawned2 and first to note
 * arrival order. Once both players exist, the one that came first is switched to replay. Rewind,
 * called from Movement when a player's timer runs out, returns every named level object to its
 * start state.
 */
using UnityEngine;

public class Finish : MonoBehaviour
{
    public GameObject blueFinish;
    public GameObject redFinish;

    public GameObject bluePlayerPrefab;
    public GameObject redPlayerPrefab;

    private GameObject bluePlayer;
    private GameObject redPlayer;

    /// <summary>
    /// spawned is set only by spawnBlue and spawned2 only by spawnRed; both being true means the
    /// second player has arrived and the first one's recording should replay.
    /// </summary>
    public bool spawned = false;
    public bool spawned2 = false;

    /// <summary>
    /// Stays 0 when blue spawns first and becomes 1 when red spawns while blue has not; it picks
    /// which player replays here, and in Movement which colour's button reappears.
    /// </summary>
    public int first = 0;

    public int nextScene;


    public GameObject congratsPrefab;
    private GameObject congrats;

    public GameObject soundController;

    /// <summary>
    /// Update acts only while this is 0 and Rewind only while it is not 1, so after the win, later
    /// rewinds leave the level as it is.
    /// </summary>
    private int done = 0;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Both markers must report finish in the same frame; one player leaving its marker clears
        // that flag again.
        if (blueFinish.GetComponent<BlueFinishMessage>().finish && redFinish.GetComponent<RedFinishMessage>().finish && done == 0)
        {
            congrats = Instantiate(congratsPrefab);
            // Passing false keeps the prefab's local layout relative to the Canvas instead of
            // preserving its world position.
            congrats.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);

            soundController.GetComponent<SFXPlaying>().PlayWinSound();


            gameObject.GetComponent<CountDown>().isDone();

            // Raising done past 0 keeps this block from running again on later frames.
            done = done + 1;
        }
    }

    public void spawnBlue()
    {
        // These two lookups come before the null checks below, so the blue spawn point must exist
        // here or the transform access throws.
        Vector3 spawnPos = GameObject.Find("SpawnPointBlue").transform.position;
        Quaternion spawnRot = GameObject.Find("SpawnPointBlue").transform.rotation;
        bluePlayer = Instantiate(bluePlayerPrefab, spawnPos, spawnRot);

        // Set before the both-flags check, so when blue arrives second it already sees both flags
        // true.
        spawned = true;
        if (GameObject.Find("SpawnPointRed") != null)
        {
            GameObject.Find("SpawnPointRed").GetComponent<SpawnPointScript>().Dissapear();
        }

        if (GameObject.Find("SpawnPointBlue") != null)
        {
            GameObject.Find("SpawnPointBlue").GetComponent<SpawnPointScript>().Dissapear();
        }

        // The new player's own timer starts from the countdown's current remaining time.
        bluePlayer.GetComponent<Movement>().timeStart = gameObject.GetComponent<CountDown>().timeStart;

        if (spawned == true && spawned2 == true)
        {

            // Example: blue spawns, later red spawns; first stays 0, so blue replays. If red came
            // first, first is 1 and red replays.
            if (first == 0)
            {
                bluePlayer.GetComponent<Movement>().isRewinding = true;
                // Scale is restored to 1 because Movement shrank this player to zero scale when
                // its timer ran out.
                bluePlayer.transform.localScale = new Vector3(1,1,1);
            }
            else
            {
                redPlayer.GetComponent<Movement>().isRewinding = true;
                redPlayer.transform.localScale = new Vector3(1,1,1);
            }
        }

    }

    public void spawnRed()
    {
        Vector3 spawnPos = GameObject.Find("SpawnPointRed").transform.position;
        Quaternion spawnRot = GameObject.Find("SpawnPointRed").transform.rotation;
        redPlayer = Instantiate(redPlayerPrefab, spawnPos, spawnRot);

        if (GameObject.Find("SpawnPointRed") != null)
        {
            GameObject.Find("SpawnPointRed").GetComponent<SpawnPointScript>().Dissapear();
        }

        if (GameObject.Find("SpawnPointBlue") != null)
        {
            GameObject.Find("SpawnPointBlue").GetComponent<SpawnPointScript>().Dissapear();
        }

        redPlayer.GetComponent<Movement>().timeStart = gameObject.GetComponent<CountDown>().timeStart;

        spawned2 = true;

        // Only red arriving before blue sets this; example: red then blue gives first 1, so
        // spawnBlue makes red replay.
        if (spawned == false)
        {
            first = 1;
        }

        if (spawned == true && spawned2 == true)
        {

            if (first == 0)
            {
                bluePlayer.GetComponent<Movement>().isRewinding = true;
                bluePlayer.transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                redPlayer.GetComponent<Movement>().isRewinding = true;
                redPlayer.transform.localScale = new Vector3(1, 1, 1);
            }
        }

    }

    /// <summary>
    /// Each object is looked up by exact scene name and skipped when absent, so a level only needs
    /// the objects it uses.
    /// </summary>
    public void Rewind()
    {
        if(done != 1)
        {
            if (GameObject.Find("BlueBox") != null)
            {
                GameObject.Find("BlueBox").GetComponent<BlueBoxScript>().backToStart();
            }

            if (GameObject.Find("RedBox") != null)
            {
                GameObject.Find("RedBox").GetComponent<RedBoxScript>().backToStart();
            }

            if (GameObject.Find("DoorObject") != null)
            {
                // A DoorObject carries either DoorUpAndDown or Door2Script; the first is used when
                // present, otherwise the second.
                if(GameObject.Find("DoorObject").GetComponent<DoorUpAndDown>() == null)
                {
                    GameObject.Find("DoorObject").GetComponent<Door2Script>().backToStart();
                }
                else
                {
                    GameObject.Find("DoorObject").GetComponent<DoorUpAndDown>().backToStart();
                }
                
            }

            if (GameObject.Find("DoorObject (1)") != null)
            {
                if (GameObject.Find("DoorObject (1)").GetComponent<DoorUpAndDown>() == null)
                {
                    GameObject.Find("DoorObject (1)").GetComponent<Door2Script>().backToStart();
                }
                else
                {
                    GameObject.Find("DoorObject (1)").GetComponent<DoorUpAndDown>().backToStart();
                }
            }

            if (GameObject.Find("RedFinishVisible") != null)
            {
                GameObject.Find("RedFinishVisible").GetComponent<ButtonVisibleScript>().Rewind();
            }

            if (GameObject.Find("BlueFinishVisible") != null)
            {
                GameObject.Find("BlueFinishVisible").GetComponent<ButtonVisibleScript>().Rewind();
            }

            if (GameObject.Find("ButtonVisible") != null)
            {
                GameObject.Find("ButtonVisible").GetComponent<ButtonVisibleScript>().Rewind();
            }

            if (GameObject.Find("ButtonVisible") != null)
            {
                GameObject.Find("ButtonVisible").GetComponent<ButtonVisibleScript>().Rewind();
            }

            // Clears the pressed state of finish markers and buttons so the next run starts with
            // them released.
            if (GameObject.Find("RedFinish") != null)
            {
                GameObject.Find("RedFinish").GetComponent<TriggerRedScript>().colliding = false;
            }

            if (GameObject.Find("BlueFinish") != null)
            {
                GameObject.Find("BlueFinish").GetComponent<TriggerBlueScript>().colliding = false;
            }

            if (GameObject.Find("TriggerButton") != null)
            {
                GameObject.Find("TriggerButton").GetComponent<TriggerScript>().colliding = false;
            }

            if (GameObject.Find("TriggerButton (1)") != null)
            {
                GameObject.Find("TriggerButton (1)").GetComponent<TriggerScript>().colliding = false;
            }

            if (GameObject.Find("TriggerButton (2)") != null)
            {
                GameObject.Find("TriggerButton (2)").GetComponent<TriggerScript>().colliding = false;
            }

            if (GameObject.Find("TriggerButton (3)") != null)
            {
                GameObject.Find("TriggerButton (3)").GetComponent<TriggerScript>().colliding = false;
            }

            if (GameObject.Find("BlueFinish") != null)
            {
                GameObject.Find("BlueFinish").GetComponent<BlueFinishMessage>().finish = false;
            }

            if (GameObject.Find("RedFinish") != null)
            {
                GameObject.Find("RedFinish").GetComponent<RedFinishMessage>().finish = false;
            }

            // Shows both spawn points again, since spawning hid them.
            if (GameObject.Find("SpawnPointRed") != null)
            {
                GameObject.Find("SpawnPointRed").GetComponent<SpawnPointScript>().Appear();
            }

            if (GameObject.Find("SpawnPointBlue") != null)
            {
                GameObject.Find("SpawnPointBlue").GetComponent<SpawnPointScript>().Appear();
            }

            if (GameObject.Find("RisingPlatform") != null)
            {
                // The rising platform goes back to its start position and forgets player contact.
                GameObject.Find("RisingPlatform").GetComponent<PlatformUpDown>().Rewind();
            }


        }
    }
}
