/*
 * Plays one hero attack: StartAnimation arms it, and FixedUpdate switches the skeleton to the
 * attack clip. At 0.66 s it starts the boss reaction once, and at 1 s it returns to idle and
 * clears _isAnimation. GetIsAnimation reports true only while that sequence is running.
 */
using UnityEngine;

public class HeroControl : MonoBehaviour 
{
	private SkeletonAnimation sa;
	//英雄攻击最大时间
	private float _atkMaxTime = 1;
	//英雄攻击最大时间冻结点值
	private float _atkPointMaxTime = 0.66F;
	//冻结状态更新值
	private bool _isAtkPointMaxTime = true;
	//动画是否开始动作
	private bool _isAnimation;
	//动画执行时间
	private float _elapsedTime;
	//对战模块控制
	public UIPanel _boss;
	//怪物状态
	private BossControl _bossControl;
	private string _heroName = "Lee";
	void Start(){
		sa = GetComponent<SkeletonAnimation>();
		_bossControl = _boss.GetComponent<BossControl>();
	}
	
	public void StartAnimation() {
		InitData();
		_isAnimation = true;
	}
	//动画是否已经执行完毕
	public bool GetIsAnimation(){
		return _isAnimation;
	}
	
	private void InitData() {
		_isAtkPointMaxTime = true;
		_isAnimation = false;
		_elapsedTime = 0;
	}
	
	private void FixedUpdate () {
		if(_isAnimation){
			
			// The attack clip is set only on the first tick, while the elapsed time is still 0.
			if(_elapsedTime <= 0){
				sa.AnimationName = _heroName+"_Atk";
				sa.loop = false;
				sa.Reset();
			}
			
			if(_elapsedTime >= _atkPointMaxTime){
				// The flag makes the boss start only once, even though later ticks also pass 0.66
				// s.
				if (_isAtkPointMaxTime)
				{
					_bossControl.StartAnimation();
				}
				_isAtkPointMaxTime = false;
			}
			
			if(_elapsedTime >= _atkMaxTime){
				sa.AnimationName = _heroName+"_Idle";
				sa.loop = true;
				sa.Reset();
				// After this reset, the increment below still runs, leaving one tick of elapsed
				// time. StartAnimation zeroes it again before the next attack.
				InitData();
			}
			_elapsedTime += Time.deltaTime;
		}
	}
}
