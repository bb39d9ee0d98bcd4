// Stands in for Opsive Third Person Controller's RigidbodyCharacterController on the player: it walks the
// player over the ground the way the move stick points (Control Freak's Horizontal and Vertical axes), at a
// walking speed. It has no physics, animation or camera-relative turning.
using UnityEngine;

namespace Opsive.ThirdPersonController
{
	public class RigidbodyCharacterController : MonoBehaviour
	{
		public float speed = 3f;   // metres a second, with the stick pushed all the way

		void Update()
		{
			var input = new Vector3(CFInput.GetAxis("Horizontal"), 0f, CFInput.GetAxis("Vertical"));
			if (input.sqrMagnitude > 1f) input = input.normalized;
			transform.position += input * speed * Time.deltaTime;
		}
	}
}
