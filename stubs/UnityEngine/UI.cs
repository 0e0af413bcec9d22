// Stand-in for Unity's UI: plain holders of what the scripts show.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public TextAnchor alignment;
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Sprite overrideSprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Toggle : Behaviour { }

	public class Scrollbar : Behaviour
	{
		public float value;
	}
}
