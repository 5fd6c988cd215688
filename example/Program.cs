// Starts the game on the stand-in engine: loads its scenes, runs frames between presses and
// plays a level as a player would, printing what the scene shows.
using System;
using System.Linq;
using UnityEngine;

static class Program {
	const float frame = 0.1f;

	static void Run (float seconds) {
		// Rounding instead of truncating keeps a quotient that float arithmetic leaves just under
		// a whole number from losing a frame, so Run (1) takes ten frames and Run (frame) one.
		for (int i = (int)Math.Round (seconds / frame); i > 0; i--)
			Application.Step (frame);
	}

	// Moves an object over frames to the middle of another, as the player's driving would.
	static void Drive (string name, string to) {
		var t = Scenes.Find (name).transform;
		var target = Scenes.Find (to).transform.position;
		// Each pass moves by the whole gap or by 2 units, whichever is shorter, and stops within 1
		// unit of the target; the train's 24.5-unit run to P1 takes 12 frames and ends 0.5 short.
		// A 2-unit step can't skip a contact, since each driven object's radius and its zone's add
		// up to at least 5.
		for (var d = target - t.position; Vector3.Dot (d, d) > 1; d = target - t.position) {
			t.position += d * Math.Min (1, 2 / MathF.Sqrt (Vector3.Dot (d, d)));
			Application.Step (frame);
		}
	}

	static void Show (string what) {
		Console.WriteLine ("== " + what + ": level " + Preferences.Instance.Level + ", unlocked " + Preferences.Instance.LevelUnlock + ", time scale " + Time.timeScale + ", audio " + (AudioListener.pause ? "paused" : "on") + " at " + AudioListener.volume);
		// Lists the active objects that carry neither a collider nor a script, which here are the
		// panels, screens and text of the scene.
		Console.WriteLine ("   on: " + string.Join (" ", Application.objects.Where (o => o.activeSelf && o.GetComponent<Collider> () == null && o.GetComponent<MonoBehaviour> () == null).Select (o => o.name)));
		if (Application.loadedLevel != 1)
			return;
		var timer = Scenes.Find ("Timer").GetComponent<UnityEngine.UI.Text> ();
		// The AI car is looked up each time because it leaves the scene when wrecked, and Find
		// then gives null.
		var car = Scenes.Find ("AiCar");
		Console.WriteLine ("   timer " + timer.text + (timer.color.Equals (Color.red) ? " (red)" : "") + ", train at " + Scenes.Find ("MyTrain").transform.position
			+ ", AI car " + (car == null ? "gone" : "at " + car.transform.position + " heading " + car.transform.eulerAngles.y)
			+ ", plane at " + Scenes.Find ("Plane").transform.position + " mass " + Scenes.Find ("Plane").GetComponent<Rigidbody> ().mass
			+ ", camera angles " + Scenes.Find ("Camera").transform.eulerAngles);
	}

	static void Main () {
		Scenes.Register ();
		Application.LoadLevel ("MainMenu");
		Run (frame);
		Show ("main menu");
		Application.LoadLevel (1);
		Run (frame);
		Show ("level loaded");
		Scenes.Find ("GameStart").GetComponent<GameStart> ().start ();
		Scenes.Find ("LevelManager").GetComponent<LevelManager> ().closeObjective ();
		Run (1);
		Show ("start pressed, objective closed, 1 s later");
		var tutorial = Scenes.Find ("Tutorial").GetComponent<GameTutorial> ();
		if (Preferences.Instance.Level == 1)
			foreach (var press in new Action[] { tutorial.MainPanel, tutorial.RacePanel, tutorial.LeftPanel, tutorial.RightPanel, tutorial.BackPanel }) {
				press ();
				Run (5);
				Show (press.Method.Name + " pressed, 5 s later");
			}
		Drive ("MyTrain", "P1");
		Show ("train through P1");
		Drive ("MyTrain", "P2");
		Show ("train in P2");
		Drive ("Plane", "planestopcolider");
		Show ("plane in planestopcolider");
		Run (2);
		Show ("2 s later");
		var play = Scenes.Find ("MyTrain").GetComponent<parking> ();
		// Next is pressed only when the completed level shows it. NextLevel reloads the scene, so
		// the old parking script is gone and the new train's one is fetched before Menu is
		// pressed.
		if (play.btnNext.activeSelf) {
			play.NextLevel ();
			Run (frame);
			Show ("Next pressed");
			play = Scenes.Find ("MyTrain").GetComponent<parking> ();
		}
		play.MenuBtn ();
		Run (frame);
		Show ("Menu pressed");
	}
}
