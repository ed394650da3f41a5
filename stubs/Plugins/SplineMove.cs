// Stand-in for the Simple Waypoint System's spline mover: moves its object along x until paused.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public float speed = 5;
        public bool paused { get; private set; }

        public void Pause()
        {
            paused = true;
        }

        public void Resume()
        {
            paused = false;
        }

        void Update()
        {
            if (!paused)
            {
                transform.position = transform.position + new Vector3(speed * Time.deltaTime, 0, 0);
            }
        }
    }
}
