// Stand-in for Unity's MonoBehaviour: the base of scripts, with Invoke by method name and coroutines.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Scheduler.AddInvoke(this, methodName, time, 0f);

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			if (repeatRate <= 0.00001f) throw new UnityException("Invoke repeat rate has to be larger than 0.00001F)");
			Scheduler.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke() => Scheduler.CancelInvoke(this, null);
		public void CancelInvoke(string methodName) => Scheduler.CancelInvoke(this, methodName);

		/// <summary>Runs the routine now up to its first yield, then with the frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) => Scheduler.Start(this, routine);

		public Coroutine StartCoroutine(string methodName)
		{
			var m = Messages.Find(GetType(), methodName);
			if (m.Length == 0) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return Scheduler.Start(this, (IEnumerator)m[0].Invoke(this, null));
		}

		public void StopCoroutine(IEnumerator routine) => Scheduler.StopCoroutines(this, c => c.routine == routine);
		public void StopAllCoroutines() => Scheduler.StopCoroutines(this, null);
	}

	public class UnityException : System.Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
