/*
 * Slides the object's local position back and forth: a repeating timer toggles the direction every
 * delayTime seconds, and each frame moves a fraction of the remaining distance toward endPos or
 * startPos.
 */
using UnityEngine;

public class FB_animScript : MonoBehaviour
{
    public Vector3 startPos, endPos;
    public float delayTime;
    public float smooth;
    bool goBack,goForward;

    void Start()
    {
        goBack = false;
        goForward = false;
        // The first flip comes after 0.1 s and heads toward endPos. Until then neither flag is
        // set, so the object stays still.
        InvokeRepeating("flipDirection", 0.1f, delayTime);
    }
    void flipDirection()
    {
        if (!goBack)
        {
            goBack = true;
            goForward = false;
        }
        else if(goBack)
        {
            goBack = false;
            goForward = true;
        }
    }
    void Update()
    {
        if (goBack)
            transform.localPosition = Vector3.Lerp(transform.localPosition, endPos, Time.deltaTime * smooth);
        else if(goForward)
            transform.localPosition = Vector3.Lerp(transform.localPosition, startPos, Time.deltaTime * smooth);
    }
}
