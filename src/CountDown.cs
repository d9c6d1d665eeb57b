/*
 * Runs a recording countdown and reloads the level after the second recording ends, unless the
 * level is marked done. buttonPressed starts the count from the saved start time. resetTime stops
 * the count, plays sounds and counts finished recordings in reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CountDown : MonoBehaviour
{
    public Text textBox;
    public float timeStart = 10.0f;
    bool isPressed = false;
    public float oldTimeStart;
    public GameObject soundController;
    public int playSound;
    public int reset;
    public bool done;
    // Start is called before the first frame update
    void Start()
    {
        textBox.text = timeStart.ToString();
        oldTimeStart = timeStart;
    }

    // Update is called once per frame
    void Update()
    {
        // Counts only after a press and until the time goes negative; the text shows the rounded
        // value, e.g. 9.6 shows 10.
        if (timeStart >= 0 && isPressed == true)
        {
            timeStart -= Time.deltaTime;
            textBox.text = (Mathf.Round(timeStart)).ToString();
        }
        if (done)
        {
            // Holding reset at 3 every frame means the increment in resetTime never lands on 2.
            reset = 3;
        }
    }
    public void buttonPressed()
    {
        isPressed = true;
        timeStart = oldTimeStart;
        playSound = 0;
    }
    public void resetTime()
    {
        // playSound limits the finish sound and the reset increment to once per press.
        if (playSound == 0)
        {
            soundController.GetComponent<SFXPlaying>().PlayFinishRecording();
            playSound += 1;
            reset++;
        }
        timeStart = oldTimeStart;
        isPressed = false;
        textBox.text = (Mathf.Round(timeStart)).ToString();
        // Example: reset 0 becomes 1 at the first end and 2 at the second, which plays the fail
        // sound and reloads the current scene index.
        if (reset == 2)
        {
            soundController.GetComponent<SFXPlaying>().PlayFailSound();
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        
    }
    public float returnTime()
    {
        return timeStart;
    }
    public void isDone()
    {
        done = true;
    }
}
