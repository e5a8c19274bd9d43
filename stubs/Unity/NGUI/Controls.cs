// Stand-in for NGUI: the input controls (buttons, input field, checkbox, popup list, slider), which reach game code by SendMessage.
using System.Collections.Generic;
using UnityEngine;

// The receivers below are properties, not fields, so that a blank placeholder leaves them null
// (null means the control's own object, as in NGUI) instead of filling them with a blank child.

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public UILabel label;

	bool mEnable = true;

	// Stock NGUI calls this isEnabled: it switches the collider that takes the taps.
	public bool Enable
	{
		get { return mEnable; }
		set
		{
			mEnable = value;
			Collider box = GetComponent<Collider>();
			if (box != null)
			{
				box.enabled = value;
			}
			if (target != null)
			{
				target.spriteName = normalSprite;
			}
		}
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target { get; set; }
	public string functionName;
	public bool includeChildren;

	void OnClick()
	{
		if (enabled)
		{
			Send();
		}
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName))
		{
			return;
		}
		GameObject go = target != null ? target : gameObject;
		if (includeChildren)
		{
			SendAll(go.transform);
		}
		else
		{
			go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}

	void SendAll(Transform t)
	{
		t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		for (int i = 0; i < t.childCount; i++)
		{
			SendAll(t.GetChild(i));
		}
	}
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public GameObject eventReceiver { get; set; }
	public string functionName = "OnSubmit";

	string mText = "";
	string mDefaultText = "";
	bool mSelected;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; UpdateLabel(); }
	}

	public string defaultText
	{
		get { return mDefaultText; }
		set { mDefaultText = value ?? ""; UpdateLabel(); }
	}

	public bool selected
	{
		get { return mSelected; }
		set { mSelected = value; UpdateLabel(); }
	}

	// An empty field shows its default text until it is selected.
	void UpdateLabel()
	{
		if (label != null)
		{
			label.text = mText.Length == 0 && !mSelected ? mDefaultText : mText;
		}
	}

	public void Submit()
	{
		GameObject go = eventReceiver != null ? eventReceiver : gameObject;
		go.SendMessage(functionName, mText, SendMessageOptions.DontRequireReceiver);
	}
}

public class UICheckbox : MonoBehaviour
{
	public bool startsChecked = true;
	public GameObject eventReceiver { get; set; }
	public string functionName = "OnActivate";

	bool mChecked = true;
	bool mStarted;

	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			// Before Start a value only sets the initial state, as in NGUI.
			if (!mStarted)
			{
				startsChecked = value;
				mChecked = value;
				return;
			}
			if (mChecked == value)
			{
				return;
			}
			mChecked = value;
			if (!string.IsNullOrEmpty(functionName))
			{
				GameObject go = eventReceiver != null ? eventReceiver : gameObject;
				go.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void Start()
	{
		mChecked = startsChecked;
		mStarted = true;
	}

	void OnClick()
	{
		if (enabled)
		{
			isChecked = !isChecked;
		}
	}
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public GameObject eventReceiver { get; set; }
	public string functionName = "OnSelectionChange";

	string mSelection;

	public string selection
	{
		get { return mSelection; }
		set
		{
			if (mSelection == value)
			{
				return;
			}
			mSelection = value;
			if (!string.IsNullOrEmpty(functionName))
			{
				GameObject go = eventReceiver != null ? eventReceiver : gameObject;
				go.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1f;
}
