// 替身：NGUI 的补间动画（TweenPosition、TweenScale、TweenAlpha、TweenTransform）。代码播放才动，每帧移动数值，到头停下并执行接在结尾的处理
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	//关卡接上的结束处理
	public System.Action onFinished;
	float _factor, _direction = 1;

	protected UITweener()
	{
		// Starts disabled and moves only after Play; an enabled NGUI tweener plays by itself.
		enabled = false;
	}

	public void ResetToBeginning()
	{
		_factor = _direction > 0 ? 0 : 1;
	}

	public void Play(bool forward = true)
	{
		_direction = forward ? 1 : -1;
		enabled = true;
		OnPlay();
	}

	public void PlayForward()
	{
		Play(true);
	}

	protected virtual void OnPlay()
	{
	}

	protected abstract void Sample(float factor);

	protected void Update()
	{
		_factor = System.Math.Clamp(_factor + _direction * Time.deltaTime / duration, 0, 1);
		Sample(_factor);
		if (_factor != (_direction > 0 ? 1 : 0)) return;
		enabled = false;
		if (onFinished != null) onFinished();
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Sample(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1, value = 1;

	protected override void Sample(float factor)
	{
		// Only stores the value; NGUI's TweenAlpha applies it to the widget.
		value = from + (to - from) * factor;
	}
}

public class TweenTransform : UITweener
{
	public Transform from, to;
	Vector3 _start;

	//开始时记下 from 的位置
	protected override void OnPlay()
	{
		_start = from.localPosition;
	}

	protected override void Sample(float factor)
	{
		transform.localPosition = Vector3.Lerp(_start, to.localPosition, factor);
	}
}
