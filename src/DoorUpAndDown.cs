/*
 * Opens a door by shrinking its height while one TriggerScript button reports contact, and grows
 * it back to its start height afterwards. directionUp keeps the top edge fixed so the door opens
 * upward. Otherwise the bottom edge stays fixed, and while a player touches the door a ground-edge
 * check can hold regrowth. Player contacts are counted so colliding stays true until the last
 * player leaves.
 */
using UnityEngine;

public class DoorUpAndDown : MonoBehaviour
{
    public GameObject doorButton;
    public bool colliding = false;
    /// <summary>
    /// doorSpeed is the height change per physics step, set between 0 and 1.
    /// </summary>
    [Range(0, 1)]
    [SerializeField] float doorSpeed;
    Vector3 startScale;
    public bool directionUp;
    bool objectColliding = false;
    /// <summary>
    /// Player contacts entered minus those exited.
    /// </summary>
    int playersColliding = 0;
    public GameObject ground;
    [Range(0, 5)]
    [SerializeField] float doorbox;
    Vector3 startPosition;

    void Start()
    {
        startScale = this.transform.localScale;
        startPosition = this.transform.position;
    }

    /// <summary>
    /// Each physics step makes at most one shrink or one grow, because the shrink returns.
    /// </summary>
    void FixedUpdate()
    {
        if (directionUp)
        {
            if (doorButton.GetComponent<TriggerScript>().colliding)
            {
                // Shrinks from the top with the top edge fixed, stopping once the height falls
                // below 0.03.
                if (!(this.transform.localScale.y < 0.03f))
                {
                    Vector3 scale = this.transform.localScale;
                    Vector3 pos = this.transform.position;
                    Vector3 objectScale = this.transform.localScale;

                    scale.y -= doorSpeed;
                    // These hold the +y edge. For height 3 at y 2 with speed 0.5 they are 3.5 and
                    // 3.25, so distance is 0.25, the centre moves to 2.25 and the top stays at
                    // 3.5.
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
        }
        else
        {
            // bottomDoor is pos.y plus half the height plus doorbox, and topGround is ground's y
            // minus half its height. Once the first reaches the second, objectColliding holds
            // regrowth; without player contact it is cleared.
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
            if (doorButton.GetComponent<TriggerScript>().colliding)
            {
                // In this mode the door shrinks with its bottom edge fixed, because pos.y -=
                // distance lowers the centre by half the loss. It stops once the height falls
                // under 0.05.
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
            // Regrowth needs the button released and no ground contact flagged. The centre rises
            // by half the gain, so the bottom edge stays fixed.
            if (this.transform.localScale.y < startScale.y && !objectColliding && !doorButton.GetComponent<TriggerScript>().colliding)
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
            playersColliding++;
        }
        if  (collision.gameObject.tag == "BluePlayer")
        {
            colliding = true;
            playersColliding++;
        }
    }
    public void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "RedPlayer" || collision.gameObject.tag == "BluePlayer")
        {
            playersColliding--;
            // colliding stays true until every counted player has left.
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
