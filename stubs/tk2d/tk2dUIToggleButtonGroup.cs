// Stand-in for 2D Toolkit: tk2dUIToggleButtonGroup (tabs, one selected) and tk2dUIToggleButton.
using System;
using UnityEngine;

/// <summary>Clicking the tk2dUIItem of a toggle button selects it; a change of selection raises OnChange.</summary>
public class tk2dUIToggleButtonGroup : MonoBehaviour
{
	[SerializeField] tk2dUIToggleButton[] toggleBtns = new tk2dUIToggleButton[0];
	[SerializeField] int selectedIndex;

	public event Action<tk2dUIToggleButtonGroup> OnChange;

	public tk2dUIToggleButton[] ToggleBtns {
		get { return toggleBtns; }
	}

	public int SelectedIndex {
		get { return selectedIndex; }
		set {
			if (value == selectedIndex)
				return;
			selectedIndex = value;
			if (OnChange != null)
				OnChange (this);
		}
	}

	void Start ()
	{
		for (int i = 0; i < toggleBtns.Length; i++) {
			tk2dUIItem item = toggleBtns [i] != null ? toggleBtns [i].GetComponent<tk2dUIItem> () : null;
			int index = i;
			if (item != null)
				item.OnClick += () => SelectedIndex = index;
		}
	}
}

public class tk2dUIToggleButton : MonoBehaviour
{
}
