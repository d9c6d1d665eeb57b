/*
 * Raises a door by growing its height while its TriggerScript button reports contact, and lowers
 * it back to its start height on release. The bottom edge stays fixed in both directions.
 * backToStart restores the recorded position and scale.
 */
using UnityEngine;

public class RiseDoor : MonoBehaviour
{
    public GameObject doorButton;
    public bool colliding = false;
    [Range(0, 1)]
    [SerializeField] float doorSpeed;
    Vector3 startScale;
    bool objectColliding = false;
    public GameObject ground;
    [Range(0, 5)]
    [SerializeField] float doorbox;
    Vector3 startPosition;
    /// <summary>
    /// Growth stops once the door's centre y is no longer below this value.
    /// </summary>
    public float upperBound;
    // Start is called before the first frame update
    void Start()
    {
        startScale = this.transform.localScale;
        startPosition = this.transform.position;
    }

    void FixedUpdate()
    {
        // Example: doorSpeed 0.2 and height 1 at y 0 give a distance of -0.1. pos.y becomes 0.1
        // with height 1.2, and the bottom edge stays at -0.5.
        if (doorButton.GetComponent<TriggerScript>().colliding && (this.transform.position.y < upperBound))
        {
            Vector3 scale = this.transform.localScale;
            Vector3 pos = this.transform.position;
            Vector3 objectScale = this.transform.localScale;

            scale.y += doorSpeed;
            float bottomBefore = pos.y + objectScale.y / 2;
            float bottomAfter = pos.y + scale.y / 2;
            float distance = bottomBefore - bottomAfter;
            pos.y -= distance;
            this.transform.position = pos;
            this.transform.localScale = scale;
            return;  
        }
        // Shrinks back toward the start height once the button is released, stopping at it.
        if ((this.transform.localScale.y) > startScale.y && !doorButton.GetComponent<TriggerScript>().colliding)
        {
            Vector3 scale = this.transform.localScale;
            Vector3 pos = this.transform.position;
            Vector3 objectScale = this.transform.localScale;

            // Max stops the height at startScale.y. The centre drops by half the actual loss,
            // which keeps the bottom edge in place.
            scale.y = Mathf.Max(scale.y - doorSpeed, startScale.y);
            float bottomBefore = (pos.y + objectScale.y / 2);
            float bottomAfter = (pos.y + scale.y / 2);
            float distance = bottomBefore - bottomAfter;
            pos.y -= distance;
            this.transform.localScale = scale;
            this.transform.position = pos;

        }
    }
    public void backToStart()
    {
        this.transform.position = startPosition;
        this.transform.localScale = startScale;
    }
}
