// Drives the scenes that the example builds, the way a player does: waits, tilt, the buttons' methods, typed text.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	/// <summary>
	/// Scenes.Register runs once, before any helper below is first used, so the scene names passed
	/// to Load can be resolved.
	/// </summary>
	static Play() { Scenes.Register(); }

	protected static void Load(string scene)
	{
		// Time scale and tilt are static, so they are reset here; otherwise one test's slow motion
		// or steering would carry into the next.
		Time.timeScale = 1;
		Input.acceleration = new Vector3(0, 0, 0);
		// LoadScene only records the pending scene, so the short Wait below runs frames until the
		// swap has happened.
		SceneManager.LoadScene(scene);
		Wait(0.04f);
	}

	protected static void Wait(float seconds)
	{
		// The seconds are rounded to whole frames, so a wait under half a frame runs no frame at
		// all.
		for (int i = (int)System.Math.Round(seconds / Engine.frameTime); i > 0; i--)
			Engine.Frame();
	}

	protected static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		// First throws when no root object has the first name.
		Transform found = SceneManager.GetActiveScene().GetRootGameObjects().First(g => g.name == names[0]).transform;
		foreach (string name in names.Skip(1))
			found = found.FindChild(name);
		return found.gameObject;
	}

	protected static T Get<T>(string path) => Find(path).GetComponent<T>();

	/// <summary>
	/// A disabled Text gives null, which tells hidden text apart from empty text.
	/// </summary>
	protected static string Shown(string path) => Get<Text>(path).enabled ? Get<Text>(path).text : null;

	protected static List<GameObject> Clones(string prefab) =>
		SceneManager.GetActiveScene().GetRootGameObjects().Where(g => g.name == prefab + "(Clone)").ToList();

	protected static GameObject Spawn(string prefab, Vector3 at) => Object.Instantiate(Find("Prefabs/" + prefab), at, Quaternion.identity);

	protected static Bg_scrolling Road => Get<Bg_scrolling>("Road");
	protected static PlayerHealth Health => Get<PlayerHealth>("Player");
	protected static Vector3 PlayerAt => Find("Player").transform.position;

	/// <summary>The game after its countdown, the car in the right lane where the cars from the top come.</summary>
	protected static void StartInRightLane()
	{
		PlayerPrefs.SetInt("selectedSpeedo", 0);
		Load("MainScene");
		Wait(4.1f);
		// Full right tilt for half a second steers the car over.
		Input.acceleration = new Vector3(1, 0, 0);
		Wait(0.5f);
	}

	protected static void Crash()
	{
		// A TopCar placed on the player's own position overlaps it at once, and the short wait
		// lets that hit take effect.
		Spawn("TopCar", PlayerAt);
		Wait(0.1f);
	}
}
