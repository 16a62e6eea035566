// Stand-in for the Unity engine: scene loading (UnityEngine.SceneManagement) from builders that the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }

		public GameObject[] GetRootGameObjects() => Engine.roots.ToArray();
	}

	public static class SceneManager
	{
		/// <summary>The host builds each scene in code and registers it here by name.</summary>
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

		/// <summary>The scene is replaced at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }

		/// <summary>Progress rises over a few frames up to 0.9, then the scene loads and the operation is done.</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.loading = new AsyncOperation { scene = sceneName };

		public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
	}
}
