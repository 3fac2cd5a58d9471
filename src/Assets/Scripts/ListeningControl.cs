/*
 * Handles this screen's button callbacks. Each panel is shown by moving it to the origin and
 * hidden by moving it 2000 units along x, with a shared transparent backdrop moved the same way.
 * Buying physical costs 300 gold and sets physical to 60, with the label and PlayerPrefs kept in
 * step. Other handlers count sprite-button presses against the grid's index, reload scene 1, or
 * switch the hero's animation.
 */
using UnityEngine;


public class ListeningControl : MonoBehaviour {

		/// <summary>
		/// Counts OnSpriteButton calls and goes back to 0 once it matches the grid's GetIndex
		/// value.
		/// </summary>
		int _index;

		public UILabel _labelPhysical;
		public UILabel _labelGold;
		public UISprite _SpriteTransparentBG;
		public UIPanel _PanelSkill;
		public UIPanel _PanelTask;
		public UIPanel _PanelTreasure;
		public UIPanel _PanelStore;
		public UIPanel _PanelIAP;

		public UIPanel _PanelPhysical;
		public UISprite _SpritePhysical;

		/// <summary>
		/// Needs a GameObject named PanelGrid with a GameControl. The call that brings the count up
		/// to GetIndex() runs DoneDragEnd and restarts the count; for example, with GetIndex() at
		/// 3, the third call triggers it.
		/// </summary>
		public void OnSpriteButton(){
				GameControl _gridControl = GameObject.Find("PanelGrid").GetComponent<GameControl>();
				print("OnSpriteButton"+name+","+_index+","+_gridControl.GetIndex());
				_index++;
				if(_index == _gridControl.GetIndex())
				{
						_gridControl.DoneDragEnd();
						_index=0;
						return;
				}
				
				
		}

		public void Test(){
				print("Test");
		}
		
		
		public void TweenTest(){

				TweenPosition _tweenPosition = GameObject.Find("Sprite1").GetComponent<TweenPosition>();
				_tweenPosition.from = GameObject.Find("Sprite1").GetComponent<UISprite>().transform.localPosition;
				_tweenPosition.Play (true);
				print("TweenTest");
		}

		public void OnClose(){

				Application.LoadLevel(1);
		}

		public void OnStartGame(){
				// Stores current_game_section_1 as last_game_section, then switches the hero to a
				// looping animation.
				string _current = PlayerPrefs.GetString("current_game_section_1");
				string _last = PlayerPrefs.GetString("last_game_section");
				PlayerPrefs.SetString("last_game_section",_current);
				SkeletonAnimation _hero = GameObject.Find("SpriteHero").GetComponent<SkeletonAnimation>();
				_hero.AnimationName = "Lee_Cong";
				_hero.loop = true;
				_hero.Reset();
			
		}

		void AddTransparentBG(){
				_SpriteTransparentBG.transform.localPosition = Vector3.zero;
		}

		void DelTransparentBG(){
				// Sets x to 2000, the hidden position shared by every panel in this class.
				_SpriteTransparentBG.transform.localPosition = new Vector3(2000,0,0);
		}

		public void OnPhysical(){

				AddTransparentBG ();
				int _gold = PlayerPrefs.GetInt("player_gold");
				// When physical already reads "60" or gold is under 300, the buy button becomes a
				// plain image with a zero-size collider; otherwise it gets a clickable 78x42
				// collider.
				if(_labelPhysical.text == "60" || _gold < 300){
						
						_SpritePhysical.spriteName = "image_strength_buy";
						_SpritePhysical.GetComponent<UIButton>().normalSprite = "image_strength_buy";
						_SpritePhysical.GetComponent<BoxCollider>().size = Vector3.zero;
				}
				else{
						
						_SpritePhysical.GetComponent<BoxCollider>().size = new Vector3(78,42,0);
						_SpritePhysical.spriteName = "button_strength_buy";
						_SpritePhysical.GetComponent<UIButton>().normalSprite = "button_strength_buy";
				}
				
				_PanelPhysical.transform.localPosition = Vector3.zero;
		}

		public void OnAddPhysical(){

				// Physical that is already full means nothing to buy. Otherwise 300 gold is
				// deducted, so 450 leaves 150.
				if (_labelPhysical.text == "60")
						return;
				_labelPhysical.text = string.Empty+60;
				PlayerPrefs.SetInt("player_physical",60);

				int _gold = PlayerPrefs.GetInt("player_gold");
				_gold-=300;
				PlayerPrefs.SetInt("player_gold",_gold);
				_labelGold.text = string.Empty+_gold;
				
				// After the purchase the button is disabled again by shrinking its collider to
				// zero.
				_SpritePhysical.spriteName = "image_task_unawark";
				_SpritePhysical.GetComponent<UIButton>().normalSprite = "image_task_unawark";
				_SpritePhysical.GetComponent<BoxCollider>().size = Vector3.zero;
				
		}

		public void OnClosePhysical(){

				DelTransparentBG ();
				_PanelPhysical.transform.localPosition = new Vector3(2000,0,0);
		}

		/// <summary>
		/// Each On/OnClose pair below shows or hides one panel together with the backdrop.
		/// </summary>
		public void OnSkill(){
				
				AddTransparentBG ();
				_PanelSkill.transform.localPosition = Vector3.zero;
		}
		public void OnCloseSkill(){

				DelTransparentBG ();
				_PanelSkill.transform.localPosition = new Vector3(2000,0,0);
		}

		public void OnTask(){
				
				AddTransparentBG ();
				_PanelTask.transform.localPosition = Vector3.zero;
		}
		public void OnCloseTask(){
				
				DelTransparentBG ();
				_PanelTask.transform.localPosition = new Vector3(2000,0,0);
		}

		public void OnTreasure(){
				
				AddTransparentBG ();
				_PanelTreasure.transform.localPosition = Vector3.zero;
		}
		public void OnCloseTreasure(){
				
				DelTransparentBG ();
				_PanelTreasure.transform.localPosition = new Vector3(2000,0,0);
		}

		public void OnStore(){
				
				AddTransparentBG ();
				_PanelStore.transform.localPosition = Vector3.zero;
		}
		public void OnCloseStore(){
				
				DelTransparentBG ();
				_PanelStore.transform.localPosition = new Vector3(2000,0,0);
		}

		public void OnIAP(){
				
				AddTransparentBG ();
				_PanelIAP.transform.localPosition = Vector3.zero;
		}
		public void OnCloseIAP(){
				
				DelTransparentBG ();
				_PanelIAP.transform.localPosition = new Vector3(2000,0,0);
		}
}
