using UnityEngine;

/// <summary>
/// A pressure button pressed by either player or either box. Platforms and doors read colliding.
/// </summary>
public class TriggerScript : MonoBehaviour

{
    private SpriteRenderer spriteRenderer;

    public bool colliding;

    int objectsColliding = 0;

    public Color col;

    public GameObject soundController;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // Grey is reapplied every frame while released. Green is set only on a valid press.
        if (colliding == false)
        {
            spriteRenderer.color = Color.gray;
        }
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "BluePlayer")
        {
            spriteRenderer.color = Color.green;
            colliding = true;
        }
        else if (collision.gameObject.tag == "RedPlayer")
        {
            spriteRenderer.color = Color.green;
            colliding = true;
        }
        else if (collision.gameObject.tag == "BlueBox" )
        {
            spriteRenderer.color = Color.green;
            colliding = true;
        }
        else if (collision.gameObject.tag == "RedBox")
        {
            spriteRenderer.color = Color.green;
            colliding = true;
        }
        else
        {
            // Any other object leaves the button as it is.
            return;
        }
        objectsColliding++;

        if (colliding == true)
        {
            soundController.GetComponent<SFXPlaying>().PlayStepOnButton();
        }
    }

    public void OnCollisionExit2D(Collision2D collision)
    {
        // The button is released once the last player or box resting on it leaves.
        if (collision.gameObject.tag == "BluePlayer" || collision.gameObject.tag == "RedPlayer" || collision.gameObject.tag == "BlueBox" || collision.gameObject.tag == "RedBox")
        {
            objectsColliding--;
            colliding = objectsColliding > 0;
        }
    }

    public void end()
    {
        colliding = false;
    }
}
