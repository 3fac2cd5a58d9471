/*
 * Shows the result of one attack on the HUD and starts the hero's animation. InitMatch updates the
 * boss HP label and slider, pops a combo caption by tier and a kill count, stores the numbers, and
 * raises _isAtk. The next FixedUpdate consumes that flag to call HeroControl.StartAnimation,
 * StartHUD then shows the stored damage, and GetIsAnimation reports whether both characters are
 * idle.
 */
using UnityEngine;

public class MatchControl : MonoBehaviour {

		public UILabel _bossDamage;

		public UILabel _desc1;
		public UILabel _combo1;

		public UILabel _desc2;
		public UILabel _combo2;

		public UILabel _kill;

		public UILabel _uiLabelBossHP;
		public UISprite _uiSpriteBossHP;
		
		public BossControl _bossControl;
		public HeroControl _heroControl;

		/// <summary>
		/// Set by InitMatch and cleared by FixedUpdate, so StartAnimation runs once per InitMatch
		/// call.
		/// </summary>
		private bool _isAtk;
		private float _bossHittedTime = 0.0f;
		private float _bossHittedMaxTime = 0.33f;

		private float _heroAtkTime = 0.0f;
		private float _heroAtkMaxTime = 1.0f;

		private float _heroAtkPointTime = 0.0f;
		private float _heroAtkPointMaxTime = 0.66f;

		private int _hp;
		private int _remainingHP;
		private int _boss_hp;

		void Start () {
		
		}

		/// <summary>
		/// Shows _hp from the last InitMatch call; before any call it reads -0.
		/// </summary>
		public void StartHUD(){
				
				_bossDamage.text = "-"+_hp;
				TweenScale _ts = _bossDamage.GetComponent<TweenScale>();
				_ts.from = new Vector3(0.01f,0.01f,0);
				_ts.to = new Vector3(0.03f,0.03f,0);
				_ts.ResetToBeginning();
				_ts.Play();
		
		}

		public void InitMatch(int hp,int remainingHP,int boss_hp,float combo_coefficient,int kill){

				// Zero or negative remaining HP shows as 0 on both label and slider. Otherwise the
				// slider gets the fraction, so 300 of 1200 gives 0.25.
				if (remainingHP > 0) {
						_uiLabelBossHP.text = remainingHP + "/" + boss_hp;
						_uiSpriteBossHP.GetComponent<UISlider>().value = (float)remainingHP/boss_hp;
				} else {
						_uiLabelBossHP.text = "0/" + boss_hp;
						_uiSpriteBossHP.GetComponent<UISlider>().value = 0.0f;
				}

				// A coefficient of 1.5 or more uses the second caption pair, 1.2 up to 1.5 uses
				// the first, and anything below 1.2 shows no caption.
				if(combo_coefficient >= 1.5f){
						_desc2.text = "Unbelievable";
						_combo2.text = "combo "+combo_coefficient;

						TweenScale _ts = _desc2.GetComponent<TweenScale>();
						_ts.from = new Vector3(0.5f,0.5f,0);
						_ts.to = new Vector3(2.0f,2.0f,0);
						_ts.ResetToBeginning();
						_ts.Play();

						_ts = _combo2.GetComponent<TweenScale>();
						_ts.from = new Vector3(0.01f,0.01f,0);
						_ts.to = new Vector3(0.03f,0.03f,0);
						_ts.ResetToBeginning();
						_ts.Play();

				}else if(combo_coefficient >= 1.2f){
						
						_desc1.text = "Good";
						_combo1.text = "combo "+combo_coefficient;
						
						TweenScale _ts = _desc1.GetComponent<TweenScale>();
						_ts.from = new Vector3(0.5f,0.5f,0);
						_ts.to = new Vector3(2.0f,2.0f,0);
						_ts.ResetToBeginning();
						_ts.Play();

						_ts = _combo1.GetComponent<TweenScale>();
						_ts.from = new Vector3(0.01f,0.01f,0);
						_ts.to = new Vector3(0.03f,0.03f,0);
						_ts.ResetToBeginning();
						_ts.Play();
				}

				if(kill > 0){
						_kill.text = "Kill x"+kill;
						TweenScale _ts = _kill.GetComponent<TweenScale>();
						_ts.from = new Vector3(0.01f,0.01f,0);
						_ts.to = new Vector3(0.02f,0.02f,0);
						_ts.ResetToBeginning();
						_ts.Play();
				}

				_hp = hp;
				_remainingHP = remainingHP;
				_boss_hp = boss_hp;
						
				_isAtk = true;
		}

		public void InitLabelBossHP(int hp){
		
				_uiLabelBossHP.text = hp+"/"+hp;
		}

		/// <summary>
		/// Returns true only when neither the boss nor the hero is animating.
		/// </summary>
		public bool GetIsAnimation(){

				if(_bossControl.GetIsAnimation() || _heroControl.GetIsAnimation()){
						return false;
				}else{
						return true;
				}
		}

		void FixedUpdate(){
				
				if(_isAtk){
						_heroControl.StartAnimation();
						_isAtk = false;
				}
		}
	



}
