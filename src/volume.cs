/*
 * Shows a volume panel by scale, hidden at Start; each toggle call counts up, with odd counts
 * showing and even hiding. changeVolume saves the slider value as "volume" in PlayerPrefs and
 * applies it to AudioListener.volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class volume : MonoBehaviour
{
    public Slider mainSlider;
    public int whichTime;
    // Start is called before the first frame update
    void Start()
    {
        whichTime = 0;
        transform.localScale = new Vector3(0, 0, 0);

    }

    // Update is called once per frame
    void Update()
    {
       
    }


    public void changeVolume()
    {
        PlayerPrefs.SetFloat("volume", mainSlider.value);
        AudioListener.volume = PlayerPrefs.GetFloat("volume");

    }

    public void turnVisibleOrInvisible()
    {
        whichTime++;
        if(whichTime % 2 ==1)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(0, 0, 0);
        }
    }


}
