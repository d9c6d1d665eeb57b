/*
 * Holds a pushable box still while the red player touches it and returns it to its spawn point on
 * request. Contact with a "RedPlayer" object makes the body kinematic and zeroes its velocity, and
 * ending that contact makes it dynamic again.
 */
using UnityEngine;

public class BlueBoxScript : MonoBehaviour
{
    public bool colliding = false;
    Rigidbody2D rbGO;
    BoxCollider2D collider;
    Vector3 position;
    // Start is called before the first frame update
    void Start()
    {
        rbGO = this.gameObject.GetComponent<Rigidbody2D>();
        collider = this.gameObject.GetComponent<BoxCollider2D>();
        position = this.transform.position;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "RedPlayer")
        {
            rbGO.isKinematic = true;
            rbGO.velocity = Vector3.zero;
            // colliding is raised only by the red player, but any ending contact clears it.
            colliding = true;
        }
    }
    public void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "RedPlayer")
        {
            rbGO.velocity = Vector3.zero;
        }
    }
    public void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "RedPlayer")
        {
            rbGO.isKinematic = false;
            rbGO.velocity = Vector3.zero;
        }
        colliding = false;
    }
    public void backToStart()
    {
        // Only position is restored; velocity and the kinematic flag keep their current values.
        this.transform.position = position;
    }
}
