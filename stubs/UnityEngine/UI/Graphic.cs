// Stand-in for Unity's UI graphics (Graphic, Text, Image): they keep what they would draw.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;

		public bool IsActive() { return isActiveAndEnabled; }
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}
}
