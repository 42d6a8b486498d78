/*
 * Once PlayerControls.gameBegan is true, spawns a cup at a fixed position every three seconds and
 * raises the shared cup speed by 0.05 each time, until gameOver is set.
 */
using UnityEngine;
using System.Collections;

public class CupSpawner : MonoBehaviour {
	
	public GameObject cupObject;
	/// <summary>
	/// Set to 0 after the first start so the SpawnCup chain is begun only once.
	/// </summary>
	int myStart;
	public static float cupSpeed = 4.5f;
	
	void Start () {
		myStart = 1;
		// Resets the static speed, which would otherwise keep its raised value after a scene
		// reload.
		cupSpeed = 4.5f;
	}
	void Update () {
		if(myStart == 1 && PlayerControls.gameBegan == true){
			StartCoroutine(SpawnCup ());
			myStart = 0;
		}
	}
	IEnumerator SpawnCup(){
		if(PlayerControls.gameBegan == true && PlayerControls.gameOver == false){
			Instantiate(cupObject,new Vector3 (11.0f,-6.6f,0.0f),Quaternion.identity);
			yield return new WaitForSeconds(3.0f);
			cupSpeed += 0.05f;
			// The coroutine restarting itself forms the spawn loop; after 10 cups the speed is
			// 5.0.
			StartCoroutine(SpawnCup ());
		}
	}
}
