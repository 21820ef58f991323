// Stand-in for Unity's UI (UnityEngine.UI): only the members that src/ calls. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public RectTransform rectTransform => (RectTransform)transform;
	}
}
