using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial text that removes itself on the second buttonPressed call.
/// </summary>
public class TutorialScript : MonoBehaviour
{

    private Text textBox;

    public string s;

    public int pressCount;

    // Start is called before the first frame update
    void Start()
    {
        textBox = GetComponent<Text>();

        textBox.text = s;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void changeText(string s)
    {
        textBox.text = s;
    }

    public void buttonPressed()
    {
        pressCount++;

        // The check is equality, so only the second press destroys the text. Later counts can't
        // happen because the object is gone.
        if (pressCount == 2)
        {
            Destroy(gameObject);
        }
    }
}
