// Stand-in for DOTween (DG.Tweening): scale and anchored-position tweens that advance with scaled
// time every frame and call OnComplete at their end.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear, InExpo, OutExpo }

	public delegate void TweenCallback ();

	public class Tween
	{
		internal Component target;
		internal float duration, elapsed;
		internal Action<float> apply;
		internal TweenCallback onComplete;

		internal void Tick (float dt)
		{
			if (!target) { Engine.ticks.Remove (Tick); return; }
			elapsed += dt;
			float t = duration <= 0f ? 1f : Math.Min (1f, elapsed / duration);
			apply (t);
			if (t < 1f) return;
			Engine.ticks.Remove (Tick);
			if (onComplete != null) onComplete ();
		}
	}

	public class Tweener : Tween { }

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T> (this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

		/// <summary>
		/// The ease is ignored, so every tween here moves linearly; DOTween applies the chosen
		/// curve and defaults to OutQuad when none is set.
		/// </summary>
		public static T SetEase<T> (this T t, Ease ease) where T : Tween { return t; }
	}

	public static class ShortcutExtensions
	{
		static Tweener To (Component target, float duration, Action<float> apply)
		{
			Tweener t = new Tweener { target = target, duration = duration, apply = apply };
			Engine.ticks.Add (t.Tick);
			return t;
		}

		static float Lerp (float a, float b, float t) { return a + (b - a) * t; }

		public static Tweener DOScaleX (this Transform target, float endValue, float duration)
		{
			float from = target.localScale.x;
			return To (target, duration, t => target.localScale.x = Lerp (from, endValue, t));
		}

		public static Tweener DOScale (this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.localScale;
			return To (target, duration, t => target.localScale = new Vector3 (Lerp (from.x, endValue.x, t), Lerp (from.y, endValue.y, t), Lerp (from.z, endValue.z, t)));
		}

		public static Tweener DOAnchorPos (this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			Vector2 from = target.anchoredPosition;
			return To (target, duration, t => target.anchoredPosition = new Vector2 (Lerp (from.x, endValue.x, t), Lerp (from.y, endValue.y, t)));
		}
	}
}
