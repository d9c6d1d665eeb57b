using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the leaderboard scene by name, so that scene must be in the build settings under exactly
/// that name.
/// </summary>
public class GoToNewScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void changeScene() {
        SceneManager.LoadScene("Leaderboard");
    }

}
