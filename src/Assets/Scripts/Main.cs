/*
 * On first launch, seeds PlayerPrefs with starting progress. It also handles this screen's
 * buttons: starting the game loads scene 1, and the producer list opens or closes by moving its
 * background and starting or stopping the Producers updates.
 */
using UnityEngine;

public class Main : MonoBehaviour {

		public Producers _producers;
		public UISprite _producersBG;

		void Awake () {
	
				int _firstEntered = PlayerPrefs.GetInt("first_entered");
				// first_entered reads 0 until it is set here, so these defaults are written only
				// once for the stored data.
				if(_firstEntered == 0){ 
				print("firstEntered");	
						PlayerPrefs.SetInt("first_entered",1);

						PlayerPrefs.SetString ("pipe_status_1","Unlock");

						PlayerPrefs.SetInt("game_section",1);
						PlayerPrefs.SetString("last_game_section","SpritePipe1");

						PlayerPrefs.SetString("current_game_section_1","SpritePipe1");
		
						PlayerPrefs.SetString ("treasure_time", "0");

						PlayerPrefs.SetInt("player_physical",60);

				}

		}
	
		// Use this for initialization
		void Start () {

		}

		public void StartGame(){
				Application.LoadLevel(1);
		}

		public void ProducerList(){
				print ("ProducerList");
				_producersBG.transform.localPosition = Vector3.zero;
				_producers.InitUpdate ();
		}

		public void EndProducerList(){
				
				_producersBG.transform.localPosition = new Vector3 (200.0f, 2000, 0);
				_producers.EndUpdate ();
		}
}
