using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The static level field is the highest unlocked scene index, kept for the whole process and not
/// saved.
/// </summary>
public class LevelSelect : MonoBehaviour
{

    public static int level;
    public int levelCopy;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void changeScene(int scene)
    {
        // Loading a scene at or past the unlock mark unlocks the next one. Scenes 7 and 8 never
        // move it, and loading an earlier scene never lowers it.
        if (scene >= level && scene != 7 && scene != 8)
        {
            level = scene + 1;
        }
        SceneManager.LoadScene(scene);
    }

    public int returnLevel()
    {
        levelCopy = level;

        return levelCopy;
    }

}
