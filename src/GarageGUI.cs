/*
 * Draws a car picker. Next and Previous move a static counter that is clamped to -1..1, and the
 * counter picks which of three Cars objects is shown. Select stores a car index in PlayerPrefs
 * under "SelectedCar" and loads scene 2.
 */
using UnityEngine;

public class GarageGUI : MonoBehaviour {
	public GUIStyle Next;
	public GUIStyle Previous;
	public GUIStyle Select;
	public GUIStyle Back;
	public Transform[] Cars;
	/// <summary>
	/// Static, so the choice survives scene loads and is shared by every instance.
	/// </summary>
	public static int counter = 0;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnGUI (){
		// Sizes come from screen width, so the button stays square; each press adds one, stopping
		// at 1.
		if(GUI.Button(new Rect(Screen.width-Screen.width*0.15f,Screen.height*0.3f,Screen.width*0.12f,Screen.width*0.12f),"",Next)){
			counter++;
			if(counter >= 1)counter = 1;
			print("no more cars");
		}
		if(GUI.Button(new Rect(Screen.width*0.04f,Screen.height*0.3f,Screen.width*0.12f,Screen.width*0.12f),"",Previous)){
			counter--;
			if(counter <= -1)counter = -1;
			print("no more cars...");
		}
		if(GUI.Button(new Rect(Screen.width*0.85f,Screen.height*0.84f,Screen.width*0.12f,Screen.height*0.13f),"",Select)){
			// Counter values 0, 1 and -1 store 0, 1 and 2.
			if(counter == 0){
				PlayerPrefs.SetInt("SelectedCar",0);
				Application.LoadLevel(2);
			}
			if(counter == 1){
				PlayerPrefs.SetInt("SelectedCar",1);
				Application.LoadLevel(2);
			}
			if(counter == -1){
				PlayerPrefs.SetInt("SelectedCar",2);
				Application.LoadLevel(2);
			}
		}
		
		// Runs on every OnGUI call, so Cars needs at least three entries; counter 1 shows Cars[2]
		// and -1 shows Cars[1].
		if(counter == 0){
			Cars[1].active = false;
			Cars[0].active = true;
			Cars[2].active =false;
		}
		if(counter == 1){
			Cars[1].active = false;
			Cars[0].active = false;
			Cars[2].active =true;
		}
		if(counter == -1){
			Cars[1].active = true;
			Cars[0].active = false;
			Cars[2].active =false;
		}
		
		// Back loads scene 0 without saving a choice.
		if(GUI.Button(new Rect(Screen.width*0.02f,Screen.height*0.85f,Screen.width*0.11f,Screen.height*0.12f),"",Back))Application.LoadLevel(0);
	}
}
