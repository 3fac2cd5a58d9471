/*
 * A timed treasure that can be claimed once every 21600 seconds, which is 6 hours. Each frame,
 * Update reads the last claim time in whole seconds from the treasure_time string and shows either
 * the ready state or a countdown. OnClick, once ready, adds 100 gold and stores the current time.
 */
using UnityEngine;

public class Treasure : MonoBehaviour {

		public UISprite _SpriteAperture;
		public UISprite _SpriteTreasure;
		public UILabel _LabelTime;
		public UILabel _LabelGold;
		public UISprite _SpriteRewards;

		private long  _time;


		public UILabel _labelGold;

	// Use this for initialization
		void Awake () {
		
				_LabelTime.text = string.Empty;
		
	
				print (System.DateTime.Now.Ticks);
		}

		void Start () {

		}

	// Update is called once per frame
	void Update () {
		
			
				// Main seeds this key with "0" on first launch, so the first claim is ready at
				// once; a missing or non-numeric value makes long.Parse throw.
				_time = long.Parse(PlayerPrefs.GetString("treasure_time"));
				if(System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond - _time >= 21600){

						_SpriteAperture.enabled = true;

						_SpriteRewards.spriteName = "buton_task_awark";
						_SpriteRewards.GetComponent<UIButton>().normalSprite = "buton_task_awark";

				}else{
			
						// For example, a claim made 3700 seconds ago leaves 17900 seconds, shown
						// as 4 hours, 58 minutes and 20 seconds.
						long _remaining = 21600 -(System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond - _time);  

						System.TimeSpan _ts = new System.TimeSpan(0,0,(int)_remaining);

						_SpriteRewards.enabled = false;

						_LabelTime.text = string.Empty + (int)_ts.TotalHours + "小时"+_ts.Minutes + "分钟"+_ts.Seconds +"秒\n每个6小时，可以领取一次";
						_SpriteAperture.enabled = false;
				}
	}

		void OnClick(){

				if(System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond - long.Parse(PlayerPrefs.GetString("treasure_time")) < 21600) return;
				int _gold = PlayerPrefs.GetInt("player_gold");
				_gold+=100;
				PlayerPrefs.SetInt("player_gold",_gold);
				_labelGold.text = string.Empty+_gold;

				_LabelGold.text = "获得金币 100";

				print ("OnClick"+long.Parse(PlayerPrefs.GetString("treasure_time")));
				PlayerPrefs.SetString("treasure_time", (System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond).ToString());
		}
}
