// Stand-in for Unity's SceneManagement: the active scene and loading by build index or name.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene { buildIndex = EngineHost.SceneIndex, name = EngineHost.SceneName };
		public static void LoadScene(int sceneBuildIndex) => Application.LoadLevel(sceneBuildIndex);
		public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Application.LoadLevelAsync(sceneBuildIndex);
	}
}
