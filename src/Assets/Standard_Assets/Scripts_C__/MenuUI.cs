/*
 * Loads the Level scene or quits the application when a left click's ray from the main camera hits
 * the object named PlayButton or QuitButton.
 */
using UnityEngine;

public class MenuUI : MonoBehaviour {
	
	RaycastHit clickHitPos;
	Ray clickPos;
	
	void Update (){
		if(Input.GetMouseButtonDown(0)){
			clickPos = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(clickPos, out clickHitPos)){
				if(clickHitPos.transform.gameObject.name == "PlayButton"){
					Application.LoadLevel("Level");
				}
				if(clickHitPos.transform.gameObject.name == "QuitButton"){
					Application.Quit();
				}
			}
		}
	}
}
