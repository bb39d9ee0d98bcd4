// Stand-in for Unity's physics queries and bodies (Ray, RaycastHit, LayerMask, Physics, Rigidbody).
namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }

		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics
	{
		// The nearest enabled collider sphere (triggers too, as Unity's default) on the masked layers that the ray meets.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (var go in EngineHost.Objects)
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (var c in go.GetComponents<Collider>())
				{
					if (!c.enabled) continue;
					Vector3 toCentre = c.transform.position - ray.origin;
					float along = Vector3.Dot(toCentre, ray.direction);
					float missSqr = toCentre.sqrMagnitude - along * along;
					if (missSqr > c.radius * c.radius) continue;
					float d = along - Mathf.Sqrt(c.radius * c.radius - missSqr);
					if (d < 0f) d = along + Mathf.Sqrt(c.radius * c.radius - missSqr);
					if (d < 0f || d > maxDistance || (found && d >= hitInfo.distance)) continue;
					hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * d, distance = d };
					found = true;
				}
			}
			return found;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1f;
		public Vector3 velocity;

		// A force for one physics step changes the velocity (no solver here moves the body).
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}
	}
}
