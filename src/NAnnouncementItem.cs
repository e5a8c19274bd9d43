/// <summary>
/// Sets the title and body text, then sizes the background to fit both. The height is 20 + the
/// title's y scale + 10 + the body's relative height times its y scale + 20; for example, a title
/// scale of 30 and a body of 3×24 give 152. The box collider becomes 500 wide by that height. Its
/// center y is lowered by height/2 − 50 from its current value, so each call moves it again.
/// GetItemHeight and GetItemWidth read back the background's scale.
/// </summary>
public class NAnnouncementItem : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject background;
	public UILabel title;
	public UILabel body;
	public void SetText(string _title,string _body)
	{
		title.text = _title;
		body.text = _body;

		UnityEngine.Vector2 bodySize = body.relativeSize;
		//single border weight 
		int border = 20;
		int titleBodyGap = 10;
		int downBorder = 20;
		int height = border + (int)title.transform.localScale.y + titleBodyGap + (int)(bodySize.y*body.transform.localScale.y)+downBorder;
		background.transform.localScale = new UnityEngine.Vector3(background.transform.localScale.x,height,background.transform.localScale.z);
		base.gameObject.GetComponent<UnityEngine.BoxCollider>().center = new UnityEngine.Vector3(0,(base.gameObject.GetComponent<UnityEngine.BoxCollider>().center.y - ((height/2) - 50f )));
		base.gameObject.GetComponent<UnityEngine.BoxCollider>().size= new UnityEngine.Vector3(500,height,1.0f);
	}
	public float GetItemHeight()
	{
		return background.transform.localScale.y;
	}
	public float GetItemWidth()
	{
		return background.transform.localScale.x;
	}
}
