/*
 * Points the required UIButtonMessage at ButtonBack on this object, which runs the view container
 * in back mode with no view name or data.
 */
using UnityEngine;

[RequireComponent(typeof(UIButtonMessage))]
public class NButtonClose : MonoBehaviour
{
	void Start()
	{
		UIButtonMessage buttonMessage = GetComponent<UIButtonMessage>();
		buttonMessage.target = gameObject;
		buttonMessage.functionName = "ButtonBack";
	}

	void ButtonBack()
	{
		NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
	}
}
