/*
 * Scores a ball when it rests against a collider tagged Finish, or takes one off the remaining
 * count when it touches one tagged Death. Either way, the ball object is destroyed a frame later.
 * A scored ball also raises a new-ball counter in PlayerControls, chosen by its color.
 */
using UnityEngine;
using System.Collections;

public class BallScript : MonoBehaviour {
	
	public int scoreAdd;
	public string myColor;
	/// <summary>
	/// Starts at 1 and drops to 0 on the first Finish or Death contact, so OnCollisionStay, which
	/// fires every physics step, triggers only one outcome per ball.
	/// </summary>
	int myBallValue = 1;
	
	void OnCollisionStay (Collision collision){
		if(collision.collider.tag == "Finish" && myBallValue == 1){
			myBallValue --;
			StartCoroutine(Destruct());
		}
		if(collision.collider.tag == "Death" && myBallValue == 1){
			myBallValue --;
			StartCoroutine(Death());
		}
	}
	IEnumerator Destruct(){
		if(myColor == "yellow"){
			PlayerControls.newBlueBalls ++;
		}
		if(myColor == "blue"){
			PlayerControls.newRedBalls ++;
		}
		if(myColor == "red"){
			PlayerControls.newPinkBalls ++;
		}
		if(myColor == "pink"){
			PlayerControls.newGreenBalls ++;
		}
		if(myColor == "green"){
			PlayerControls.newGreenBalls ++;
		}
		PlayerControls.newScore += scoreAdd;
		yield return null;
		Destroy(gameObject);
		yield return null;
	}
	IEnumerator Death(){
		PlayerControls.totalBalls --;
		yield return null;
		Destroy(gameObject);
	}
}
