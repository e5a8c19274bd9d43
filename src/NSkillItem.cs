using UnityEngine;

/// <summary>
/// One row of the skill list: icon, name and description.
/// </summary>
public class NSkillItem : MonoBehaviour
{
	public UISprite icon;
	public new UILabel name;
	public UILabel describe;
}
