// Stand-in for DOTween (DG.Tweening): tweens run on the player loop through a hidden driver object, with the usual
// delay / ease / loops / callbacks; at their end they set the end value and call OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public delegate T DOGetter<out T>();

	public delegate void DOSetter<in T>(T pNewValue);

	public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic }

	public enum LoopType { Restart, Yoyo }

	/// <summary>A running animation. Progress is (time since the delay) / duration, eased, per loop.</summary>
	public abstract class Tween
	{
		public object target;
		public object id;
		public float timeScale = 1;
		public TweenCallback onStart;
		public TweenCallback onUpdate;
		public TweenCallback onStepComplete;
		public TweenCallback onComplete;
		public TweenCallback onKill;

		internal float duration;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal Ease ease = Ease.Unset;
		internal bool autoKill = true;
		internal bool isIndependentUpdate;
		internal bool playing = true;
		internal bool active = true;
		internal bool started;
		internal bool complete;
		internal float elapsed;
		internal int completedLoops;

		public bool IsActive() { return active; }

		public bool IsPlaying() { return active && playing && !complete; }

		public bool IsComplete() { return complete; }

		public float Duration(bool includeLoops = true)
		{
			// With infinite loops (loops below 0), this returns a single loop's duration even when
			// loops are included. DOTween returns Infinity in that case.
			return includeLoops && loops > 1 ? duration * loops : duration;
		}

		/// <summary>Reads the start value (first update after the delay).</summary>
		internal abstract void Startup();

		/// <summary>Writes the value at eased progress t (0..1) of loop number loop.</summary>
		internal abstract void Apply(float t, int loop);

		/// <summary>True once the target was destroyed; such tweens are killed silently.</summary>
		internal bool TargetIsGone()
		{
			UnityEngine.Object o = target as UnityEngine.Object;
			return (object)o != null && o == null;
		}

		internal void Advance(float deltaTime)
		{
			if (!active || !playing || complete)
				return;
			if (TargetIsGone())
			{
				TweenManager.Kill(this, false);
				return;
			}
			elapsed += deltaTime * timeScale;
			if (elapsed < delay)
				return;
			if (!started)
			{
				started = true;
				Startup();
				if (onStart != null)
					onStart();
			}
			float t = elapsed - delay;
			bool infinite = loops < 0;
			int loopCount = infinite ? int.MaxValue : Math.Max(1, loops);
			if (duration <= 0 || (!infinite && t >= duration * loopCount))
			{
				completedLoops = loopCount;
				Apply(EndFactor(loopCount - 1), loopCount - 1);
				if (onUpdate != null)
					onUpdate();
				complete = true;
				if (onStepComplete != null)
					onStepComplete();
				if (onComplete != null)
					onComplete();
				if (autoKill)
					TweenManager.Kill(this, false);
				return;
			}
			int loop = (int)(t / duration);
			while (completedLoops < loop)
			{
				completedLoops++;
				if (onStepComplete != null)
					onStepComplete();
			}
			float p = (t - loop * duration) / duration;
			if (loopType == LoopType.Yoyo && (loop & 1) == 1)
				p = 1 - p;
			Apply(Evaluate(p), loop);
			if (onUpdate != null)
				onUpdate();
		}

		float EndFactor(int lastLoop)
		{
			return loopType == LoopType.Yoyo && (lastLoop & 1) == 1 ? 0 : 1;
		}

		/// <summary>Jumps to the end: end value, OnComplete (infinite loops end at the current loop's end).</summary>
		internal void DoComplete()
		{
			if (!active || complete)
				return;
			if (!started)
			{
				started = true;
				Startup();
			}
			int lastLoop = loops < 0 ? completedLoops : Math.Max(1, loops) - 1;
			Apply(EndFactor(lastLoop), lastLoop);
			complete = true;
			if (onComplete != null)
				onComplete();
			if (autoKill)
				TweenManager.Kill(this, false);
		}

		float Evaluate(float p)
		{
			switch (ease)
			{
				case Ease.Linear: return p;
				case Ease.InSine: return 1 - (float)Math.Cos(p * Math.PI / 2);
				case Ease.OutSine: return (float)Math.Sin(p * Math.PI / 2);
				case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * p) - 1);
				case Ease.InQuad: return p * p;
				case Ease.InOutQuad: return p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p);
				case Ease.InCubic: return p * p * p;
				case Ease.OutCubic: return 1 - (1 - p) * (1 - p) * (1 - p);
				case Ease.InOutCubic: return p < 0.5f ? 4 * p * p * p : 1 - 4 * (1 - p) * (1 - p) * (1 - p);
				default: return 1 - (1 - p) * (1 - p); // OutQuad, DOTween's default ease
			}
		}
	}

	/// <summary>A tween of one value from its current value to an end value.</summary>
	public abstract class Tweener : Tween
	{
	}

	/// <summary>Tweener over a getter/setter pair with an unclamped linear interpolation function.</summary>
	internal sealed class ValueTweener<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly Func<T, T, float, T> lerp;
		readonly T endValue;
		T startValue;

		internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.lerp = lerp;
		}

		internal override void Startup()
		{
			startValue = getter();
		}

		internal override void Apply(float t, int loop)
		{
			setter(lerp(startValue, endValue, t));
		}
	}

	/// <summary>Shakes a value around its start with random offsets, back to the start at the end.</summary>
	internal sealed class ShakeTweener : Tweener
	{
		readonly DOGetter<Vector3> getter;
		readonly DOSetter<Vector3> setter;
		readonly Vector3 strength;
		readonly bool fadeOut;
		readonly bool snapping;
		readonly System.Random random = new System.Random();
		Vector3 startValue;

		internal ShakeTweener(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, Vector3 strength, bool snapping, bool fadeOut)
		{
			this.getter = getter;
			this.setter = setter;
			this.duration = duration;
			this.strength = strength;
			this.snapping = snapping;
			this.fadeOut = fadeOut;
			ease = Ease.Linear;
		}

		internal override void Startup()
		{
			startValue = getter();
		}

		internal override void Apply(float t, int loop)
		{
			if (t >= 1)
			{
				setter(startValue);
				return;
			}
			float k = fadeOut ? 1 - t : 1;
			Vector3 v = new Vector3(
				startValue.x + Offset(strength.x) * k,
				startValue.y + Offset(strength.y) * k,
				startValue.z + Offset(strength.z) * k);
			if (snapping)
				v = new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
			setter(v);
		}

		float Offset(float s)
		{
			return (float)(random.NextDouble() * 2 - 1) * s;
		}
	}

	/// <summary>Keeps the running tweens and advances them once per frame from the hidden driver object.</summary>
	internal static class TweenManager
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static DOTweenComponent driver;

		internal static T Add<T>(T t) where T : Tween
		{
			if (driver == null)
			{
				GameObject go = new GameObject("[DOTween]");
				go.hideFlags = HideFlags.HideAndDontSave;
				UnityEngine.Object.DontDestroyOnLoad(go);
				driver = go.AddComponent<DOTweenComponent>();
			}
			tweens.Add(t);
			return t;
		}

		internal static void Update(float deltaTime, float unscaledDeltaTime)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.active)
					t.Advance(t.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
			}
		}

		internal static void Kill(Tween t, bool complete)
		{
			if (!t.active)
				return;
			if (complete)
				t.DoComplete();
			if (!t.active)
				return;
			t.active = false;
			tweens.Remove(t);
			if (t.onKill != null)
				t.onKill();
		}

		internal static int KillTarget(object target, bool complete)
		{
			int n = 0;
			foreach (Tween t in tweens.ToArray())
			{
				if (t.active && (Equals(t.target, target) || Equals(t.id, target)))
				{
					Kill(t, complete);
					n++;
				}
			}
			return n;
		}

		internal static int KillAll(bool complete)
		{
			int n = 0;
			foreach (Tween t in tweens.ToArray())
			{
				Kill(t, complete);
				n++;
			}
			return n;
		}
	}

	/// <summary>The hidden driver: advances all tweens each frame.</summary>
	[AddComponentMenu("")]
	public class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			TweenManager.Update(Time.deltaTime, Time.unscaledDeltaTime);
		}
	}

	public static class DOTween
	{
		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return TweenManager.Add(new ValueTweener<float>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
		}

		public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
		{
			return TweenManager.Add(new ValueTweener<Vector2>(getter, setter, endValue, duration, (a, b, t) => new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t)));
		}

		public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return TweenManager.Add(new ValueTweener<Vector3>(getter, setter, endValue, duration, (a, b, t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t)));
		}

		public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return TweenManager.Add(new ValueTweener<Color>(getter, setter, endValue, duration, (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t)));
		}

		public static Tweener Shake(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, Vector3 strength, bool snapping, bool fadeOut)
		{
			return TweenManager.Add(new ShakeTweener(getter, setter, duration, strength, snapping, fadeOut));
		}

		/// <summary>Kills the tweens with this target or id; returns how many.</summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			return TweenManager.KillTarget(targetOrId, complete);
		}

		public static int KillAll(bool complete = false)
		{
			return TweenManager.KillAll(complete);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }

		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }

		public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }

		public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }

		public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }

		/// <summary>True runs the tween on unscaled time (not affected by Time.timeScale).</summary>
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }

		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }

		public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false) { TweenManager.Kill(t, complete); }

		public static void Complete(this Tween t) { t.DoComplete(); }

		public static T Pause<T>(this T t) where T : Tween { t.playing = false; return t; }

		public static T Play<T>(this T t) where T : Tween { t.playing = true; return t; }

		public static bool IsActive(this Tween t) { return t.active; }
	}

	/// <summary>The DO* shortcuts on Transform, RectTransform and Graphic. Each tween's target is the object it animates.</summary>
	public static class ShortcutExtensions
	{
		static float Snap(float v, bool snapping) { return snapping ? Mathf.Round(v) : v; }

		static Vector3 Snap(Vector3 v, bool snapping) { return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v; }

		static Vector2 Snap(Vector2 v, bool snapping) { return snapping ? new Vector2(Mathf.Round(v.x), Mathf.Round(v.y)) : v; }

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.To(() => target.position, x => target.position = Snap(x, snapping), endValue, duration).SetTarget(target);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.To(() => target.localPosition, x => target.localPosition = Snap(x, snapping), endValue, duration).SetTarget(target);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.To(() => target.localPosition.y,
				y => { Vector3 p = target.localPosition; target.localPosition = new Vector3(p.x, Snap(y, snapping), p.z); },
				endValue, duration).SetTarget(target);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.To(() => target.localScale, x => target.localScale = x, endValue, duration).SetTarget(target);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		/// <summary>Shakes localPosition by up to strength on each axis, fading out, then puts it back.</summary>
		public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
		{
			// vibrato and randomness are ignored here: every frame picks a fresh random offset
			// within strength on each axis, shrunk by fadeOut. DOTween's shake instead uses
			// vibrato for the number of shakes and randomness for their direction.
			return DOTween.Shake(() => target.localPosition, x => target.localPosition = x, duration, new Vector3(strength, strength, strength), snapping, fadeOut).SetTarget(target);
		}

		public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.To(() => target.anchoredPosition.x,
				x => target.anchoredPosition = new Vector2(Snap(x, snapping), target.anchoredPosition.y),
				endValue, duration).SetTarget(target);
		}

		public static Tweener DOFade(this UnityEngine.UI.Graphic target, float endValue, float duration)
		{
			return DOTween.To(() => target.color.a,
				a => { Color c = target.color; target.color = new Color(c.r, c.g, c.b, a); },
				endValue, duration).SetTarget(target);
		}

		/// <summary>Kills the tweens whose target is this component; returns how many.</summary>
		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}
	}
}
