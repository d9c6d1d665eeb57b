using UnityEngine;

public class BlueFinishMessage : MonoBehaviour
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
    /// <summary>
    /// Only the blue player sets the flag on entry and clears it on exit.
    /// </summary>
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "BluePlayer")
        {
            finish = true;

        }
    }
    public void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "BluePlayer")
        {
            finish = false;
        }
    }
    public void end()
    {
        finish = false;
    }
}
