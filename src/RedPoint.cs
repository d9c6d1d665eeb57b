using UnityEngine;

public class RedPoint : MonoBehaviour
{

    public GameObject SoundController;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only the red player collects this point. It adds the score, plays a sound and removes the
    /// pickup.
    /// </summary>
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "RedPlayer")
        {
            gameObject.GetComponent<BasicPoint>().incrementPoints();

            SoundController.GetComponent<SFXPlaying>().PlayPointSound();
            Destroy(gameObject);
        }
    }
}
