/*
 * One gem tile in a grid. Its type picks the normal and selected sprites, and _index holds its
 * grid position, which is 100 at start and after removal. While a path is dragged, DrawTo
 * highlights the tile, shows its place in the path, and reveals the cable panel facing the next
 * tile; Draw2To and ResetMove undo this. Remove clears the tile and tweens it onto the skill
 * sprite of its type.
 */
using UnityEngine;

public class Tile : MonoBehaviour {

		private bool _isMove = false;
		private int _index = 100;
		private int _type = -1;

		/// <summary>
		/// Both arrays are indexed by _type, so valid types are 0 to 4; the first set is the normal
		/// look and the second the selected look.
		/// </summary>
		public string[] _atlasName = new string[]{"button_blue_icon_a","button_green_icon_a","button_purple_icon_a","button_red_icon_a","button_yellow_icon_a"};
		public string[] _atlasNameB = new string[]{"button_blue_icon_c","button_green_icon_c","button_purple_icon_c","button_red_icon_c","button_yellow_icon_c"};

		/// <summary>
		/// Names of the GameObjects that Remove sends a tile toward, also indexed by _type.
		/// </summary>
		private string[] _colorStone = new string[]{"SpriteSkillBlue","SpriteSkillGreen","SpriteSkillPurple","SpriteSkillRed","SpriteSkillYellow"};
	// Use this for initialization
		void Awake () {

		}

		public Vector3 getLocalPosition(){
				return this.transform.localPosition;
		}
		
		public void test(GameObject go ,Vector2 ve){
		
		}

		public void showName(){

				print (name);
		}

		/// <summary>
		/// Fades the tile from full alpha to 0.648. ResetColor plays a 1-to-1 tween, which restores
		/// full alpha.
		/// </summary>
		public void SetColor(){

				TweenAlpha _TAlpha = GetComponent<TweenAlpha>();
				_TAlpha.from = 1f;
				_TAlpha.to = 0.648f;
				_TAlpha.ResetToBeginning();
				_TAlpha.PlayForward();

		}
	
		public void ResetColor(){
				
				TweenAlpha _TAlpha = GetComponent<TweenAlpha>();
				_TAlpha.from = 1f;
				_TAlpha.to = 1f;
				_TAlpha.ResetToBeginning();
				_TAlpha.PlayForward();
		}

		/// <summary>
		/// Needs child objects LabelNumber and PanelCable1 to PanelCable8. It hides the number and
		/// every cable, and restores unit scale and the normal sprite.
		/// </summary>
		public void InitTile(int type,int index){
				_type = type;
				_index = index;
				_isMove = false;

				UILabel _label = GetComponent<UISprite> ().transform.Find ("LabelNumber").GetComponent<UILabel> ();
				_label.fontSize = 0;
				_label.text = string.Empty;
				

				for (int i=1; i<=8; i++) {

						UIPanel _panel = GetComponent<UISprite> ().transform.Find ("PanelCable" + i).GetComponent<UIPanel> ();
						_panel.transform.renderer.enabled = false;
				
				}

				transform.localScale = Vector3.one;

				GetComponent<UISprite> ().spriteName = _atlasName [_type];
		
		}

		private Vector3 ScreenToViewport(Vector3 position){
				
				return Camera.main.ScreenToViewportPoint(position);

		}


		public int GetGemType(){
				return _type;
		}

		public bool GetMove(){

				return _isMove;
		}
		public void ResetMove(){

				_isMove = false;

				UILabel _label = GetComponent<UISprite> ().transform.Find ("LabelNumber").GetComponent<UILabel> ();
				_label.fontSize = 0;
				_label.text = string.Empty;
				GetComponent<UISprite> ().spriteName = _atlasName [_type];

				for (int i=1; i<=8; i++) {
						
						UIPanel _panel = GetComponent<UISprite> ().transform.Find ("PanelCable" + i).GetComponent<UIPanel> ();
						_panel.transform.renderer.enabled = false;
				
				}
		}



		public int GetIndex(){

				return _index;
		}

		public void SetIndex(int index){

				_index = index;
		}

