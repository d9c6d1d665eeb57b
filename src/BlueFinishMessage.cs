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
    /// Any object other than the blue player clears the flag on entry, and any exit clears it too.
    /// </summary>
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "BluePlayer")
        {
            finish = true;

        }
        else
        {
            finish = false;
        }
    }
    public void OnCollisionExit2D(Collision2D collision)
    {
        finish = false;
    }
    public void end()
    {
        finish = false;
    }
}
