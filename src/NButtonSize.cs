/*
 * Provides write-only Width and Height properties that each resize a button's collider and scale
 * along one axis.
 */
using UnityEngine;

[RequireComponent(typeof(UIImageButton))]
public class NButtonSize : MonoBehaviour
{
	public UIImageButton _imageButton;
	public BoxCollider _boxCollider;

	/// <summary>
	/// Uses one value both as the collider's x size and as the x scale of the button's target
	/// transform.
	/// </summary>
	public float Width { set 
        {
            Vector3 size = _boxCollider.size;
            Log.Info("BoxCollider Size : {0}",size.ToString());

            size.x = value;
            _boxCollider.size = size;

            Vector3 scaleValue = _imageButton.target.transform.localScale;
            Log.Info("BottonScale : {0}", scaleValue);
            scaleValue.x = value;
            _imageButton.target.transform.localScale = scaleValue;
        } }
	/// <summary>
	/// Sets y on the collider and on the button's own transform rather than on its target.
	/// </summary>
	public float Height { set 
        {
            Vector3 size = _boxCollider.size;
            size.y = value;
            _boxCollider.size = size;

            Vector3 scaleValue = _imageButton.transform.localScale;
            scaleValue.y = value;
            _imageButton.transform.localScale = scaleValue;
        } }
}
