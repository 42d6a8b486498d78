/*
 * Moves each cup left every frame at the shared CupSpawner.cupSpeed, scaled by frame time.
 */
using UnityEngine;

public class CupControl : MonoBehaviour {
	
	void Update () {
		transform.Translate(Vector3.right * Time.deltaTime * -CupSpawner.cupSpeed);
	}
}
