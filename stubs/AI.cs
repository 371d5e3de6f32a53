// A plain stand-in for the engine's navigation, not the engine: the agent walks in a straight line.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        private Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        // Called by EngineLoop once a frame.
        internal void Move(float deltaTime)
        {
            if (destination == null || isStopped) return;
            Vector3 target = destination.Value;
            float left = Vector3.Distance(transform.position, target);
            float step = speed * deltaTime;
            transform.position = left <= step ? target : (1f - step / left) * transform.position + (step / left) * target;
        }
    }
}
