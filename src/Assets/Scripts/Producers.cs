/*
 * Cycles floating phrases over four HUDText entries while active. InitUpdate shows entry 0 at
 * once. FixedUpdate then accumulates time and, whenever the whole-second part of _time is a
 * multiple of 4, shows the next entry in the order 1, 2, 3, 0 and so on. It bumps _time by one so
 * that one 4-second window fires only once.
 */
using UnityEngine;

public class Producers : MonoBehaviour {

		private bool _isUpdate;
		private float _time;
		public UISprite[] _list;
		public HUDText[] _hudText;
	
		private string[] _desc = new string[]{"恭喜发财","恭喜发财","别摸我，我的绷带两千多！","恭喜发财"};
		public UILabel[] _pos;
		private int _count;

		void Awake(){
				
				_time = 1;
				_count = 1;
				_isUpdate = false;
	
		}

		void Start () {
	
				
	}

		public void InitUpdate(){
				_time = 1;
				_isUpdate = true;
				_hudText[0].Add(_desc[0], Color.black, 2f);
				
		}
		public void EndUpdate(){
				_time = 1;
				_isUpdate = false;
		}
	
	

		void FixedUpdate(){
		
				if (_isUpdate) {
						_time+= Time.deltaTime;

						if((int)_time %4 == 0){

								print (_time);
								_time++;
								
								if(_count == 4){
										
										_count = 0;
								}
								
								_hudText[_count].Add(_desc[_count], Color.black, 2f);
								_count++;
						}
				}
	}



}
