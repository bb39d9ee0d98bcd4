// Host program: registers every scene and prefab, as Unity's build settings and Resources folder hold them.
public static class Scenes
{
	public static void Register()
	{
		MenuScenes.Register();
		WorldScenes.Register();
	}
}
