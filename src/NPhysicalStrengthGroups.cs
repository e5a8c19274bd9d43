using UnityEngine;
using com.norbelio.ilovemt.proto.client;

public class NPhysicalStrengthGroups : MonoBehaviour {

	public UILabel _strengthLabel;
	public UILabel _timeLabel;
	public UILabel _friendLabel;
	public GameObject _strengthButton;
	public UISlider _slider;

	public bool _hidenButton;

	// Use this for initialization
	void Start () 
	{
		if (_hidenButton )
		{
			_strengthButton.SetActive (false );
		}
		// Runs InitStrength immediately and then every second.
		InvokeRepeating ("InitStrength",0,1);
		InitFriendPoint ();
		// Keeps the friend point label current when the event fires after the first read.
		Messenger.AddListener ("EventTypeFriendPoint",EventFriendPoint );
	}

	void EventFriendPoint ()
	{
		InitFriendPoint ();
	}
	void InitFriendPoint ()
	{
		_friendLabel.text =NManagerRole.Instance .UserInfo .FriendPoint .ToString ();
	}
}
