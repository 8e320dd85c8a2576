/*
 * Shows its texture and text in the shared image overlay when triggered.
 */
using UnityEngine;

public class Action : MonoBehaviour {
	public Texture2D showTexture;
	public string text;
	
	public virtual void OnAction() {
		ShowImage.instance.Show(showTexture, text);
	}
}
