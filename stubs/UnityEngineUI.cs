// Stand-in for Unity's UI and events namespaces (UnityEngine.UI, UnityEngine.Events): only the types and
// members the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
	}

	public class Button : MonoBehaviour
	{
		public readonly Events.UnityEvent onClick = new Events.UnityEvent();
	}
}
