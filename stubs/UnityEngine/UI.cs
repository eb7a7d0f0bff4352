// Stand-in for Unity's UI package (UnityEngine.UI): the values that the scripts set on it.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public float fillAmount = 1;
		public Sprite sprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Slider : Component
	{
		public float value;
	}
}
