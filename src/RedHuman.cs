/*
 * When the object named Player enters this trigger while the AuraTinter under this figure has
 * power 0.4 or lower, the player is moved to work, shown RedEnemy's image and text, and placed in
 * RedEnemy's area.
 */
using UnityEngine;

public class RedHuman : MonoBehaviour {
	
	private AuraTinter cachedAuraTinter;
	
	void Awake () {
		cachedAuraTinter = GetComponentInChildren<AuraTinter>();
	}
	
	void OnTriggerEnter (Collider other){
		if(other.gameObject.name == "Player"){
			if(cachedAuraTinter.power <=0.4f){
				RedEnemy.instance.player.position = RedEnemy.instance.work.position;
				ShowImage.instance.Show(RedEnemy.instance.texture,RedEnemy.instance.text);
				AreaManager.SetCurrentArea(RedEnemy.instance.area);
			}
		}
	}
}
