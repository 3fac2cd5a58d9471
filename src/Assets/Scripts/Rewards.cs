/*
 * One task reward slot. The four-argument InitRewards stores the reward key and enables a claim
 * button with a 78x42 collider, while the text-only overload shows its label with the button
 * disabled. Clicking adds 200 gold, writes 1 under the key in PlayerPrefs, disables the button,
 * and has Home rebuild its tasks.
 */
using UnityEngine;

public class Rewards : MonoBehaviour {

		public UISprite _SpriteRewards;
		public UILabel _LabelRewards;

		public Home _home;	

		private int _rewardsType;
		private string _rewardsKey;

		public UILabel _labelGold;

	// Use this for initialization
		void Awake () {
	
				_LabelRewards.text = string.Empty;
				// Starts disabled; a zero-size collider is what blocks clicks here.
				_SpriteRewards.GetComponent<BoxCollider> ().size = Vector3.zero;
				_SpriteRewards.spriteName = "image_task_unawark";
				_SpriteRewards.GetComponent<UIButton> ().normalSprite = "image_task_unawark";
		}

		public void InitRewards(int type,string key,string text){

				print ("InitRewards1:"+text);
				_rewardsType = type;
				_rewardsKey = key;
				_LabelRewards.text = text;

				_SpriteRewards.GetComponent<BoxCollider>().size = new Vector3(78,42,0);
				_SpriteRewards.spriteName = "buton_task_awark";
				_SpriteRewards.GetComponent<UIButton>().normalSprite = "buton_task_awark";

		}

		public void InitRewards(string text){
				print ("InitRewards2:"+text);
				
				_LabelRewards.text = text;
				
				_SpriteRewards.GetComponent<BoxCollider>().size = Vector3.zero;
				_SpriteRewards.spriteName = "image_task_unawark";
				_SpriteRewards.GetComponent<UIButton>().normalSprite = "image_task_unawark";
		}
	
	// Update is called once per frame
		void Update () {
	
		}

		void Start(){
				
				
		}

		void OnClick(){
		
				int _gold = PlayerPrefs.GetInt("player_gold");
				_gold+=200;
				PlayerPrefs.SetInt("player_gold",_gold);
				_labelGold.text = string.Empty+_gold;

				print ("_rewardsKey:"+_rewardsKey);
				// The key is set only by the four-argument overload, so claiming depends on that
				// having run first.
				PlayerPrefs.SetInt (_rewardsKey, 1);
				InitRewards (string.Empty);
				_home.InitTask ();
		}
}
