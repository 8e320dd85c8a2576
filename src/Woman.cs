/*
 * With karma above 90, acting here shows the good image and wins the game; otherwise the base
 * action runs and the trigger is made available again.
 */
using UnityEngine;

public class Woman : Action {

	public Texture2D goodTexture;
	public string goodText;

	private ActionTrigger cachedActionTrigger;

	public override void OnAction() {
		if(KarmaManager.instance.karma > 90){
			ShowImage.instance.Show(goodTexture, goodText);
			GameLogic.instance.Win();
		}
		else {
			base.OnAction();
			cachedActionTrigger.available = true;
		}
	}
	
	void Awake () {
		cachedActionTrigger = GetComponent<ActionTrigger>();
	}
}
