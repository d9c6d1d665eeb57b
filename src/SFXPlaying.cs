/*
 * Keeps one AudioSource per game sound and a method that plays each. Other scripts, such as the
 * point pickup and the countdown, reach these sounds through this one object.
 */
using UnityEngine;

public class SFXPlaying : MonoBehaviour
{
    public AudioSource MenuPress;
    public AudioSource StartRecording;
    public AudioSource StepOnButton;
    public AudioSource FailSound;
    public AudioSource FinishRecording;
    public AudioSource WinSound;
    public AudioSource PointSound;

    /// <summary>
    /// Each method calls Play on its source, which restarts that source if it is already playing.
    /// </summary>
    public void PlayMenuPress()
    {
        MenuPress.Play();
    }
    public void PlayStartRecording()
    {
        StartRecording.Play();
    }
    public void PlayStepOnButton()
    {
        StepOnButton.Play();
    }
    public void PlayFailSound()
    {
        FailSound.Play();
    }
    public void PlayFinishRecording()
    {
        FinishRecording.Play();
    }
    public void PlayWinSound()
    {
        WinSound.Play();
    }
    public void PlayPointSound()
    {
        PointSound.Play();
    }
}
