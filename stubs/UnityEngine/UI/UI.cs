// Stand-in for the Unity engine's UI: texts and images, their content kept for the host to print.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
