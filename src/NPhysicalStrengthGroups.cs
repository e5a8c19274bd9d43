/*
 * Keeps a heart panel current. Hearts are redrawn every second by a repeating invoke, while friend
 * points are drawn once at start and again on each "EventTypeFriendPoint" message.
 */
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
		InvokeRepeating ("InitStrength",0,1);
		InitFriendPoint ();
		Messenger.AddListener ("EventTypeFriendPoint",EventFriendPoint );
	}

	// Hearts, their share of the maximum and the time to the next one (mm:ss, empty when full).
	void InitStrength ()
	{
		MtHeartInfo.Builder heart = NManagerRole.Instance.Heart;
		_strengthLabel.text = heart.Heart.ToString ();
		// A MaxHeart of 0 gives an empty bar instead of dividing by zero. Otherwise 3 of 5 hearts
		// gives a value of 0.6.
		_slider.sliderValue = heart.MaxHeart > 0 ? Mathf.Clamp01 ((float)heart.Heart / heart.MaxHeart) : 0f;
		if (heart.Heart < heart.MaxHeart)
		{
			// NextHeartTime is split into minutes and seconds, so 125 shows as "02:05".
			_timeLabel.text = string.Format ("{0:00}:{1:00}", heart.NextHeartTime / 60, heart.NextHeartTime % 60);
		}
		else
		{
			_timeLabel.text = string.Empty;
		}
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
