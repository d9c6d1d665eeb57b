/*
 * Widens a door while its TriggerScript button reports contact, up to a width of 5, and narrows it
 * back to its start width on release. directionRight keeps the left edge fixed so the door grows
 * rightward; otherwise the right edge stays fixed and it grows leftward. backToStart restores the
 * recorded position and scale.
 */
using UnityEngine;

public class DoorSideways : MonoBehaviour
{
    public GameObject doorButton;
    /// <summary>
    /// Set by red or blue player contact and cleared when any contact ends.
    /// </summary>
    public bool colliding = false;
    [Range(0, 0.3f)]
    [SerializeField] float doorSpeed;
    Vector3 startScale;
    public bool directionRight;
    bool objectColliding = false;
    public GameObject ground;
    [Range(0, 5)]
    [SerializeField] float doorbox;
    Vector3 startPosition;
    // Start is called before the first frame update
    void Start()
    {
        startScale = this.transform.localScale;
        startPosition = this.transform.position;
    }

    void FixedUpdate()
    {
        if (directionRight)
        {
            // Growing by doorSpeed and moving the centre by doorSpeed/2 keeps the left edge fixed.
            // Width 1 at x 0 (left edge -0.5) becomes width 1.1 at x 0.05, and the left edge is
            // still -0.5. The limit of 5 is tested before the step, so the width can end up to
            // doorSpeed above 5.
            if (doorButton.GetComponent<TriggerScript>().colliding && (this.transform.localScale.x < 5f))
            {
                Vector3 scale = this.transform.localScale;
                Vector3 pos = this.transform.position;

                scale.x += doorSpeed;
                float distance = doorSpeed / 2;
                pos.x += distance;
                this.transform.position = pos;
                this.transform.localScale = scale;
                return;
            }
            // It shrinks back while wider than the start width, stopping at it.
            if (this.transform.localScale.x > startScale.x && !doorButton.GetComponent<TriggerScript>().colliding)
            {
                Vector3 scale = this.transform.localScale;
                Vector3 pos = this.transform.position;
                Vector3 objectScale = this.transform.localScale;

                // Max stops the width at startScale.x. distance is half the actual loss, so the
                // centre moves left by that amount and the left edge stays put.
                scale.x = Mathf.Max(scale.x - doorSpeed, startScale.x);
                float bottomBefore = (pos.x + objectScale.x / 2);
                float bottomAfter = (pos.x + scale.x / 2);
                float distance = bottomBefore - bottomAfter;
                pos.x -= distance;
                this.transform.localScale = scale;
                this.transform.position = pos;

            }
        }
        else
        {
            // Mirror case: the centre moves left by doorSpeed/2, so the right edge stays fixed as
            // the door grows leftward.
            if (doorButton.GetComponent<TriggerScript>().colliding && (this.transform.localScale.x < 5f))
            {
                Vector3 scale = this.transform.localScale;
                Vector3 pos = this.transform.position;

                scale.x += doorSpeed;
                float distance = doorSpeed / 2;
                pos.x -= distance;
                this.transform.position = pos;
                this.transform.localScale = scale;
                return;
            }
            if (this.transform.localScale.x > startScale.x && !doorButton.GetComponent<TriggerScript>().colliding)
            {
                Vector3 scale = this.transform.localScale;
                Vector3 pos = this.transform.position;
                Vector3 objectScale = this.transform.localScale;

                scale.x = Mathf.Max(scale.x - doorSpeed, startScale.x);
                float bottomBefore = (pos.x + objectScale.x / 2);
                float bottomAfter = (pos.x + scale.x / 2);
                float distance = bottomBefore - bottomAfter;
                // The centre moves right by half the loss, so the right edge stays fixed while the
                // door narrows.
                pos.x += distance;
                this.transform.localScale = scale;
                this.transform.position = pos;

            }
        }
    }
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "RedPlayer")
        {
            colliding = true;
        }
        if (collision.gameObject.tag == "BluePlayer")
        {
            colliding = true;
        }
    }
    public void OnCollisionExit2D(Collision2D collision)
    {
        // Any ending contact clears colliding, whatever object it was.
        colliding = false;
    }
    public void backToStart()
    {
        this.transform.position = startPosition;
        this.transform.localScale = startScale;
    }
}
