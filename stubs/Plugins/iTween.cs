// Stand-in for the iTween animation asset: MoveTo moves an object in a straight line to a point over
// the time given, one step each frame; a new move on the same object replaces the old one.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float duration, elapsed;

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Object.Destroy(target.GetComponent<iTween>());
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = position;
        tween.duration = time;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        bool arrived = elapsed >= duration - 0.001f;     // frame times add up with rounding.
        transform.position = arrived ? to : Vector3.Lerp(from, to, elapsed / duration);
        if (arrived)
        {
            Engine.Say(name + " moved to " + to);
            Destroy(this);
        }
    }
}
