// Stand-in for the waypoint kit: a path of waypoints, and a mover that walks its object along them, round and round, until stopped.
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints;
    }

    public class splineMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public float speed = 2;
        int next;
        bool stopped;

        public void Stop() { stopped = true; }
        public void Resume() { stopped = false; }

        void Update()
        {
            if (stopped || pathContainer == null || pathContainer.waypoints.Length == 0) return;
            Vector3 point = pathContainer.waypoints[next].position;
            transform.LookAt(point);
            transform.position = Vector3.MoveTowards(transform.position, point, speed * Time.deltaTime);
            if (transform.position == point) next = (next + 1) % pathContainer.waypoints.Length;
        }
    }
}
