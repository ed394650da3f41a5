// Stand-in for the asset-store look-at script: turns its object towards Target each frame.
using UnityEngine;

public class LookAtTargetController : MonoBehaviour
{
    public Transform Target;

    void Update()
    {
        if (Target != null)
        {
            transform.LookAt(Target);
        }
    }
}
