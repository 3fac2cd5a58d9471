// 替身：Spine 的 SkeletonAnimation，只记下正在播放的动画
using UnityEngine;

/// <summary>
/// Reset is empty in this stub, whereas Spine's Reset rebuilds the skeleton and its animation
/// state.
/// </summary>
public class SkeletonAnimation : MonoBehaviour
{
	public string AnimationName;
	public bool loop;

	//重建骨骼：替身没有骨骼，AnimationName 就是所播的动画
	public void Reset()
	{
	}
}
