using UnityEngine;

public class ButtonDone : MonoBehaviour
{
    public int buttonClick;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The object is destroyed on exactly the second press. The count persists only within this
    /// instance.
    /// </summary>
    public void buttonPressed()
    {
        buttonClick += 1;
        if (buttonClick == 2)
        {
            Destroy(this.gameObject);
        }
    }
}
