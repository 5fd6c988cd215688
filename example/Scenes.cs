// The game's scenes, built as the editor would wire them and registered as in the build settings.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static void Register () {
		// The list order is the build index: MainMenu is 0 and Level is 1, the index that Program
		// and the tests load.
		Application.scenes = new List<(string, Action)> { ("MainMenu", MainMenu), ("Level", Level) };
	}

	public static GameObject Find (string name) {
		// Searches only objects still in the scene list, active or not. A destroyed object, or a
		// removed one such as the wreck prefab, gives null, and among duplicate names such as the
		// walls the first one built wins.
		return Application.objects.Find (o => o.name == name);
	}

	static void MainMenu () {
		new GameObject ("Menu").AddComponent<LockInApps> ();
	}

	/// <summary>
	/// Hidden by default, so a panel starts off unless it is built with active true.
	/// </summary>
	static GameObject Make (string name, bool active = false) {
		var o = new GameObject (name);
		o.SetActive (active);
		return o;
	}

	static T Place<T> (string name, float x, float y, float z, float radius, bool isTrigger = false) where T : Collider, new() {
		var c = new GameObject (name).AddComponent<T> ();
		c.transform.position = new Vector3 (x, y, z);
		c.radius = radius;
		c.isTrigger = isTrigger;
		return c;
	}

	static void Level () {
		var manager = new GameObject ("LevelManager").AddComponent<LevelManager> ();
		// Objectives 1 to 6 sit at indexes 0 to 5; the tests expect level 5 to show index 4.
		for (int i = 1; i <= 6; i++)
			manager.Levels.Add (Make ("Objective" + i));
		manager.stand = Make ("stand", true);
		manager.snow = new[] { Make ("snow1"), Make ("snow2"), Make ("snow3"), Make ("snow4") };

		var train = Place<Collider> ("MyTrain", 1214.5f, 0.6f, 1000.85f, 2).gameObject;
		train.tag = "Player";
		train.AddComponent<Rigidbody> ();
		manager.MyTrain = train;
		var play = train.AddComponent<parking> ();
		play.levelcomplete = Make ("Complete", true);
		play.levelfailed = Make ("Failed", true);
		play.pause = Make ("Paused", true);
		play.btnNext = Make ("Next", true);
		play.timetext = Make ("Timer", true).AddComponent<Text> ();
		play.timever = 180;
		var swap = train.AddComponent<carparking> ();
		// These starting states are what reaching P1 inverts: car1, car2dummy and finish come on,
		// while car2 and car1dummy go off.
		swap.car1 = Make ("car1");
		swap.car1dummy = Make ("car1dummy", true);
		swap.car2 = Make ("car2", true);
		swap.car2dummy = Make ("car2dummy");
		swap.finish = Make ("finish");
		// P1 and P2 lie on the train's z line, 24.5 and 64.5 units down x from its start.
		Place<Collider> ("P1", 1190, 0.6f, 1000.85f, 3, true);
		Place<Collider> ("P2", 1150, 0.6f, 1000.85f, 3, true);

		var tutorial = new GameObject ("Tutorial").AddComponent<GameTutorial> ();
		tutorial.Inst = new GameObject[5];
		for (int i = 0; i < 5; i++)
			tutorial.Inst[i] = Make ("Hint" + (i + 1));
		tutorial.p2 = Make ("p2", true);
		new GameObject ("GameStart").AddComponent<GameStart> ().screen = Make ("StartScreen");

		var cam = new GameObject ("Camera");
		cam.transform.position = new Vector3 (1230, 10, 990);
		cam.AddComponent<TargetLookAt> ().target = train.transform;
		play.cam = cam.transform;

		// The AI car drives in a yard walled on all four sides; the wreck prefab is an asset, not in the scene.
		var wreck = new GameObject ("wreck");
		// Taking the prefab out of the object list keeps it out of Find, Step and contacts, while
		// Instantiate can still copy it.
		Application.objects.Remove (wreck);
		var car = Place<CharacterController> ("AiCar", 1000, 0.6f, 800, 1, true);
		car.gameObject.AddComponent<CharacterMovement> ().prefab = wreck;
		// Walls stand 12 units from the car on each axis with radius 5, so, with the car's radius
		// of 1, one touches it once the car comes within 6 units of it.
		foreach (var (x, z) in new[] { (12, 0), (-12, 0), (0, 12), (0, -12) })
			Place<Collider> ("wall", 1000 + x, 0.6f, 800 + z, 5);

		var plane = Place<Collider> ("Plane", 880, 20, 1000, 3).gameObject;
		plane.AddComponent<Rigidbody> ();
		plane.AddComponent<planestop> ();
		Place<Collider> ("planestopcolider", 850, 20, 1000, 3, true);
	}
}
