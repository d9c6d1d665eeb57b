using UnityEngine;

public class ButtonScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Zero scale hides the button without deactivating it. turnVisible assumes the original scale
    /// was 1,1,1.
    /// </summary>
    public void turnInvisible()
    {
        this.transform.localScale = new Vector3(0f, 0f, 0f);
    }
    public void turnVisible()
    {
        this.transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
