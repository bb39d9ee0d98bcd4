// Stand-in for Unity's NavMeshAgent: walks its object straight toward the destination at `speed`.
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;

		Vector3 target;
		bool moving;

		// As the game relies on: a new destination starts the agent again after Stop().
		public bool SetDestination(Vector3 target)
		{
			this.target = target;
			moving = true;
			return true;
		}

		public void Stop() { moving = false; }

		internal override void EngineUpdate()
		{
			if (!moving) return;
			Vector3 from = transform.position;
			float step = speed * Time.deltaTime;
			transform.position = Vector3.Distance(from, target) <= step ? target : from + (target - from).normalized * step;
		}
	}
}
