// Part of the engine stand-in: Unity's UI text (UnityEngine.UI).

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = string.Empty;
		public int fontSize { get; set; } = 14;
		public FontStyle fontStyle { get; set; }
	}
}
