// A stand-in for Unity's UnityEngine.Events and UnityEngine.UI: the members that the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		internal List<UnityAction> calls = new();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void Invoke(){ foreach(var call in calls.ToArray()) call(); }
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Button : Component {
		public bool interactable = true;
		public Events.UnityEvent onClick = new();
		internal override Component Clone(GameObject owner){
			var b = (Button)base.Clone(owner);
			b.onClick = new(){ calls = new(onClick.calls) };
			return b;
		}
	}
}
