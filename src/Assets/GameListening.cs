/*
 * Receives callbacks from UI and tweens in the battle and home scenes. OnSpriteButton counts calls
 * until the number reaches GameControl's chain length, then triggers DoneDragEnd once and restarts
 * the count. The Tween handlers clear battle labels or reset the boss sprite position. OnStartGame
 * copies the current map marker into last_game_section, so the home map animates from it on the
 * next visit.
 */
using UnityEngine;

public class GameListening : MonoBehaviour {
	/// <summary>
	/// Counts callbacks across a single chain. It is reset only when the count matches the chain
	/// length.
	/// </summary>
	private int _index;
	public UISprite _bossHitted;
	public UILabel _LabelBossDamage,_LabelCombo1,_LabelCombo2,_LabelKill,_LabelDesc1,_LabelDesc2;
	//宝石点击监听处理;
	public void OnSpriteButton () {
		GameControl gameControl = GameObject.Find("PanelGrid").GetComponent<GameControl>();
		print("OnSpriteButton"+name+","+_index+","+gameControl.GetIndex());
		_index++;
		// An exact equality is required: if the count ever passes the chain length, it never
		// matches again until the chain length grows to meet it.
		if (_index == gameControl.GetIndex())
		{
			gameControl.DoneDragEnd();
			_index = 0;
		}
		
	}
    //首页英雄动画
	public void TweenTest () {
		TweenPosition tweenPosition = GameObject.Find("Sprite1").GetComponent<TweenPosition>();
		tweenPosition.from = GameObject.Find("Sprite1").GetComponent<UISprite>().transform.localPosition;
		tweenPosition.Play(true);
		print("TweenTest");
	}
    //BOSS受击效果
	public void TweenHitted() {
		// Puts the boss sprite back at this fixed position after its hit offset.
		_bossHitted.transform.localPosition = new Vector3(372,424,0F);
	}
    //战斗显示信息动画
    public void TweenLabelBossDamage(){
		_LabelBossDamage.text = string.Empty;
	}
	public void TweenLabelCombo1(){
		_LabelCombo1.text = string.Empty;
	}
	public void TweenLabelCombo2(){
		_LabelCombo2.text = string.Empty;
	}
	public void TweenLabelKill(){
		_LabelKill.text = string.Empty;
	}
	public void TweenLabelDesc1(){
		_LabelDesc1.text = string.Empty;
	}
	public void TweenLabelDesc2(){
		_LabelDesc2.text = string.Empty;
	}
    //关闭退出
	public void OnClose(){
		Application.LoadLevel(1);
	}
    //出发开始游戏动画
	public void OnStartGame () {
		string current_game_section = PlayerPrefs.GetString("current_game_section_1");
		string last_game_section = PlayerPrefs.GetString("last_game_section");
		// Home tweens the hero from last_game_section to current_game_section, so this makes the
		// next visit start from the marker just played.
		PlayerPrefs.SetString("last_game_section",current_game_section);
		SkeletonAnimation skeletonAnimation = GameObject.Find("SpriteHero").GetComponent<SkeletonAnimation>();
		skeletonAnimation.AnimationName = "Lee_Cong";
		skeletonAnimation.loop = true;
		skeletonAnimation.Reset();
	}
}
