/*
 * Stand-in for the engine's navigation agent: no navigation mesh and no obstacles; an enabled
 * agent walks straight to its destination at its speed and faces where it goes.
 */
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool moving;

        public float remainingDistance => moving ? Vector3.Distance(transform.position, destination) : 0;

        public bool SetDestination(Vector3 target)
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh.");
                return false;
            }
            destination = target;
            moving = true;
            return true;
        }

        internal void Move(float deltaTime)
        {
            if (!moving) return;
            var way = destination - transform.position;
            float step = speed * deltaTime;
            if (way.magnitude <= step)
            {
                transform.position = destination;
                moving = false;
                return;
            }
            transform.position += way.normalized * step;
            var flat = new Vector3(way.x, 0, way.z);
            if (flat.magnitude > 1e-3f) transform.rotation = Quaternion.LookRotation(flat);
        }
    }
}
