// Stand-in for the NGUI-style tweens (UITweener, TweenAlpha): a factor runs from 0 to 1 over duration after delay and
// OnUpdate(factor, isFinished) applies it.
using UnityEngine;
using UnityEngine.UI;

/// <summary>Base of the tweens. A tween plays while enabled; Once stops (disables itself) at the end, Loop restarts,
/// PingPong turns around.</summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	/// <summary>Called once when a Once tween finishes.</summary>
	public System.Action onFinished;

	bool mStarted = false;
	float mStartTime = 0f;
	float mDuration = 0f;
	float mAmountPerDelta = 1000f;
	float mFactor = 0f;

	public float amountPerDelta
	{
		get
		{
			if (duration == 0f)
				return 1000f;
			if (mDuration != duration)
			{
				mDuration = duration;
				mAmountPerDelta = Mathf.Abs(1f / duration) * Mathf.Sign(mAmountPerDelta);
			}
			return mAmountPerDelta;
		}
	}

	public float tweenFactor
	{
		get { return mFactor; }
		set { mFactor = Mathf.Clamp01(value); }
	}

	protected virtual void Start()
	{
		Update();
	}

	protected void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? Time.unscaledTime : Time.time;
		if (!mStarted)
		{
			delta = 0;
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime)
			return;

		mFactor += duration == 0f ? 1f : amountPerDelta * delta;
		if (style == Style.Loop)
		{
			if (mFactor > 1f)
				mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
				mAmountPerDelta = -mAmountPerDelta;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= Mathf.Floor(mFactor);
				mAmountPerDelta = -mAmountPerDelta;
			}
		}

		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			if (onFinished != null)
				onFinished();
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	/// <summary>Plays towards the end (true) or the beginning (false) from the current factor.</summary>
	public void Play(bool forward)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward)
			mAmountPerDelta = -mAmountPerDelta;
		enabled = true;
		Update();
	}

	/// <summary>Back to the start of the current direction, delay included.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = amountPerDelta < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}

/// <summary>Fades from 'from' to 'to': the CanvasGroup's alpha when there is one, else the Graphic's colour alpha.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	bool mCached = false;
	CanvasGroup mGroup;
	Graphic mGraphic;

	public float value
	{
		get
		{
			Cache();
			if (mGroup != null)
				return mGroup.alpha;
			return mGraphic != null ? mGraphic.color.a : 1f;
		}
		set
		{
			Cache();
			if (mGroup != null)
				mGroup.alpha = value;
			else if (mGraphic != null)
			{
				Color c = mGraphic.color;
				mGraphic.color = new Color(c.r, c.g, c.b, value);
			}
		}
	}

	void Cache()
	{
		if (mCached)
			return;
		mCached = true;
		mGroup = GetComponent<CanvasGroup>();
		if (mGroup == null)
			mGraphic = GetComponent<Graphic>();
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Mathf.Lerp(from, to, factor);
	}
}
