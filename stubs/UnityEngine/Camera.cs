// Stand-in for Unity's Camera and Light: the main camera lookup and a plain perspective ray.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (var go in EngineHost.Objects)
				{
					if (!go.activeInHierarchy || go.tag != "MainCamera") continue;
					var cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled) return cam;
				}
				return null;
			}
		}

		// A ray from the camera through a pixel of the screen (Screen.width x Screen.height).
		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float x = (2f * position.x / Screen.width - 1f) * h * Screen.width / Screen.height;
			float y = (2f * position.y / Screen.height - 1f) * h;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}
	}

	public class Light : Behaviour {}
}
