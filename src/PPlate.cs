/*
 * Spins a wheel sprite through a status machine driven by FixedUpdate. Run turns at _initSpeed
 * degrees per second for _constantTime real seconds, PreStop snaps the angle to TargetDegree for
 * one step, Stop decelerates linearly to zero, and Over calls the delegate given to StartPlate.
 * StoppedDegree takes effect only if set before the PreStop snap. A tick-sound delegate fires at a
 * fixed interval while running and at growing gaps while slowing.
 */
using UnityEngine;

[RequireComponent (typeof (UISprite))]
public class PPlate : MonoBehaviour
{
public enum EPlateRoateDirection : int
{
	EPRD_ClockWise = 0,
	EPRD_AntiClockWise = 1,
}

public enum EPlateStatus : int
{
	EPS_None = 0,
	EPS_Run = 1, 
	EPS_PreStop = 2,
	EPS_Stop = 3,
	EPS_Pause = 4,
	EPS_Over = 5, 
}

public delegate void DelegatePlate (PPlate plate);
public delegate void DelegatePlaySound ();

GameObject _spriteObject;
public float _initSpeed = 2000f;
float _currentSpeed;
int _stoppedDegree = 1;
float _startTime;
float _duringTime;
	
public float _constantTime = 5f;
public float _slowDownTime = 5f;
/// <summary>
/// Deceleration in degrees per second squared, set in Awake to _initSpeed / SlowDownTime, e.g. 2000
/// / 5 = 400.
/// </summary>
float _accelerateSpeed = 0.1f;


public float _playSoundInterval = 0.4f;
public float _playSoundAccelerate = 0.1f;
float _nextPlaySoundAccelerate;
float _nextPlaySoundTime;
	
DelegatePlate _delegatePlate;
DelegatePlaySound _delegatePlaySound;
public EPlateRoateDirection _roateDirection;
EPlateStatus _plateStatus;

public int StoppedDegree
{
	get{ return _stoppedDegree; }
	set
	{ 
		_stoppedDegree = value; 
		Log.Info("PPlate StoppedDegree ..{0}", _stoppedDegree);
	}
}

/// <summary>
/// Truncates to whole seconds, e.g. 5.5 gives 5; both the deceleration and TargetDegree use this
/// value, so the snap offset matches the real slowing distance.
/// </summary>
int SlowDownTime
{
	get
	{
		return (int)_slowDownTime;
	}
}

public int TargetDegree
{
	get
	{
		// Distance covered while slowing from _initSpeed to 0 is speed*time/2. With the defaults
		// that is 2000*5*0.5 = 5000, and 5000 % 360 = 320. The snap angle is offset by that against
		// the turn, in either direction, so the wheel rests at _stoppedDegree.
		int iTargetDegree = (int)(_initSpeed * SlowDownTime * 0.5f);
		iTargetDegree = iTargetDegree % 360;
		if(_roateDirection == EPlateRoateDirection.EPRD_AntiClockWise)
		{
			iTargetDegree *= -1;
		}

		return NormalDegree(_stoppedDegree + iTargetDegree);
	}
}

EPlateStatus Status
{
	get
	{
		return _plateStatus;
	}
	set
	{
		// Repeated sets of the same status are ignored, so the Over delegate fires once per spin.
		if(_plateStatus == value)
		{
			return;
		}
		
		_plateStatus = value;
		switch(value)
		{
		case EPlateStatus.EPS_Run:
			_currentSpeed = _initSpeed;
			_startTime = Time.realtimeSinceStartup;
			_nextPlaySoundTime = Time.realtimeSinceStartup;
			_nextPlaySoundAccelerate = 0f;
			break;
		case EPlateStatus.EPS_Stop:
			_currentSpeed = _initSpeed;
			break;
		case EPlateStatus.EPS_Over:
			if(_delegatePlate != null)
			{
				_delegatePlate(this);
			}
			break;
		default:
			break;
		};
	}			
}

bool NeedUpdate
{
	get
	{
		if(_plateStatus == EPlateStatus.EPS_Run || 
			_plateStatus == EPlateStatus.EPS_Stop ||
			_plateStatus == EPlateStatus.EPS_PreStop)
		{
			return true;
		}
		return false;
	}
}

void Awake ()
{
	_spriteObject = GetComponent <UISprite> ().gameObject;
	_accelerateSpeed = _initSpeed / SlowDownTime;
}

void Start ()
{
	_spriteObject.transform.Rotate(0f, 0f, UnityEngine.Random.Range(0, 360));
}

/// <summary>
/// Maps any integer into 0 to 359, e.g. -40 gives ((-40 % 360) + 360) % 360 = 320.
/// </summary>
int NormalDegree (int degree)
{
	return ((degree % 360) + 360) % 360;
}

float RotateDegree ()
{
	float deg = 0f;
	switch(_plateStatus)
	{
	case EPlateStatus.EPS_Run:
	case EPlateStatus.EPS_PreStop:
		deg = _initSpeed * Time.deltaTime;
		break;
	case EPlateStatus.EPS_Stop:
		_duringTime += Time.deltaTime;
		float speed = _currentSpeed - _accelerateSpeed * Time.deltaTime;
		
		if(speed < 0)
		{
			speed = 0;
		}
		// Trapezoid step using the average of old and new speed, so steady deceleration covers
		// about speed*time/2. With 400 deg/s² and a 0.02 s step, speed drops 2000→1992 and the
		// wheel turns 39.92 degrees.
		deg = (_currentSpeed +	speed) * Time.deltaTime * 0.5f;	
		_currentSpeed = speed;
		break;
	default:
		break;
	};
	// Rotation is negated for clockwise turns.
	if(_roateDirection == EPlateRoateDirection.EPRD_ClockWise)
	{
		deg *= -1f;
	}
	return deg;
}

void JudgeConstantOver()
{
	if(Status != EPlateStatus.EPS_Run)
	{
		return;
	}
	float current = Time.realtimeSinceStartup;
	// Run length uses real time while rotation uses Time.deltaTime, so a changed time scale alters
	// how far the wheel turns during Run.
	if(current - _startTime > _constantTime)
	{
		Status = EPlateStatus.EPS_PreStop;
	}
}

void PlaySound()
{
	float current = Time.realtimeSinceStartup;
	if(current < _nextPlaySoundTime)
	{
		return;
	}
	if(_delegatePlaySound != null)
	{
		_delegatePlaySound();
	}
	_nextPlaySoundTime = current + _playSoundInterval;
	// While slowing, each gap grows by a further _playSoundAccelerate: with defaults the gaps
	// become 0.5, 0.6, 0.7 s and so on.
	if(Status == EPlateStatus.EPS_Stop ||
		Status == EPlateStatus.EPS_PreStop)
	{	
		_nextPlaySoundAccelerate += _playSoundAccelerate;
		_nextPlaySoundTime += _nextPlaySoundAccelerate;
	}
}

void FixedUpdate ()
{
	JudgeConstantOver();
	if(NeedUpdate == false)
	{
		return;
	}
	PlaySound();
	
	float deg = RotateDegree();
	_spriteObject.transform.Rotate(0, 0, deg);
	if(Status == EPlateStatus.EPS_Stop && _currentSpeed == 0)
	{
		Status = EPlateStatus.EPS_Over;
	}
	
	// The snap comes after this step's rotation, so deceleration starts from exactly TargetDegree.
	if(Status == EPlateStatus.EPS_PreStop)
	{
		Vector3 angles = _spriteObject.transform.rotation.eulerAngles;
		angles.z = TargetDegree;
		_spriteObject.transform.rotation =  Quaternion.Euler (angles);
		Status = EPlateStatus.EPS_Stop;
	}
}

public void StartPlate(	DelegatePlate delegatePlate, 
                       DelegatePlaySound delegatePlaySound = null)
{
	_delegatePlate = delegatePlate;
	_delegatePlaySound = delegatePlaySound;
	Status = EPlateStatus.EPS_Run;
}

/// <summary>
/// Pause stops both rotation and the Run timer; StartPlate begins a new spin from Run.
/// </summary>
public void PausePlate()
{
	Status = EPlateStatus.EPS_Pause;
}
}
