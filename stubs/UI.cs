// Stand-in of the Unity engine's UI (UnityEngine.UI) and events (UnityEngine.Events). Nothing is drawn:
// an Image is its sprite, a Text its string, a Button its onClick listeners (run by Engine.Tap).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Text : Behaviour {
		public string text;
	}

	public class Button : Behaviour {
		public UnityEvent onClick = new UnityEvent();
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }
	}
}
