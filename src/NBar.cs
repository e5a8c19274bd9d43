using UnityEngine;

/// <summary>
/// An experience bar: the forward bar shows fowardValue (0 to 1) over its background; the back bar
/// is the plain one shown when nothing is chosen.
/// </summary>
public class NBar : MonoBehaviour
{
	public float fowardValue;
	public GameObject fowardBar;
	public GameObject fowardBarBackGround;
	public GameObject backBar;

	void Update()
	{
		UISlider slider = fowardBar.GetComponent<UISlider>();
		if (slider != null)
		{
			slider.sliderValue = Mathf.Clamp01(fowardValue);
		}
	}
}
