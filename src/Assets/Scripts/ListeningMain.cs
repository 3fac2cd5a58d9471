/*
 * A button handler that logs the click and loads scene index 1.
 */
using UnityEngine;

public class ListeningMain : MonoBehaviour {

		public void OnPipe(){

				print ("OnPipe");
				Application.LoadLevel(1);
		}

}
