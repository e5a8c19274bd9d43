/// <summary>
/// Setting Number also writes it to the number label; Color only tints the text label.
/// </summary>
public class UITextAndNumber : UnityEngine.MonoBehaviour
{
	public UILabel _labelText;
	public UILabel _labelNumber;
	private int _number;
	public int Number
	{
		get {return _number;}
		set
		{
			_number = value;
			_labelNumber.text = _number.ToString();
		}
	}
	public UnityEngine.Color Color
	{
		set
		{
			_labelText.color = value;
		}
	}
}