		public void Remove(float time){

				for (int i=1; i<=8; i++) {
						
						UIPanel _panel = GetComponent<UISprite> ().transform.Find ("PanelCable" + i).GetComponent<UIPanel> ();
						_panel.transform.renderer.enabled = false;
						
				}


				// Returns _index to 100, its starting value.
				_index = 100;
				_isMove = false;

				UILabel _label = GetComponent<UISprite> ().transform.Find ("LabelNumber").GetComponent<UILabel> ();
				_label.fontSize = 0;
				_label.text = string.Empty;

				print (_colorStone [_type]);
				// Tweens from the tile's current transform to its type's skill sprite over the
				// given time; that sprite's GameObject must exist.
				TweenTransform _tt = GetComponent<TweenTransform>();
				_tt.from = transform;
				_tt.to = GameObject.Find(_colorStone [_type]).GetComponent<UISprite>().transform;
				_tt.duration = time;
				
				_tt.ResetToBeginning();
				_tt.Play(true);
		}
		


		/// <summary>
		/// Marks the tile as moved and shows its 1-based place, so number 0 displays 1.
		/// </summary>
		private bool _DrawTo(int number){
				_isMove = true;

				GetComponent<UISprite>().spriteName = _atlasNameB[_type];

				UILabel _label = GetComponent<UISprite> ().transform.Find ("LabelNumber").GetComponent<UILabel> ();
				_label.fontSize = 44;
				_label.text = string.Empty+(number+1);
			return true;
		}
		
		/// <summary>
		/// index is the next tile's grid index, or -1 when no cable is needed. The difference from
		/// _index picks one panel: +6 shows cable 5, +7 cable 4, +8 cable 3, -6 cable 1, -7 cable
		/// 8, -8 cable 7, +1 cable 2 and -1 cable 6. For example, _index 10 with index 17 reveals
		/// PanelCable4. Any other difference returns false and changes nothing.
		/// </summary>
		public bool DrawTo(int number,int index){


				UISprite _sprite = GetComponent<UISprite>();

				print ("number:" + number+","+index);
				if(index == -1){
						return _DrawTo(number);
				}
				//竖线
				if(_index+6 == index){
						UIPanel _panel = _sprite.transform.Find ("PanelCable"+5).GetComponent<UIPanel>();
						_panel.transform.renderer.enabled = true;
						return _DrawTo(number);
				}
				else if(_index+7 == index){
						UIPanel _panel = _sprite.transform.Find ("PanelCable"+4).GetComponent<UIPanel>();
						_panel.transform.renderer.enabled = true;
						return _DrawTo(number);
				}
				else if(_index+8 == index){
						UIPanel _panel = _sprite.transform.Find ("PanelCable"+3).GetComponent<UIPanel>();
						_panel.transform.renderer.enabled = true;
						return _DrawTo(number);
				}
				else if(_index-6 == index){
						UIPanel _panel = _sprite.transform.Find ("PanelCable"+1).GetComponent<UIPanel>();
						_panel.transform.renderer.enabled = true;
						return _DrawTo(number);
				}
				else if(_index-7 == index){
						UIPanel _panel = _sprite.transform.Find ("PanelCable"+8).GetComponent<UIPanel>();
						_panel.transform.renderer.enabled = true;
						return _DrawTo(number);
				}
				else if(_index-8 == index){
						UIPanel _panel = _sprite.transform.Find ("PanelCable"+7).GetComponent<UIPanel>();
						_panel.transform.renderer.enabled = true;
						return _DrawTo(number);
				}
				
				//横线
				else if(_index+1 == index){
						UIPanel _panel = _sprite.transform.Find ("PanelCable"+2).GetComponent<UIPanel>();
						_panel.transform.renderer.enabled = true;
						return _DrawTo(number);
				}
				else if(_index-1 == index){
						UIPanel _panel = _sprite.transform.Find ("PanelCable"+6).GetComponent<UIPanel>();
						_panel.transform.renderer.enabled = true;
						return _DrawTo(number);
				}
		
		
		
				return false;
		}
	
		/// <summary>
		/// Clears the path highlight by restoring the normal sprite, zeroing the label size and
		/// hiding every cable, then reports success.
		/// </summary>
		public bool Draw2To(){

				_isMove = false;
				GetComponent<UISprite>().spriteName = _atlasName[_type];
				
				UILabel _label = GetComponent<UISprite> ().transform.Find ("LabelNumber").GetComponent<UILabel> ();
				_label.fontSize = 0;
				_label.text = "0";
				for (int i=1; i<=8; i++) {
						
						UIPanel _panel = GetComponent<UISprite> ().transform.Find ("PanelCable" + i).GetComponent<UIPanel> ();
						_panel.transform.renderer.enabled = false;
				}
				
			
				return true;
		}
		
		public void MoveTo(Vector3 tmp){
				
				transform.localPosition = tmp;
		}

}
