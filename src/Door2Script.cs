/*
 * Opens a door by shrinking its height while either of two TriggerScript buttons reports contact,
 * and grows it back to its start height once both are released. directionUp chooses which edge
 * stays fixed, and in the other mode a check against a ground object can hold regrowth. Player
 * contacts are counted, so colliding stays true while any player touches the door.
 */
using UnityEngine;

public class Door2Script : MonoBehaviour
{
    public GameObject doorButton;
    public GameObject doorButton2;
    public bool colliding = false;
    /// <summary>
    /// doorSpeed is the height change applied on each physics step.
    /// </summary>
    [Range(0, 0.3f)]
    [SerializeField] float doorSpeed;
    Vector3 startScale;
    public bool directionUp;
    bool objectColliding = false;
    /// <summary>
    /// Player contacts entered minus those exited; colliding follows whether this is above zero.
    /// </summary>
    int playersColliding = 0;
    public GameObject ground;
    /// <summary>
    /// doorbox is added to the door's +y edge before it is compared with the lower edge of ground.
    /// </summary>
    [Range(0,5)]
    [SerializeField] float doorbox;
    Vector3 startPosition;
    // Start is called before the first frame update
    void Start()
    {
        startScale = this.transform.localScale;
        startPosition = this.transform.position;
    }

    /// <summary>
    /// A shrink step returns early, so the door never shrinks and grows in the same physics step.
    /// </summary>
    void FixedUpdate()
    {
        if (directionUp)
        {
            if (doorButton.GetComponent<TriggerScript>().colliding || doorButton2.GetComponent<TriggerScript>().colliding)
            {
                // The upward door shrinks from the top: the centre moves up by half the loss, so
                // the top edge stays fixed. It stops once the height is below 0.03.
                if (!(this.transform.localScale.y < 0.03f))
                {
                    Vector3 scale = this.transform.localScale;
                    Vector3 pos = this.transform.position;
                    Vector3 objectScale = this.transform.localScale;

                    scale.y -= doorSpeed;
                    // bottomBefore and bottomAfter are the +y edge before and after the step. For
                    // height 2 at y 0 with doorSpeed 0.1 they are 1 and 0.95, so the centre moves
                    // up 0.05.
                    float bottomBefore = pos.y + objectScale.y / 2;
                    float bottomAfter = pos.y + scale.y / 2;
                    float distance = bottomBefore - bottomAfter;
                    pos.y += distance;
                    this.transform.position = pos;
                    this.transform.localScale = scale;
                    return;
                }
            }
            // Regrowth waits until no player touches the door. The negative distance lowers the
            // centre by half the gain, so the top stays fixed and the door extends downward.
            if (!colliding && this.transform.localScale.y < startScale.y)
            {
                Vector3 scale = this.transform.localScale;
                Vector3 pos = this.transform.position;
                Vector3 objectScale = this.transform.localScale;

                scale.y += doorSpeed;
                float bottomBefore = (pos.y + objectScale.y / 2);
                float bottomAfter = (pos.y + scale.y / 2);
                float distance = bottomBefore - bottomAfter;
                pos.y += distance;
                this.transform.localScale = scale;
                this.transform.position = pos;
            }
        } else
        {
            // While a player touches the door, objectColliding becomes true once the door's +y
            // edge plus doorbox reaches the lower edge of ground, and that blocks regrowth below.
            if (colliding)
            {
                float bottomDoor = (this.transform.localScale.y / 2) + this.transform.position.y + doorbox;
                float topGround = ground.transform.position.y - (ground.transform.localScale.y / 2);
                Debug.Log(bottomDoor);
                if (bottomDoor >= topGround)
                {
                    objectColliding = true;
                }
                else
                {
                    objectColliding = false;
                }
            }
            else
            {
                objectColliding = false;
            }
            // In this mode pos.y -= distance lowers the centre by half the loss, so the bottom
            // edge stays fixed and the top comes down, until the height falls under 0.05.
            if (doorButton.GetComponent<TriggerScript>().colliding || doorButton2.GetComponent<TriggerScript>().colliding)
            {
                if (!(this.transform.localScale.y < 0.05f))
                {
                    Vector3 scale = this.transform.localScale;
                    Vector3 pos = this.transform.position;
                    Vector3 objectScale = this.transform.localScale;

                    scale.y -= doorSpeed;
                    float bottomBefore = pos.y + objectScale.y / 2;
                    float bottomAfter = pos.y + scale.y / 2;
                    float distance = bottomBefore - bottomAfter;
                    pos.y -= distance;
                    this.transform.localScale = scale;
                    this.transform.position = pos;
                    return;
                }
            }
            // This branch does not test the buttons; with a button pressed it is reached only once
            // the height is under 0.05. The centre rises by half the gain, keeping the bottom edge
            // fixed.
            if (this.transform.localScale.y < startScale.y && !objectColliding)
            {
                Vector3 scale = this.transform.localScale;
                Vector3 pos = this.transform.position;
                Vector3 objectScale = this.transform.localScale;

                scale.y += doorSpeed;
                float bottomBefore = (pos.y + objectScale.y / 2);
                float bottomAfter = (pos.y + scale.y / 2);
                float distance = bottomBefore - bottomAfter;
                pos.y -= distance;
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
            // Red and blue contacts are counted alike; other tags change nothing.
            playersColliding++;
        }
        if (collision.gameObject.tag == "BluePlayer")
        {
            colliding = true;
            playersColliding++;
        }
    }
    /// <summary>
    /// colliding clears only once no player touches the door any more.
    /// </summary>
    public void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "RedPlayer" || collision.gameObject.tag == "BluePlayer")
        {
            playersColliding--;
            colliding = playersColliding > 0;
        }
    }
    /// <summary>
    /// The contact counter and colliding are left as they are.
    /// </summary>
    public void backToStart()
    {
        this.transform.position = startPosition;
        this.transform.localScale = startScale;
    }
}
