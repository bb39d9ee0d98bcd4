// Stands in for Simple Waypoint System (SWS): a path of waypoints and the mover that walks its transform
// along one, frame by frame, raising reachedEnd at the last waypoint.
using UnityEngine;

namespace SWS
{
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints;
	}

	public class splineMove : MonoBehaviour
	{
		public float speed = 5f;        // units per second
		public bool reachedEnd;
		PathManager path;
		int next;

		public void SetPath(PathManager newPath)
		{
			path = newPath;
			next = 0;
			reachedEnd = false;
		}

		void Update()
		{
			if (path == null) return;
			float step = speed * Time.deltaTime;
			while (next < path.waypoints.Length) {
				Vector3 to = path.waypoints[next].position - transform.position;
				if (to.magnitude > step) {
					transform.position += to.normalized * step;
					return;
				}
				transform.position = path.waypoints[next].position;
				step -= to.magnitude;
				next++;
			}
			path = null;
			reachedEnd = true;
		}
	}
}
