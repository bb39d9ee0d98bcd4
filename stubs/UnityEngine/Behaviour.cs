// Stand-in for Unity's Behaviour: a component that can be enabled (OnEnable) and disabled (OnDisable).
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (value) LifeCycle.TryEnable(this);
				else LifeCycle.Disable(this);
			}
		}

		public bool isActiveAndEnabled => isEnabled && go != null && go.activeInHierarchy;
	}
}
