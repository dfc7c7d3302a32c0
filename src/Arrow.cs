/*
 * Keeps this object turned each frame toward the scene object named finish.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    public GameObject Target;

    void Start()
    {
        Target = GameObject.Find("finish");
    }

    void Update()
    {
        transform.LookAt(Target.transform.position);
    }
}
