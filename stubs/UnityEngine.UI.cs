// Stand-in for Unity's UI and event system: the members of text, buttons and toggles that the scripts use.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Selectable : Component
	{
		public bool interactable = true;
	}

	public class Button : Selectable { }

	public class Toggle : Selectable
	{
		public bool isOn;
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public GameObject selectedObject;
	}
}
