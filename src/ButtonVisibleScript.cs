/*
 * Sinks a button's visible part while its trigger reports contact and raises it again on release.
 * Start records the spawn position and picks which trigger component to poll. Update then moves
 * the part 0.01 per frame down or up, and Rewind snaps it back to the spawn point.
 */
using UnityEngine;

public class ButtonVisibleScript : MonoBehaviour
{
    public GameObject button;
    Vector3 startPosition;
    /// <summary>
    /// 0 polls TriggerScript, 2 polls TriggerRedScript and 1 polls TriggerBlueScript.
    /// </summary>
    int type;
    // Start is called before the first frame update
    void Start()
    {
        startPosition = this.transform.position;
        // The checks run in order, so an object with both TriggerScript and TriggerRedScript is
        // type 0, and one with neither falls to type 1.
        if (button.GetComponent<TriggerScript>() != null)
        {
            type = 0; return;
        } else if (button.GetComponent<TriggerRedScript>() != null)
        {
            type = 2; return;
        }
        else
            type = 1;

    }

    // Update is called once per frame
    void Update()
    {
        if (type == 0)
        {
            // While pressed it sinks only while its offset from the start is under 0.1, so about
            // ten steps of 0.01 reach the bottom. The offset compares localPosition.y with a
            // world-space start, and the two agree only when the parent adds no vertical offset.
            if (button.GetComponent<TriggerScript>().colliding && Mathf.Abs(this.transform.localPosition.y - startPosition.y) < 0.1)
            {
                Vector3 pos = this.transform.position;
                pos.y -= 0.01f;
                this.transform.position = pos;
                return;
            }
            // On release it rises while the offset is at least 0.01. Each step is per frame, not
            // per second.
            if (!button.GetComponent<TriggerScript>().colliding && Mathf.Abs(this.transform.localPosition.y - startPosition.y) >= 0.01)
            {
                Vector3 pos = this.transform.position;
                pos.y += 0.01f;
                this.transform.position = pos;
                return;
            }
        }
        else if (type == 1)
        {
            if (button.GetComponent<TriggerBlueScript>().colliding && Mathf.Abs(this.transform.localPosition.y - startPosition.y) < 0.1)
            {
                Vector3 pos = this.transform.position;
                pos.y -= 0.01f;
                this.transform.position = pos;
                return;
            }
            if (!button.GetComponent<TriggerBlueScript>().colliding && Mathf.Abs(this.transform.localPosition.y - startPosition.y) >= 0.01)
            {
                Vector3 pos = this.transform.position;
                pos.y += 0.01f;
                this.transform.position = pos;
                return;
            }
        }
        else
        {
            if (button.GetComponent<TriggerRedScript>().colliding && Mathf.Abs(this.transform.localPosition.y - startPosition.y) < 0.1)
            {
                Vector3 pos = this.transform.position;
                pos.y -= 0.01f;
                this.transform.position = pos;
                return;
            }
            if (!button.GetComponent<TriggerRedScript>().colliding && Mathf.Abs(this.transform.localPosition.y - startPosition.y) >= 0.01)
            {
                Vector3 pos = this.transform.position;
                pos.y += 0.01f;
                this.transform.position = pos;
                return;
            }
        }
    }
    /// <summary>
    /// Restores world position only; the next Update resumes the sink or rise from there.
    /// </summary>
    public void Rewind()
    {
        this.transform.position = startPosition;
    }
}
