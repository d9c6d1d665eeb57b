/*
 * Raises a platform by speed each physics step while the linked button's TriggerScript reports
 * contact, stopping once it reaches upperBound. It lowers the platform toward bottomBound when the
 * button is released and no player stands on it. playersColliding counts red and blue player
 * contacts, and colliding is true while that count is above zero. Rewind restores the Start
 * position.
 */
using UnityEngine;

public class PlatformUpDown : MonoBehaviour
{

    public GameObject doorButton;

    public bool colliding;

    int playersColliding = 0;

    public float bottomBound;
    public float upperBound;

    public Vector3 position;

    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        position = transform.position;
    }

    void FixedUpdate()
    {
        // The bound is checked before the step, so it can be passed by up to one step; example: y
        // 4.95, upper 5, speed 0.1 gives 5.05.
        if (doorButton.GetComponent<TriggerScript>().colliding == true && transform.position.y < upperBound)
        {
            Vector3 temp = transform.position;
            temp.y = temp.y + speed;
            transform.position = temp;
        }
        else if ((transform.position.y > bottomBound && doorButton.GetComponent<TriggerScript>().colliding == false) && colliding == false)
        {
            Vector3 temp = transform.position;
            temp.y = temp.y - speed;
            transform.position = temp;
        }
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        

        if (collision.gameObject.tag == "RedPlayer")
        {
            colliding = true;
            playersColliding++;
        }

        if (collision.gameObject.tag == "BluePlayer")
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
            // Stays true while another player is still on the platform.
            colliding = playersColliding > 0;
        }

    }

    public void Rewind()
    {
        colliding = false;
        transform.position = position;
    }
}
