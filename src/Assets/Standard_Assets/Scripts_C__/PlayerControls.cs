/*
 * Runs a round of play. The first click turns on gravity and starts the game; later presses open
 * the two doors, and releases play their animation in reverse. State is shared through static
 * fields: BallScript raises the score and new-ball counts, and Update spawns balls from those
 * counts. When totalBalls falls to zero, the game-over menu appears, and clicks on its buttons
 * load a scene.
 */
using UnityEngine;
using System.Collections;

public class PlayerControls : MonoBehaviour {
	
	public GameObject LeftDoor;
	public GameObject RightDoor;
	public GameObject playerBlueBall;
	public GameObject playerRedBall;
	public GameObject playerPinkBall;
	public GameObject playerGreenBall;
	
	public GameObject startText;
	public TextMesh ballzLeftText;
	public TextMesh newScoreText;
	public TextMesh bestScore;
	public TextMesh newScoreOnMenu;
	public GameObject newScoreActualText;
	public GameObject bestScoreActualText;
	
	public GameObject gameOverMenu;
	
	/// <summary>
	/// Static so ball and spawner scripts can reach them without references; Start resets the ball
	/// count, score and game flags on each scene load.
	/// </summary>
	public static int totalBalls;
	public static int newScore;
	public static int newBlueBalls;
	public static int newRedBalls;
	public static int newPinkBalls;
	public static int newGreenBalls;
	
	public static bool gameBegan;
	public static bool gameOver;
	static bool firstClick;
	
	
	RaycastHit clickHitPos;
	Ray clickPos;
	
	
	void Start () {
		ChartBoostAndroid.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
		ChartBoostAndroid.onStart();
		ChartBoostAndroid.cacheInterstitial(null);
		ChartBoostAndroid.showInterstitial(null);

		gameOver = false;
		startText.SetActive(true);
		totalBalls = 85;
		newScore = 0;
		newBlueBalls = 0;
		gameBegan = false;
		// Zero gravity holds balls in place until the first click; BeginGame then sets it to -30
		// on y.
		Physics.gravity = Vector3.zero;
		bestScore.text = PlayerPrefs.GetInt("HighScore", 0).ToString();
	}
	
	void Update () {
		newScoreText.text = newScore.ToString();
		ballzLeftText.text = totalBalls.ToString();
		
		if(totalBalls <= 0){
			gameOver = true;
			
			StartCoroutine(GameOver ());
		}
		// The click that starts the game cannot also open the doors, because gameBegan only turns
		// true 0.25 s later in BeginGame.
		if(Input.GetMouseButtonDown(0) && gameBegan == false){
			StartCoroutine(BeginGame ());
		}
		// Each counter spawns at most one ball per frame above the play area, at a random x
		// between -6 and 6, so a count of 3 drains over three frames.
		if(newBlueBalls > 0){
			Instantiate(playerBlueBall,new Vector2(Random.Range(-6.0f, 6.0f),14.0f),Quaternion.Euler(new Vector3(0,270,90)));
			newBlueBalls --;
		}	
		if(newRedBalls > 0){
			Instantiate(playerRedBall,new Vector2(Random.Range(-6.0f, 6.0f),14.0f),Quaternion.Euler(new Vector3(0,270,90)));
			newRedBalls --;
		}
		if(newPinkBalls > 0){
			Instantiate(playerPinkBall,new Vector2(Random.Range(-6.0f, 6.0f),14.0f),Quaternion.Euler(new Vector3(0,270,90)));
			newPinkBalls --;
		}
		if(newGreenBalls > 0){
			Instantiate(playerGreenBall,new Vector2(Random.Range(-6.0f, 6.0f),14.0f),Quaternion.Euler(new Vector3(0,270,90)));
			newGreenBalls --;
		}
		if(Input.GetMouseButtonDown(0) && gameBegan == true){
			LeftDoor.animation["OpenLeftSide"].speed = 1.5f;
			RightDoor.animation["OpenRightSide"].speed = 1.5f;
			LeftDoor.animation.Play();
			RightDoor.animation.Play();
		}
		if(Input.GetMouseButtonUp(0) && gameBegan == true){
			// Negative speed plays the opening animation backwards, closing the doors.
			LeftDoor.animation["OpenLeftSide"].speed = -1.0f;
			RightDoor.animation["OpenRightSide"].speed = -1.0f;
			LeftDoor.animation.Play();
			RightDoor.animation.Play();
		}
		if(Input.GetMouseButtonDown(0) && gameOver == true){
			clickPos = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(clickPos, out clickHitPos)){
			
				if(clickHitPos.transform.gameObject.name == "MenuButton"){
					Application.LoadLevel("Menu");
				}	
				if(clickHitPos.transform.gameObject.name == "RetryButton"){
					Application.LoadLevel("Level");
				}
			}
		}
	}
	IEnumerator BeginGame (){
		Physics.gravity = new Vector3(0,-30,0);
		startText.SetActive(false);
		
		yield return new WaitForSeconds(0.25f);
		
		gameBegan = true;
	}
	IEnumerator GameOver (){
		// The high score is written only when beaten; the best-score label was read once in Start,
		// so it still shows the previous best.
		if(PlayerPrefs.GetInt ("HighScore", 0) < newScore){
			PlayerPrefs.SetInt ("HighScore", newScore);
			yield return null;
		}
		
		newScoreOnMenu.text = newScore.ToString();
		bestScoreActualText.SetActive(false);
		newScoreActualText.SetActive(false);
		
		gameOverMenu.SetActive(true);
	}
}
