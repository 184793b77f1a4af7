// Stand-in for NGUI: the widgets that the scripts read and set; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public float alpha = 1f;
}

public class UILabel : UIWidget {
	public string text = string.Empty;
}

// Setting a new value calls each callback in onChange, as NGUI's inspector wiring does.
public class UIProgressBar : UIWidget {
	public List<Action> onChange = new List<Action>();
	float progress;

	public float value {
		get { return progress; }
		set {
			float v = Mathf.Clamp01(value);
			if (v == progress)
				return;
			progress = v;
			onChange.ForEach(callback => callback());
		}
	}
}

public class UISlider : UIProgressBar {}

public class UIScrollBar : UIProgressBar {}

public class UIPopupList : UIWidget {
	public static UIPopupList current;
	public List<Action> onChange = new List<Action>();
	string selection;

	public string value {
		get { return selection; }
		set {
			if (value == selection)
				return;
			selection = value;
			current = this;
			onChange.ForEach(callback => callback());
		}
	}
}
