// Stand-in for the Unity engine's NavMeshAgent: moves its object straight toward the destination at its speed each frame, until stopped.
namespace UnityEngine.AI
{
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool hasDestination, stopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        public void Stop() { stopped = true; }

        void Update()
        {
            if (hasDestination && !stopped)
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}
