/*
 * Stops the red player at the red finish. On contact, it freezes Movement input and zeroes
 * velocity. On each later contact step, it nudges x by 0.1 toward the finish until the two x
 * values are within 0.1, then stops nudging.
 */
using UnityEngine;

public class RedDone : MonoBehaviour
{

    private Rigidbody2D rbGo;

    private bool done = false;
    // Start is called before the first frame update
    void Start()
    {
        rbGo = gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {


        if (collision.gameObject.tag == "RedFinish" && done == false)
        {
            gameObject.GetComponent<Movement>().done = true;

            rbGo.velocity = Vector3.zero;

        }
    }
        
    public void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "RedFinish" && done == false)
        {
            float dif = collision.gameObject.transform.position.x - gameObject.transform.position.x;

            Vector3 pos = transform.position;

            if (dif < 0)
            {
                // Example: finish 0.35 to the right takes three nudges (0.25, 0.15, 0.05) before
                // the 0.1 test passes.
                pos.x -= 0.1f;
            }
            else
            {
                pos.x += 0.1f;
            }

            transform.position = pos;

            if(Mathf.Abs(collision.gameObject.transform.position.x - gameObject.transform.position.x) <= 0.1)
            {
                // Setting done stops both handlers from acting on further RedFinish contact.
                done = true;

                rbGo.velocity = Vector3.zero;
            }

}

        
    }

}
