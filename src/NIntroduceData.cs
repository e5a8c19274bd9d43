/*
 * Describes one tutorial step on a UI object and shows it once the teach manager reaches that
 * step. InitJudge stores a condition, and InitRectAndDelegate can store a rect and a finish
 * callback. Judge checks that this step's type is the top teach and that its recorded index is one
 * below _index, runs the condition, then opens the popup, which advances the index. When the popup
 * ends, IntroduceOver records the teach for Over or Stage mode, runs the finish callback and may
 * judge the current view again. Without a stored rect, one is built from the target button or
 * checkbox.
 */
using UnityEngine;

public class NIntroduceData : MonoBehaviour
{
    public NCheckBox _checkBoxTarget;
    public UIButtonMessage _target;

    public int _textKey;

    public UIIntroduce.PosMode _mode;
    public bool _isUp;
    public ETeachType _teachType;
    public ETeachMode _teachMode;
    
    public bool _reJudgeIntroduce;
    public bool _introduceWeak;
    public bool _introduceNoArrows;

    public int Index { get { return _index; } }
    public int SubIndex { get { return _subIndex; } }
    public ETeachType TeachType { get { return _teachType; } }

    private IntroduceJudgeDelegate _judgeDelegate;
    private IntroduceDelegate _introduceDelegate;
    private Rect _introduceRect;
    /// <summary>
    /// -1 means unset, and Judge rejects it; for example, _index 3 fires only while the manager's
    /// index for this type is 2.
    /// </summary>
    public int _index = -1;
    public int _subIndex = -1;

    public UIButtonMessage Target { set { _target = value; } }

    public void InitJudge(IntroduceJudgeDelegate judgeDelegate)
    {
        _judgeDelegate = judgeDelegate;
    }

    public void InitRectAndDelegate(Rect rect, IntroduceDelegate introduceDelegate)
    {
        _introduceDelegate = introduceDelegate;
        _introduceRect = rect;
    }

    public bool Judge()
    {
        // Rejects data that has no mode, no type or no index.
        if (_teachMode == ETeachMode.Non || TeachType == ETeachType.ETT_Non || _index == -1)
        {
            Log.Error("Introduct data == null");
            return false;
        }

        Log.Info("JudgeIntroduce teachType : {0}, teachMode : {1}, Index : {2}, SubIndex : {3}", _teachType, _teachMode, _index, _subIndex);

        // Returns true only when the step opened. A failing condition returns false and changes
        // nothing, and a missing condition opens the step without a check.
        if (NTeachManager.TopTeach() == _teachType && NTeachManager.TeachIndex(_teachType) == (_index - 1))
        {
            if (_judgeDelegate != null)
            {
                if (_judgeDelegate(this))
                {
                    OpenIntroduce();
                }
                else
                {
                    return false;
                }
            }
            else
            {
                OpenIntroduce();
            }
            return true;
        }
        return false;
    }

    void OpenIntroduce()
    {
        Log.Info("--------OpenIntroduce teachType : {0}, index : {1}, teachMode : {2}", _teachType, _index, _teachMode);
        if (_introduceDelegate != null)
        {
            TriggerIntroduce(_introduceRect, _introduceDelegate);
        }
        else
        {
            TriggerIntroduce();
        }
        // Advancing right after opening means a repeated Judge no longer matches, so the same step
        // is not shown twice.
        NTeachManager.TeachAddIndex(_teachType);
    }

    /// <summary>
    /// Over mode passes true and Stage passes false to Teached, while other modes record nothing;
    /// the callback runs before the optional re-judge.
    /// </summary>
    void IntroduceOver(IntroduceDelegate introduceDelegate)
    {
        if (_teachMode == ETeachMode.Over)
        {
            NTeachManager.Teached(_teachType, true);
        }
        else if (_teachMode == ETeachMode.Stage)
        {
            NTeachManager.Teached(_teachType, false);
        }
        introduceDelegate();

        if (_reJudgeIntroduce)
        {
            NViewBase curView = NViewContainerBase.Instance.CurrentView();
            NTeachManager.JudgeIntroduce(curView.gameObject);
        }
    }

    /// <summary>
    /// Default finish action: for strong popups it sends Send to the button target, which must
    /// handle it because RequireReceiver is used, and checks the checkbox target; weak popups do
    /// neither.
    /// </summary>
    void TriggerIntroduce()
    {
        TriggerIntroduce(
            () =>
            {
				if(_introduceWeak == false)
				{
	                if (_target != null)
	                {
	                    Log.Info("_target.name : {0}", _target.name);
	                    _target.SendMessage("Send", null, SendMessageOptions.RequireReceiver);
	                }	

	                if (_checkBoxTarget != null)
	                {
	                    _checkBoxTarget.IsChecked = true;
	                }
				}
            }

            );
    }

    void TriggerIntroduce(Rect rect, IntroduceDelegate introductDelegate)
    {
		// Weak popups use the rectless CreateIntroduce when _introduceNoArrows is set and the weak
		// rect form otherwise; strong popups use the rect form with _isUp.
		if (_introduceWeak == true)
		{
			if (_introduceNoArrows == true)
			{
				UIIntroduce.CreateIntroduce(_textKey, _mode, () =>
				{
					IntroduceOver(introductDelegate);			
				});
			}
			else 
			{
				UIIntroduce.CreateIntroduceWeak(_textKey, rect, _mode, _isUp, () =>
				{
					IntroduceOver(introductDelegate);
				});				
			}
		}
		else 
		{
			UIIntroduce.CreateIntroduce(_textKey, rect, _mode, _isUp, () =>
			{
				IntroduceOver(introductDelegate);
			}); 
		}
    }

    void TriggerIntroduce(IntroduceDelegate introductDelegate)
    {
        Transform trans = null;
        BoxCollider box = null;

        if (_target != null)
        {
            box = _target.GetComponent<BoxCollider>();
            trans = _target.transform;
        }

        // A checkbox target takes precedence over a button target when both are set.
        if (_checkBoxTarget != null)
        {
            box = _checkBoxTarget.GetComponent<BoxCollider>();
            trans = _checkBoxTarget.transform;
        }

        if (box == null)
        {
            Log.Warning("BoxCollider == null");
        }

        Rect rect = new Rect(0, 0, 0, 0);
        if (trans != null)
        {
            // The rect starts at the target's world position and pads its collider; for example, a
            // 100×40 collider gives width 130 and height 100. The collider must exist here, since
            // a missing one is only warned about above.
            rect = new Rect(trans.position.x, trans.position.y, box.size.x + 30, box.size.y + 60);
        }

        TriggerIntroduce(rect, introductDelegate);
    }
}
