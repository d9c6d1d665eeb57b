using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    /// <summary>
    /// Static counter of completed levels, kept across scene loads.
    /// </summary>
    public static int levelsCompleted;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void changeScene()
    {
        levelsCompleted += 1;
        Debug.Log(levelsCompleted);
        // The first six calls load build index 8, and the seventh and later load the leaderboard.
        if (levelsCompleted < 7)
        {
            SceneManager.LoadScene(8);
        }
        else
        {
            SceneManager.LoadScene("Leaderboard");
        }
    }
}
