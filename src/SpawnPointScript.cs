using UnityEngine;

/// <summary>
/// Hides and shows a marker by scale, keeping its Start scale so Appear restores the original size.
/// </summary>
public class SpawnPointScript : MonoBehaviour
{

    private Vector3 scale;

    // Start is called before the first frame update
    void Start()
    {

        scale = gameObject.transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Dissapear()
    {
        gameObject.transform.localScale = new Vector3(0, 0, 0);
    }

    public void Appear()
    {
        gameObject.transform.localScale = scale;
    }
}
