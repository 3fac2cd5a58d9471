/*
 * Shows the boss hit effect: StartAnimation arms a timer, the next FixedUpdate starts
 * MatchControl's damage HUD and replays the hit sprite's TweenPosition, and the state clears after
 * 0.33 seconds.
 */
using UnityEngine;

public class BossControl : MonoBehaviour 
{
	//BOSS受击最大时间
	private float _hittedMaxTime = 0.33F;
	//动画是否开始动作
	private bool _isAnimation;
	//动画执行时间
	private float _elapsedTime;
	//BOSS受击图片
	public UISprite _bossHitted;
	//对战模块控制，显示伤害
	public MatchControl _matchControl;
	
	public void StartAnimation() {
		InitData();
		_isAnimation = true;
	}
	//动画是否已经执行完毕
	public bool GetIsAnimation(){
		return _isAnimation;
	}
	
	private void InitData() {
		_isAnimation = false;
		_elapsedTime = 0;
	}
	
	private void FixedUpdate () {
		if(_isAnimation){
			
			// Elapsed time is zero only on the first tick after StartAnimation, so this runs once
			// per hit.
			if(_elapsedTime <= 0){
				_matchControl.StartHUD();
				TweenPosition tweenPosition = _bossHitted.GetComponent<TweenPosition>();
				tweenPosition.ResetToBeginning();
				tweenPosition.Play(true);
			}
			
			if(_elapsedTime >= _hittedMaxTime){
				InitData();
			}
			_elapsedTime += Time.deltaTime;
		}
	}
}
