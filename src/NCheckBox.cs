/*
 * Wraps a UICheckbox so that two lists of sprites fade between a checked and an unchecked look,
 * and passes each change on to another object. Awake caches the checkbox so IsChecked works before
 * Start runs. Start redirects the checkbox's event to Checked and sets sprite alphas at once from
 * startsChecked. Each later change tweens the sprites and sends functionName to eventReceiver with
 * the new state.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UICheckbox))]
public class NCheckBox : MonoBehaviour
{
    private UICheckbox _checkBox;
    public List<UISprite> _listCheckSprite;
    public List<UISprite> _listUncheckSprite;

    public GameObject eventReceiver;
    public string functionName = "Checked";

	public bool IsChecked 
    { 
        set
        {
            // Writes to the checkbox only when the value differs.
            if (_checkBox.isChecked != value)
            {
                _checkBox.isChecked = value;
            }
        }
        get
        {
            return _checkBox.isChecked;
        }
    }

    void Awake()
    {
        _checkBox = gameObject.GetComponent<UICheckbox>();
    }

	void Start()
	{
        _checkBox.eventReceiver = gameObject;
        // This takes over the checkbox's callback; the public functionName only names the message
        // sent on to eventReceiver.
        _checkBox.functionName = "Checked";
        
        for (int i = 0; i < _listCheckSprite.Count; ++i)
        {
            if (_listCheckSprite[i] != null)
            {
                // Null entries in either list are skipped, here and in Checked.
                _listCheckSprite[i].alpha = _checkBox.startsChecked == true ? 1f : 0f;
            }
        }

        for (int j = 0; j < _listUncheckSprite.Count; j++)
        {
            if (_listUncheckSprite[j] != null)
            {
                _listUncheckSprite[j].alpha = _checkBox.startsChecked == true ? 0f : 1f;
            }
        }
	}

	void Checked(bool isChecked)
	{
        for (int i = 0; i < _listCheckSprite.Count; ++i )
        {
            if (_listCheckSprite[i] != null)
            {
                // Fade targets come from the checkbox's current state, not from the argument.
                TweenAlpha.Begin(_listCheckSprite[i].gameObject, 0.15f, _checkBox.isChecked ? 1f : 0f);
            }
        }

        for (int j = 0; j < _listUncheckSprite.Count; j++)
        {
            if (_listUncheckSprite[j] != null)
            {
                TweenAlpha.Begin(_listUncheckSprite[j].gameObject, 0.15f, _checkBox.isChecked ? 0f : 1f);
            }
        }

        // Forwarding is skipped when there is no receiver or functionName is empty, and a receiver
        // without that method is ignored.
        if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
        {
            eventReceiver.SendMessage(functionName, isChecked, SendMessageOptions.DontRequireReceiver);
        }
	}

}
