/*
 * One selectable section button. InitPipe reads the stored status to choose the icon, and it
 * disables clicks for sections that are neither cleared nor unlocked. A click costs 6 physical: if
 * that would go below zero, the physical purchase panel opens instead; otherwise the new physical
 * value and this section are saved and scene 2 loads.
 */
using UnityEngine;

public class Pipe : MonoBehaviour {

		public UISprite _sprite;
		public BoxCollider _boxCollider;

		public UISprite _hero;

		private int _pipeNumber;

		public UISprite _SpritePhysical;
		public UILabel _labelPhysical;
		public UIPanel _PanelPhysical;

		private string _pipeStatus;
		private string _last_game_section;

		void Awake(){

				_last_game_section = PlayerPrefs.GetString("last_game_section");
		}
	
		// Use this for initialization
		void Start () {
		
		}

		public void InitPipe(int number,int section){
		
				_pipeNumber = number;
				// The key is pipe_status_ followed by the number. A missing key returns an empty
				// string and falls into the locked branch.
				_pipeStatus = PlayerPrefs.GetString("pipe_status_"+_pipeNumber);
				string _str = string.Empty;
				if(_pipeStatus == "Clearance"){

						_str = "button_chapter_icon_1";
				}else if(_pipeStatus == "Unlock"){

						_str = "button_chapter_icon_2";
				}else{

						_str = "button_chapter_icon_3";
						_boxCollider.size = Vector3.zero;
				}
				_sprite.spriteName = _str;
				_sprite.GetComponent<UIButton>().normalSprite = _str;
		}

		/// <summary>
		/// True only for Clearance.
		/// </summary>
		public bool GetPipeStatus(){
		
				if(_pipeStatus == "Clearance"){
						return true;
				}else if(_pipeStatus == "Unlock"){
						return false;
				}
				return false;
		}

		void OnClick(){
	
				print("number:"+_pipeNumber+",name:"+_sprite.name);

				int _physical = PlayerPrefs.GetInt("player_physical");
				// For example, 4 physical becomes -2, which blocks entry, while 6 becomes 0, which
				// is allowed.
				_physical-=6;

				if (_physical < 0) {
						int _gold = PlayerPrefs.GetInt ("player_gold");
						if (_labelPhysical.text == "60" || _gold < 300) {
								
								_SpritePhysical.spriteName = "image_strength_buy";
								_SpritePhysical.GetComponent<UIButton> ().normalSprite = "image_strength_buy";
								_SpritePhysical.GetComponent<BoxCollider> ().size = Vector3.zero;
						} else {
								_SpritePhysical.GetComponent<BoxCollider> ().size = new Vector3 (78, 42, 0);
								_SpritePhysical.spriteName = "button_strength_buy";
								_SpritePhysical.GetComponent<UIButton> ().normalSprite = "button_strength_buy";
						}

						_PanelPhysical.transform.localPosition = Vector3.zero;
						return;
				}

				PlayerPrefs.SetInt("player_physical",_physical);
				PlayerPrefs.SetInt ("game_section", _pipeNumber);
				
				Application.LoadLevel(2);
		}

}
