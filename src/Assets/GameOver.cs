/*
 * Shows the battle result from PlayerPrefs written by GameControl.GameOver. A negative
 * game_over_they swaps in the loss sprites and hides the monster count and gold; otherwise the
 * count is shown. Both buttons return to scene 1.
 */
using UnityEngine;

public class GameOver : MonoBehaviour 
{
	public UILabel _labelThey;
	public UISprite _spriteBG,_spriteReward,_spriteGold;
	public UILabel[] _gen;
	public UILabel _gold;
    //怪物多少个
	private int _they;
	public UISprite _SpriteAperture;
	void Awake(){
		_they = PlayerPrefs.GetInt("game_over_they");
	}
	void Start () {
		if (_they < 0) {
			_spriteBG.spriteName = "imgae_success_bg1";
			_spriteReward.spriteName = "image_reward_bg2";
			// The gold sprite is hidden by moving it off screen rather than disabling it.
			_spriteGold.transform.localPosition = new Vector3(1000,1000,0F);
			_labelThey.enabled = false;
			_SpriteAperture.enabled = false;
		}else{
			_labelThey.text = _they.ToString();
		}
		for(int i = 0;i <= 4;i++)
		{
			int energy_sum_count = PlayerPrefs.GetInt("energy_sum_count_"+i);
			// These are this battle's gem totals per type, not the cumulative counts.
			_gen[i].text = "x"+energy_sum_count;
		}
	}
	//确定按钮返回首页
	public void OnReturn () {
		Application.LoadLevel(1);
	}
	//领取完成领取后跳转回首页
	public void OnRewards () {
		Application.LoadLevel(1);
	}
}
