/*
 * Pins the box in place while the blue player touches it: the box turns kinematic with zero
 * velocity and goes back to dynamic when the player leaves. colliding is set on blue contact and
 * cleared on any exit. backToStart returns it to the position taken in Start.
 */
using UnityEngine;

public class RedBoxScript : MonoBehaviour
{

    public bool colliding;

    private Rigidbody2D rbGO;

    private BoxCollider2D collider;

    private Vector3 a, b;


    private Vector3 position;
    // Start is called before the first frame update
    void Start()
    {
        rbGO = gameObject.GetComponent<Rigidbody2D>();

        collider = gameObject.GetComponent<BoxCollider2D>();

        position = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void FixedUpdate()
    {
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        
        
        

        if (collision.gameObject.tag == "BluePlayer")
        {
            rbGO.isKinematic = true;
            rbGO.velocity = Vector3.zero;

            colliding = true;
        }
    }

    public void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "BluePlayer")
        {
            // Zeroed every contact step so the box stays still while blue pushes against it.
            rbGO.velocity = Vector3.zero;
        }
    }

    public void OnCollisionExit2D(Collision2D collision)
    {

        if (collision.gameObject.tag == "BluePlayer")
        {
            rbGO.isKinematic = false;
            rbGO.velocity = Vector3.zero;
        }

        // Any object leaving, not just blue, clears colliding.
        colliding = false;
    }

    public void backToStart()
    {
        transform.position = position;
    }


}
