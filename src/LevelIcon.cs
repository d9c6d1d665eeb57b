/*
 * Greys out and disables a level-select button unless the level reported by LevelSelect on the
 * Main Camera is at least this icon's level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelIcon : MonoBehaviour
{

    public int level;

    // Start is called before the first frame update
    void Start()
    {
        // Example: returnLevel 3 with level 4 gives a grey, disabled icon; level 3 or lower stays
        // white and clickable.
        if (GameObject.Find("Main Camera").GetComponent<LevelSelect>().returnLevel() < level)
        {
            gameObject.GetComponent<Image>().color = Color.gray ;

            setOff();
        }
        else
        {
            gameObject.GetComponent<Image>().color = Color.white;

            setOn();
        }
        

    }

    public void setOff()
    {
        gameObject.GetComponent<Button>().interactable = false;
    }

    public void setOn()
    {
        gameObject.GetComponent<Button>().interactable = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        
    }
}
