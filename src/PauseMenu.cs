/*
 * The PauseMenu button toggles a pause by setting the time scale to zero and showing the cursor.
 * While paused, Resume and Exit buttons are drawn; Resume restores the saved scale and Exit quits.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {

	public GUISkin skin;
	private bool pause;
	
	private float prevTimeScale;

	private void Awake () {
		// The scale is captured only here, so both ways of unpausing restore the value it had at
		// Awake.
		prevTimeScale = Time.timeScale;
	}	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("PauseMenu")){
			if(!pause){
				pause = true;
				Time.timeScale = 0;
			}
			else{
				pause = false;
				Time.timeScale = prevTimeScale;
			}
			
			Screen.showCursor = pause;
		}
	}
	
	void OnGUI () {
		if(pause){
			int width = Screen.width, height = Screen.height;
			
			var buttonWidth = width*0.5f;
			var buttonHeight = height*0.3f;
			
			GUI.skin = skin;
			if(GUI.Button(new Rect(width/2 - buttonWidth/2,height/2 - buttonHeight/4,buttonWidth,buttonHeight), "Resume")){
				Time.timeScale = prevTimeScale;
				pause = false;
				Screen.showCursor = false;
			}
			if(GUI.Button(new Rect(width/2 - buttonWidth/2,height/2 + buttonHeight/4,buttonWidth,buttonHeight), "Exit")){
				Application.Quit();
				pause = false;
				Screen.showCursor = false;
			}
		}
	}
}
