using UnityEngine;

public class BluePoint : MonoBehaviour
{
    public GameObject a;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Adds the point, plays the sound, then destroys the pickup so the point is counted only once.
    /// The object must also carry BasicPoint, and a must hold SFXPlaying.
    /// </summary>
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "BluePlayer")
        {
            this.GetComponent<BasicPoint>().incrementPoints();
            a.GetComponent<SFXPlaying>().PlayPointSound();
            Destroy(this.gameObject);
        }
    }
}
