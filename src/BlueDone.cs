/*
 * Pulls the blue player onto a "BlueFinish" object once it touches it. Entering contact marks the
 * Movement component done and stops the body. While contact lasts, each step slides x by 0.1
 * toward the finish until it is within 0.1, then sets done.
 */
using UnityEngine;

public class BlueDone : MonoBehaviour
{
    Rigidbody2D rbGo;
    public bool done = false;
    // Start is called before the first frame update
    void Start()
    {
        rbGo = this.gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "BlueFinish" && done == false)
        {
            this.gameObject.GetComponent<Movement>().done = true;
            rbGo.velocity = Vector3.zero;
        }
    }
    public void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "BlueFinish" && done == false)
        {
            float dif = collision.gameObject.transform.position.x - this.gameObject.transform.position.x;
           Vector3 pos = this.transform.position;
            if (dif < 0f)
            {
                pos.x -= 0.1f;
                this.transform.position = pos;
            } else
            {
                pos.x += 0.1f;
                this.transform.position = pos;
            }
            // Example: finish at x 1.0 and player at 0.75 gives 0.85, then 0.95, then a gap of
            // 0.05 ≤ 0.1, so done is set and later contacts skip this block.
            if (Mathf.Abs(collision.gameObject.transform.position.x - this.gameObject.transform.position.x) <= 0.1)
            {
                done = true;
                rbGo.velocity = Vector3.zero;
            }
        }
    }
}
