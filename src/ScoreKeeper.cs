using UnityEngine;
using UnityEngine.UI;

public class ScoreKeeper : MonoBehaviour
{

    public GameObject basicPoint;
    public Text text;


    // Start is called before the first frame update
    void Start()
    {
        // The score text is set once at Start and doesn't update as points are collected.
        text.text = "= " + basicPoint.GetComponent<BasicPoint>().returnPoints();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
