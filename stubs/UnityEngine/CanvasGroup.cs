// Stand-in for Unity's CanvasGroup: whether the UI below takes input.
namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		public bool blocksRaycasts = true;
		public bool interactable = true;
	}
}
