// Stand-in for Unity's ScriptableObject: a data asset (made with CreateInstance or loaded by Resources.Load).
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			var so = (T)System.Activator.CreateInstance(typeof(T), true);
			Messages.Send(so, "Awake");
			Messages.Send(so, "OnEnable");
			return so;
		}
	}
}
