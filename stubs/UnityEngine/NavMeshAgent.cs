// Stand-in for Unity's NavMeshAgent: walks its object straight toward the destination at `speed`.
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;

		Vector3 target;
		bool moving, stopped;

		// A new destination does not start the agent again after Stop(); Resume() does.
		public bool SetDestination(Vector3 target)
		{
			this.target = target;
			moving = true;
			return true;
		}

		public void Stop() { stopped = true; }

		public void Resume() { stopped = false; }

		internal override void EngineUpdate()
		{
			if (!moving || stopped) return;
			Vector3 from = transform.position;
			float step = speed * Time.deltaTime;
			transform.position = Vector3.Distance(from, target) <= step ? target : from + (target - from).normalized * step;
		}
	}
}
