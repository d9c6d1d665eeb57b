using UnityEngine;

public class BasicPoint : MonoBehaviour
{
    /// <summary>
    /// Static, so the count is shared by every BasicPoint instance and survives scene reloads until
    /// the app exits.
    /// </summary>
    public static int points = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void incrementPoints()
    {
        points += 1;
        Debug.Log(points);
    }
    public int returnPoints()
    {
        return points;
    }
}
