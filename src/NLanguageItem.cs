/*
 * One entry in a language picker: it shows a flag sprite and a localized name. When clicked, it
 * asks the lobby to reload the language by the entry's position in the language view's list.
 */
using UnityEngine;
using com.norbelio.ilovemt.proto.client;

public class NLanguageItem : MonoBehaviour 
{
    public UISprite flag;
    public UILabel  text;

    public void SetFlag(string s)
    {
        flag.spriteName = s;
        flag.MarkAsChanged();
    }

    public void SetText(int id)
    {
        text.textKey = id.ToString();
        text.text = NLanguageManager.TextByKeyAndValue(id);
        text.effectStyle = UILabel.Effect.Outline;
        text.effectDistance = new Vector2(2f, 2f);
        text.color = new Color(99f / 255f, 6f / 255f, 6f / 255f, 1f);

        text.MarkAsChanged();
    }

    void ButtonLanguage(GameObject obj)
    {
        UILanguage view = NContainerLobby.Instance.ViewByName("UILanguage") as UILanguage;
        // The clicked object's parent is the list entry, and IndexOf gives -1 if it is not in
        // item_list.
        int index = view.item_list.IndexOf(obj.transform.parent.gameObject);
        NContainerLobby.Instance.ReLoadingLanguageByIndex(index);        
    }

}
