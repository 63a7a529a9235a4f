// Stand-in for Unity's UI and event system (namespaces UnityEngine.UI, UnityEngine.EventSystems):
// the members that src/ calls, with no drawing. The host taps buttons with onClick.Invoke.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class UnityEvent {
		List<Action> listeners = new List<Action>();

		public void AddListener(Action call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }

		public void Invoke() {
			foreach(Action call in listeners.ToArray())
				call();
		}
	}

	public class UnityEvent<T> {
		List<Action<T>> listeners = new List<Action<T>>();

		public void AddListener(Action<T> call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }

		public void Invoke(T value) {
			foreach(Action<T> call in listeners.ToArray())
				call(value);
		}
	}

	public class Button : Component {
		public UnityEvent onClick = new UnityEvent();
	}

	public class Text : Component {
		public string text;
	}

	public class Image : Component {
	}

	public class Slider : Component {
		float current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();

		// A change of value calls onValueChanged.
		public float value {
			get { return current; }
			set {
				if(value == current)
					return;
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}

namespace UnityEngine.EventSystems {

	public class PointerEventData {
	}

	public interface IPointerDownHandler {
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp(PointerEventData eventData);
	}
}
