// Stand-in for Unity's UI module (UnityEngine.UI can't be had here): fields only, the slider kept
// within 0..1 as Unity's is.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite, overrideSprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Slider : Behaviour
	{
		float current;

		public float value
		{
			get => current;
			set => current = value < 0 ? 0 : value > 1 ? 1 : value;
		}
	}
}
