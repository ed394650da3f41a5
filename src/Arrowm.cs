using UnityEngine;

/// <summary>
/// Guide arrow: turns towards the current parking zone every frame.
/// </summary>
public class Arrowm : MonoBehaviour
{
    public Transform target;

    void Update()
    {
        if (target != null)
        {
            transform.LookAt(target);
        }
    }
}
