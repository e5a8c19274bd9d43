/*
 * Player head frame whose icon is set by passing an id to NAutoGetPlayerIcon.
 */
using UnityEngine;

public class NRoleHead : MonoBehaviour
{
    public UISprite _spriteDefault;
    public UISprite _spriteBox;
    public NAutoGetPlayerIcon _roleIcon;

    public void RoleIconById(string sinaId)
    {
        _roleIcon.SetIconByID(sinaId);
    }
}
