// Stand-in for Unity's SceneManagement namespace (the game only imports it): loading a scene by build index.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Application.LoadLevel(sceneBuildIndex);
	}
}
