// Stand-in for Unity's Invoke and coroutine scheduling: both run on scaled time (Time.timeScale 0 halts them).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Scheduler
	{
		const double Epsilon = 1e-6;

		sealed class Call
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
		}

		static readonly List<Call> invokes = new List<Call>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal static void Clear() { invokes.Clear(); coroutines.Clear(); }

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate) =>
			invokes.Add(new Call { owner = owner, method = method, due = Time.now + time, rate = rate });

		internal static void CancelInvoke(MonoBehaviour owner, string method) =>
			invokes.RemoveAll(c => c.owner == (object)owner && (method == null || c.method == method));

		/// <summary>Calls the invokes that are due (they go on while the object is inactive, as in Unity).</summary>
		internal static void RunInvokes()
		{
			foreach (Call call in invokes.ToArray())
			{
				for (int n = 0; n < 1000 && invokes.Contains(call) && call.due <= Time.now + Epsilon; n++)
				{
					if (call.owner.destroyed) { invokes.Remove(call); break; }
					if (call.rate > 0f) call.due += call.rate;
					else invokes.Remove(call);
					if (!Messages.Send(call.owner, call.method))
						Debug.LogError("Trying to Invoke method: " + call.owner.GetType().Name + "." + call.method + " couldn't be called.");
				}
			}
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)owner && (which == null || which(co))) co.done = true;
		}

		/// <summary>Resumes every coroutine whose wait is over.</summary>
		internal static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed) { co.done = true; continue; }
				if (Ready(co)) Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		static bool Ready(Coroutine co)
		{
			if (Time.frameCount < co.resumeFrame || Time.now + Epsilon < co.resumeTime) return false;
			if (co.waitFor is Coroutine inner) return inner.done;
			if (co.waitFor is AsyncOperation op) return op.isDone;
			return true;
		}

		static void Step(Coroutine co)
		{
			co.waitFor = null;
			co.resumeTime = 0;
			co.resumeFrame = Time.frameCount + 1;
			while (!co.done)
			{
				if (co.stack.Count == 0) { co.done = true; return; }
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { co.done = true; EngineHost.Report(e); return; }
				if (!moved) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) co.resumeTime = Time.now + w.seconds;
				else if (y is Coroutine || y is AsyncOperation) co.waitFor = y;
				return;
			}
		}
	}
}
