// Stand-in for the Unity engine's UI and events (UnityEngine.UI, UnityEngine.Events), which no registry
// serves: only what src/ calls, plus Button.Press, which the start uses for a player's press.
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		UnityAction calls;
		public void AddListener(UnityAction call) => calls += call;
		public void Invoke() => calls?.Invoke();
	}

	public class UnityEvent<T0>
	{
		UnityAction<T0> calls;
		public void AddListener(UnityAction<T0> call) => calls += call;
		public void Invoke(T0 arg0) => calls?.Invoke(arg0);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Selectable : Component
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public UnityEvent onClick = new UnityEvent();

		// Stand-in only: a player's press, which reaches only an interactable button that shows.
		public bool Press()
		{
			if (!interactable || !gameObject.activeInHierarchy)
				return false;
			onClick.Invoke();
			return true;
		}
	}

	// Setting a different value raises onValueChanged.
	public class ValueSelectable<T> : Selectable
	{
		T current;
		public UnityEvent<T> onValueChanged = new UnityEvent<T>();

		protected T Value
		{
			get => current;
			set
			{
				if (Equals(current, value))
					return;
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Toggle : ValueSelectable<bool>
	{
		public bool isOn { get => Value; set => Value = value; }
	}

	public class Slider : ValueSelectable<float>
	{
		public float value { get => Value; set => Value = value; }
	}

	public class Dropdown : ValueSelectable<int>
	{
		public int value { get => Value; set => Value = value; }
	}
}
