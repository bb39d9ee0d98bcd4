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
		public bool IsInvoking() => Scheduler.IsInvoking(this, null);
		public bool IsInvoking(string methodName) => Scheduler.IsInvoking(this, methodName);

		/// <summary>Runs the routine now up to its first yield, then with the frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) => Scheduler.Start(this, routine, null);

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			var m = Messages.Find(GetType(), methodName);
			if (m.Length == 0) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object[] args = m[0].GetParameters().Length == 1 ? new[] { value } : null;
			return Scheduler.Start(this, (IEnumerator)m[0].Invoke(this, args), methodName);
		}

		public void StopCoroutine(IEnumerator routine) => Scheduler.StopCoroutines(this, c => c.routine == routine);
		public void StopCoroutine(Coroutine routine) => Scheduler.StopCoroutines(this, c => c == routine);
		public void StopCoroutine(string methodName) => Scheduler.StopCoroutines(this, c => c.methodName == methodName);
		public void StopAllCoroutines() => Scheduler.StopCoroutines(this, null);

		public static void print(object message) => Debug.Log(message);
	}

	public class UnityException : System.Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
