using UnityEngine;

/// <summary>
/// Reports whether the red player is standing on this goal. Finish checks it for the win.
/// </summary>
public class RedFinishMessage : MonoBehaviour
{

    public bool finish = false;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "RedPlayer")
        {
            finish = true;
        }
    }

    public void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "RedPlayer")
        {
            finish = false;
        }
    }

    public void end()
    {
        finish = false;
    }
}
