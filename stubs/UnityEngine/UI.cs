// Stand-in for the Unity engine: the UI components the scripts use (UnityEngine.UI).
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;

		public Image image => GetComponent<Image>();
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}
}
