using UnityEngine;

public class TriggerRedScript : MonoBehaviour
{

    public bool colliding;

    public GameObject soundController;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Only the red player counts for this finish pad. Finish.Rewind clears colliding between
    /// phases.
    /// </summary>
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "RedPlayer")
        {
            colliding = true;

            soundController.GetComponent<SFXPlaying>().PlayStepOnButton();
        }
    }

    public void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "RedPlayer")
        {
            colliding = false;
        }
    }
}
