// An example host that does the engine's part on a console: the scenes, input, contacts and clock.
using System;
using System.Linq;
using UnityEngine;

static class Host {
	/// <summary>
	/// Creates an object at (x, y) and appends it to GameObject.scene, so that frames, raycasts and
	/// Show can all see it.
	/// </summary>
	static GameObject Add(string name, float x = 0, float y = 0) {
		var g = new GameObject(name);
		g.transform.position = new(x, y, 0);
		GameObject.scene.Add(g);
		return g;
	}
	static TextMesh Text(string name) => Add(name).AddComponent<TextMesh>();
	/// <summary>
	/// The ball is not added to the scene. It stays out of frames, raycasts and Show unless it is
	/// added later, as the 85 yellow balls are.
	/// </summary>
	static GameObject Ball(string color) {
		var b = new GameObject(color + "Ball").AddComponent<BallScript>();
		b.myColor = color;
		b.scoreAdd = 10;
		return b.gameObject;
	}
	/// <summary>
	/// Application.LoadLevel clears the scene and then calls this. "Menu" builds the menu, and any
	/// other name builds the game level.
	/// </summary>
	static void Build(string level) {
		if (level == "Menu") {
			Add("Menu").AddComponent<MenuUI>();
			Add("PlayButton", 0, 1).AddComponent<Collider>();
			Add("QuitButton", 0, -1).AddComponent<Collider>();
			return;
		}
		var p = Add("Hopper").AddComponent<PlayerControls>();
		(p.LeftDoor = Add("LeftDoor")).animation["OpenLeftSide"] = new();
		(p.RightDoor = Add("RightDoor")).animation["OpenRightSide"] = new();
		p.playerBlueBall = Ball("blue");
		p.playerRedBall = Ball("red");
		p.playerPinkBall = Ball("pink");
		p.playerGreenBall = Ball("green");
		p.startText = Add("StartText");
		p.ballzLeftText = Text("BallsLeft");
		p.newScoreText = Text("Score");
		p.bestScore = Text("Best");
		p.newScoreActualText = p.newScoreText.gameObject;
		p.bestScoreActualText = p.bestScore.gameObject;
		p.newScoreOnMenu = Text("GameOverMenu");
		p.gameOverMenu = p.newScoreOnMenu.gameObject;
		p.gameOverMenu.SetActive(false);
		Add("MenuButton", -2).AddComponent<Collider>();
		Add("RetryButton", 2).AddComponent<Collider>();
		// The cup stays out of the scene and serves CupSpawner as a template. Only its Instantiate
		// clones, which copy the Finish tag, can be found by "hit Finish".
		var cup = new GameObject("Cup") { tag = "Finish" };
		cup.AddComponent<Collider>();
		cup.AddComponent<CupControl>();
		Add("CupSpawner").AddComponent<CupSpawner>().cupObject = cup;
		// The floor is in the scene and tagged Death, so "hit Death" finds its collider.
		Add("Floor", 0, -8).AddComponent<Collider>().gameObject.tag = "Death";
		for (int i = 0; i < 85; i++) GameObject.scene.Add(Ball("yellow"));
	}
	/// <summary>
	/// Prints each active name once, with "*n" when n objects share it. For example, the 85 yellow
	/// balls print as "yellowBall*85". The group's last object supplies the x, the text and the
	/// animation speeds.
	/// </summary>
	static void Show() => Console.WriteLine(string.Join(", ", GameObject.scene.Where(g => g.activeSelf).GroupBy(g => g.name).Select(k => {
		var g = k.Last();
		var x = g.transform.position.x;
		var t = g.GetComponent<TextMesh>();
		return k.Key + (k.Count() > 1 ? "*" + k.Count() : "") + (x != 0 ? $" x={x:0.##}" : "") + (t != null ? $" \"{t.text}\"" : "")
			+ string.Concat(g.animation.Values.Select(a => " " + a.speed));
	})));
	static void Main() {
		Application.build = Build;
		Application.LoadLevel("Menu");
		Show();
		for (string line; !Application.quit && (line = Console.ReadLine()) != null;) {
			// With the default s = 0.1, each command runs two 0.05 s frames: 0.1, then 0.05, and
			// the loop stops near 0. "wait 1" runs 20 frames.
			float x, y, s = 0.1f;
			switch (line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
			case ["down", var a, var b] when float.TryParse(a, out x) && float.TryParse(b, out y):
				Input.mousePosition = new(x, y, 0);
				// Frame clears this flag at its end, so only the first frame after the command
				// sees the press.
				Input.down = true;
				break;
			case ["up"]:
				Input.up = true;
				break;
			case ["wait", var a] when float.TryParse(a, out s):
				break;
			case ["hit", var tag] when tag is "Finish" or "Death":
				// Takes the most recently added ball and the first collider carrying the tag. It
				// then calls OnCollisionStay on every component of that ball.
				var ball = GameObject.scene.FindLast(g => g.GetComponent<BallScript>() != null);
				var other = GameObject.scene.Find(g => g.tag == tag)?.GetComponent<Collider>();
				if (ball == null || other == null) {
					Console.WriteLine(ball == null ? "no ball" : "no cup");
					// Skips the frames and Show, so a failed hit leaves time unchanged.
					continue;
				}
				ball.SendMessage("OnCollisionStay", new Collision { collider = other });
				break;
			default:
				Console.WriteLine("commands: down X Y, up, wait S, hit Finish, hit Death");
				continue;
			}
			for (; s > 0.025f && !Application.quit; s -= 0.05f) MonoBehaviour.Frame(0.05f);
			Show();
		}
	}
}
