// Stands in for DOTween (DG.Tweening), the tween engine asset: tweens and sequences that move values over
// scaled time, run frame by frame by a hidden runner object.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public enum Ease { InSine, OutSine, InOutSine, InQuad, OutQuad }

	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal float delay, elapsed;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onComplete;
		internal bool completed;

		internal abstract float Duration { get; }
		internal float Full { get { return delay + Duration; } }
		// Reached the end, allowing for the rounding of summed frame times.
		internal bool AtEnd(float time) { return time >= Full - 1e-4f; }

		// Puts the tween at `time` seconds after it was started (its delay included).
		internal void Goto(float time)
		{
			if (completed || time < delay) return;
			float d = Duration;
			float t = d > 0f && !AtEnd(time) ? Mathf.Clamp01((time - delay) / d) : 1f;
			Apply(Eased(t), Mathf.Min(time - delay, d));
			if (AtEnd(time)) {
				completed = true;
				if (onComplete != null) onComplete();
			}
		}

		internal abstract void Apply(float easedT, float localTime);

		float Eased(float t)
		{
			switch (ease) {
				case Ease.InSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
				case Ease.OutSine: return Mathf.Sin(t * Mathf.PI / 2f);
				case Ease.InOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1f) / 2f;
				case Ease.InQuad: return t * t;
				default: return 1f - (1f - t) * (1f - t);   // OutQuad, DOTween's default ease
			}
		}
	}

	public sealed class Tweener : Tween
	{
		readonly UnityEngine.Object target;
		readonly float duration;
		readonly Func<Action<float>> start;   // reads the start value when the tween starts; gives the setter
		Action<float> set;

		internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> start)
		{
			this.target = target; this.duration = duration; this.start = start;
		}

		internal override float Duration { get { return duration; } }
		internal bool TargetGone { get { return target == null; } }

		internal override void Apply(float easedT, float localTime)
		{
			if (TargetGone) return;
			if (set == null) set = start();
			set(easedT);
		}
	}

	public sealed class Sequence : Tween
	{
		internal readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
		internal float lastStart;

		internal override float Duration
		{
			get { float d = 0f; foreach (var i in items) d = Mathf.Max(d, i.Key + i.Value.Full); return d; }
		}

		// A sequence's own ease is accepted, but its timeline runs linear, so its items start at their
		// positions in seconds.
		internal override void Apply(float easedT, float localTime)
		{
			if (AtEnd(localTime + delay)) localTime = float.MaxValue;   // the end: every item completes
			foreach (var i in items.ToArray())
				if (localTime >= i.Key) i.Value.Goto(localTime - i.Key);
		}

		internal Sequence Add(float at, Tween t)
		{
			DOTween.Runner.tweens.Remove(t);
			items.Add(new KeyValuePair<float, Tween>(at, t));
			lastStart = at;
			return this;
		}
	}

	public static class DOTween
	{
		static TweenRunner runner;

		internal static TweenRunner Runner
		{
			get {
				if (runner == null) {
					var go = new GameObject("[DOTween]");
					UnityEngine.Object.DontDestroyOnLoad(go);
					runner = go.AddComponent<TweenRunner>();
				}
				return runner;
			}
		}

		public static Sequence Sequence() { return Start(new Sequence()); }

		internal static T Start<T>(T t) where T : Tween { Runner.tweens.Add(t); return t; }
	}

	// The hidden runner: advances every started tween by the scaled frame time.
	internal class TweenRunner : MonoBehaviour
	{
		internal readonly List<Tween> tweens = new List<Tween>();

		void Update()
		{
			foreach (var t in tweens.ToArray()) {
				var tweener = t as Tweener;
				if (tweener != null && tweener.TargetGone) { tweens.Remove(t); continue; }
				t.elapsed += Time.deltaTime;
				if (t.AtEnd(t.elapsed)) tweens.Remove(t);
				t.Goto(t.elapsed);
			}
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

		public static Sequence Append(this Sequence s, Tween t) { return s.Add(s.Duration, t); }
		public static Sequence Join(this Sequence s, Tween t) { return s.Add(s.lastStart, t); }
		public static Sequence Insert(this Sequence s, float atPosition, Tween t) { return s.Add(atPosition, t); }

		public static Sequence PrependInterval(this Sequence s, float interval)
		{
			for (int i = 0; i < s.items.Count; i++)
				s.items[i] = new KeyValuePair<float, Tween>(s.items[i].Key + interval, s.items[i].Value);
			s.lastStart += interval;
			s.items.Add(new KeyValuePair<float, Tween>(0f, new Tweener(null, interval, () => v => { })));
			return s;
		}
	}

	public static class ShortcutExtensions
	{
		static Tweener To(UnityEngine.Object target, float duration, Func<Action<float>> start)
		{
			return DOTween.Start(new Tweener(target, duration, start));
		}

		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return To(target, duration, () => {
				float from = target.color.a;
				return t => { var c = target.color; c.a = Mathf.LerpUnclamped(from, endValue, t); target.color = c; };
			});
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration)
		{
			return To(target, duration, () => {
				float from = target.position.y;
				return t => { var p = target.position; p.y = Mathf.LerpUnclamped(from, endValue, t); target.position = p; };
			});
		}

		public static Tweener DOValue(this Slider target, float endValue, float duration)
		{
			return To(target, duration, () => {
				float from = target.value;
				return t => target.value = Mathf.LerpUnclamped(from, endValue, t);
			});
		}

		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
		{
			return To(target, duration, () => {
				Vector2 from = target.anchoredPosition;
				return t => target.anchoredPosition = from + (endValue - from) * t;
			});
		}
	}
}
