// Stand-in for Unity's rendering assets and settings (Shader, Material, Texture, Sprite, Graphics, ...): nothing is drawn.
namespace UnityEngine
{
	public class Shader : Object
	{
		public bool isSupported { get { return true; } }
	}

	public class Texture : Object {}

	public class RenderTexture : Texture {}

	// A blank named placeholder (the host makes one and sets its name).
	public class Sprite : Object {}

	public class Material : Object
	{
		public Shader shader;

		public Material(Shader shader) { this.shader = shader; }

		// Nothing is drawn, so shader properties have no effect.
		public void SetFloat(string name, float value) {}

		public void SetTexture(string name, Texture value) {}
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) {}

		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) {}
	}

	public enum ColorSpace { Uninitialized = -1, Gamma = 0, Linear = 1 }

	public static class QualitySettings
	{
		public static ColorSpace activeColorSpace { get { return ColorSpace.Gamma; } }
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects { get { return true; } }
	}
}
