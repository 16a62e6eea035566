// The host's part: loads the menu, runs the frames, takes the player's typed input and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Program
{
	public static void Main()
	{
		// Register has to come before LoadScene, because it fills SceneManager.builders and
		// Engine.Load looks each scene's name up there to build it.
		Scenes.Register();
		SceneManager.LoadScene("Main_Menu");
		// Engine.Frame sends Start at its beginning and loads a pending scene only at its end, so
		// after two frames the menu is built and its scripts have started before the first command
		// is read.
		Engine.Frame();
		Engine.Frame();
		string line;
		// Input stops when a script raises the quit flag, when input ends (ReadLine gives null) or
		// when the word quit is typed, and the prefs are saved in every one of these cases.
		while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			// Press calls scripts by reflection, so a script's own exception arrives wrapped in
			// TargetInvocationException and is unwrapped here. Anything else, such as a bad number
			// or a missing object, is reported as a mistaken command.
			try { Run(line.Trim()); }
			catch (TargetInvocationException e) { Console.WriteLine("error in the script: " + e.InnerException.Message); }
			catch (Exception e) { Console.WriteLine("mistaken command: " + e.Message); }
		}
		PlayerPrefs.Save();
	}

	static void Run(string line)
	{
		// Splitting into at most two parts keeps the spaces in the argument: "type Ann Lee" gives
		// the command type and the rest "Ann Lee".
		string[] words = line.Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "":
				break;
			case "wait":
				// Seconds become whole frames of 0.02 s, so wait 1.5 runs 75 frames and wait 0.005
				// runs none. Because frames are counted, the game time that passes is scaled by
				// Time.timeScale.
				for (int i = (int)Math.Round(Number(rest) / Engine.frameTime); i > 0 && !Application.quitRequested; i--)
					Engine.Frame();
				break;
			case "tilt":
				// Two numbers separated by single spaces are needed; a missing one throws an index
				// error, which is reported as a mistaken command.
				float[] xy = rest.Split(' ').Select(Number).ToArray();
				Input.acceleration = new Vector3(xy[0], xy[1], 0);
				break;
			case "press":
				Press(rest);
				break;
			case "type":
				// The text goes to the first active text field found depth-first from the scene
				// roots.
				InputField field = Objects().Select(g => g.GetComponent<InputField>()).FirstOrDefault(f => f != null && f.gameObject.activeInHierarchy)
					?? throw new ArgumentException("no text field on the screen");
				field.text = rest;
				break;
			case "show":
				Show();
				break;
			default:
				throw new ArgumentException("no command " + words[0] + " (wait S, tilt X Y, press Type.Method [arg], type TEXT, show, quit)");
		}
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>A tap on the button or slider that calls Type.Method of a script in the scene.</summary>
	static void Press(string what)
	{
		// For "MixLevels.SetMusicLvl 0.5" the first word gives the component type and the method,
		// and the rest is the value. The script used is on the first active object, depth-first,
		// that has that type.
		string[] words = what.Split(' ', 2);
		string[] target = words[0].Split('.');
		Component script = Objects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent(target[0])).FirstOrDefault(c => c != null)
			?? throw new ArgumentException("no " + target[0] + " in the scene");
		MethodInfo method = script.GetType().GetMethod(target.Last()) ?? throw new ArgumentException("no button for " + words[0]);
		// Every parameter gets the whole value text converted to its own type, and the
		// missing-value error is raised only when the method has parameters.
		object[] args = method.GetParameters().Select(p => Convert.ChangeType(words.Length > 1 ? words[1] : throw new ArgumentException(words[0] + " needs a value"),
			p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		// A registered slider is moved before the call, so the callback finds the slider at the
		// value it is given, as after a real drag.
		if (Scenes.sliders.TryGetValue(words[0], out Slider slider))
			slider.value = (float)args[0];
		method.Invoke(script, args);
	}

	static IEnumerable<GameObject> Objects() => SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(Tree);

	static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));

	static void Show()
	{
		Console.WriteLine("== " + SceneManager.GetActiveScene().name + ", time scale " + Format(Time.timeScale));
		foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
			Print(root, "");
		Console.WriteLine("mixer: " + string.Join(", ", Scenes.mixer.values.Select(v => v.Key + " " + Format(v.Value)))
			+ ", snapshot " + (Scenes.mixer.snapshot == null ? "none" : Scenes.mixer.snapshot.name));
	}

	static void Print(GameObject g, string indent)
	{
		if (!g.activeInHierarchy) return;
		List<string> shows = new List<string>();
		Text text = g.GetComponent<Text>();
		if (text != null && text.enabled) shows.Add("\"" + text.text + "\"");
		Image image = g.GetComponent<Image>();
		if (image != null) shows.Add("image " + (image.sprite == null ? "none" : image.sprite.name) + " fill " + Format(image.fillAmount));
		Slider slider = g.GetComponent<Slider>();
		if (slider != null) shows.Add("slider " + Format(slider.value));
		InputField field = g.GetComponent<InputField>();
		if (field != null) shows.Add("input \"" + field.text + "\"");
		Button button = g.GetComponent<Button>();
		if (button != null && !button.interactable) shows.Add("button off");
		SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
		if (sprite != null) shows.Add("sprite " + sprite.sprite.name + " at " + Format(g.transform.position.x) + ", " + Format(g.transform.position.y));
		AudioSource audio = g.GetComponent<AudioSource>();
		if (audio != null) shows.Add((audio.isPlaying ? "playing" : "silent") + " pitch " + Format(audio.pitch));
		MotionBlur blur = g.GetComponent<MotionBlur>();
		if (blur != null) shows.Add("motion blur " + (blur.enabled ? "on " + Format(blur.blurAmount) : "off"));
		Console.WriteLine(indent + g.name + (shows.Count > 0 ? ": " + string.Join(", ", shows) : ""));
		foreach (Transform child in g.transform.children)
			Print(child.gameObject, indent + "  ");
	}

	/// <summary>
	/// Values get at most two decimals with trailing zeros dropped and a dot in any culture: 3
	/// gives "3" and 0.456 gives "0.46".
	/// </summary>
	static string Format(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);
}
