/*
 * Counts a label from the number it shows to a new target over lerpTime seconds. Setting
 * TargetNumber restarts the count from the label's current text, or from 0 if that text is not a
 * number.
 */
using UnityEngine;

public class NNumberAnimation : MonoBehaviour {

	public UILabel number;
	private int _old_num;
	private int _target_num;
	private float curTime = 0;
	public float lerpTime = 3;
	public int TargetNumber {
		set {
			int.TryParse(number.text,out _old_num);
			curTime = 0;
			_target_num = value;
		}
	}
	
	void Update () {
		if(  curTime / lerpTime > 1  )
			return;
		
		curTime += Time.deltaTime;
		int shown = (int)(Mathf.Lerp(_old_num, _target_num, curTime / lerpTime));
		
		number.text = shown.ToString();
	}
}
