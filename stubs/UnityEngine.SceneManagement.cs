// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement), which no registry serves:
// a load takes effect at the next frame, where every object not kept goes and sceneLoaded is raised,
// and the start builds that scene's objects, as the engine would from the scene file.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		// Stand-in only: the scenes of the build by build index, as the engine's build settings hold them.
		public static string[] buildScenes = new string[0];
		public static event UnityAction<Scene> sceneLoaded;
		static Scene active;
		static int pending = -1;

		public static Scene GetActiveScene() => active;
		public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
		public static void LoadScene(string sceneName) => pending = Array.IndexOf(buildScenes, sceneName);

		internal static void Apply()
		{
			if (pending < 0)
				return;
			foreach (GameObject go in GameObject.all.ToArray())
				if (go && !go.kept && go.transform.parent == null)
					Object.Destroy(go);
			active = new Scene { name = buildScenes[pending], buildIndex = pending };
			pending = -1;
			sceneLoaded?.Invoke(active);
		}

		internal static void Reset()
		{
			sceneLoaded = null;
			pending = -1;
			active = default;
		}
	}
}
