// Stand-in for Unity's UI controls (Selectable, Button, Slider): state and click listeners.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Selectable : Behaviour
	{
		public bool interactable = true;

		public bool IsActive() { return isActiveAndEnabled; }

		// As Unity: not interactable when any CanvasGroup above (or on) the control says so.
		public bool IsInteractable()
		{
			if (!interactable) return false;
			for (var t = transform; t != null; t = t.parent)
			{
				var group = t.GetComponent<CanvasGroup>();
				if (group != null && !group.interactable) return false;
			}
			return true;
		}
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent {}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		// Host side: a pointer click, as the event system delivers it. Only an active, interactable
		// button under canvas groups that all block raycasts takes the click. Returns whether it did.
		public bool Click()
		{
			if (!IsActive() || !IsInteractable()) return false;
			for (var t = transform; t != null; t = t.parent)
			{
				var group = t.GetComponent<CanvasGroup>();
				if (group != null && !group.blocksRaycasts) return false;
			}
			onClick.Invoke();
			return true;
		}
	}

	public class Slider : Selectable
	{
		// The value stays within 0..maxValue, as Unity clamps it (minValue is left at 0).
		float max = 1f, current = 0f;

		public float maxValue { get { return max; } set { max = value; current = Mathf.Clamp(current, 0f, max); } }
		public float value { get { return current; } set { current = Mathf.Clamp(value, 0f, max); } }
	}
}
