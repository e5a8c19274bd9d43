/*
 * Guide tip overlay. Each static Create method packs the text, position, flags, a highlight rect
 * and an optional callback into a string-keyed dictionary, plays a sound, and opens the
 * "UIIntroduce" view as an overlay. OpenPanel reads that dictionary back from the view container
 * and picks one of three layouts. Two layouts ("weak" and "no ok") place a background group at the
 * rect and play an arrow animation; the ok layout hides the background. Key spellings must match
 * between the writers and OpenPanel, because OpenPanel indexes and casts directly, and a missing
 * key throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIIntroduce : NViewBase
{
    public UILabel infoLabel;
    public GameObject infoGroup;
    public GameObject okButton;
    public GameObject bgGroup;
    public Animation jiantou;

    private Transform root;
    private BoxCollider collider;
    /// <summary>
    /// Set in OpenPanel and read again by BtnClick for the callback, so BtnClick depends on
    /// OpenPanel having run first.
    /// </summary>
    private Dictionary<string, object> _panelData;
    /// <summary>
    /// Refilled from the view data on every OpenPanel. It is public but hidden in the inspector.
    /// </summary>
    [HideInInspector]
    public Rect rect;

    public override void OpenPanel()
    {
        base.OpenPanel();

        // The root's scale is used below to convert the rect coordinates: for example, rect.x 300
        // with a root scale of 0.5 gives a local x of 600.
        root = gameObject.transform.root;
        collider = bgGroup.GetComponent<BoxCollider>();

        // 生成值
        _panelData = NViewContainerBase.Instance.CurrentViewData();
        // The text is read with an as-cast, but the values that follow are unboxed with direct
        // casts, which throw if a key is missing or holds a different type.
        infoLabel.text = _panelData["InfoContent"] as string;
        Vector3 pos = (Vector3)_panelData["InfoIntroducePos"];
        infoGroup.transform.localPosition = pos;
        bool needok = (bool)_panelData["InfoIntroduceNeedOk"];
        bool visibleok = (bool)_panelData["InfoIntroduceVisibleOk"];
        bool isUp = (bool)_panelData["InfoIntroduceAniamtion"];

        rect = (Rect)_panelData["InfoIntroduceRect"];

        // The mere presence of this key selects the weak layout; its value is ignored. It is
        // tested before needok, so it wins even though CreateIntroduceWeak also sets needok to
        // false.
        if (_panelData.ContainsKey("InfoIntroduceWeakData"))
        {
            okButton.SetActive(true);
            bgGroup.SetActive(true);
            float posx = rect.x/root.localScale.x;
            float posy = rect.y / root.localScale.y;
            // The z value comes from the background's world position, not its local position.
            bgGroup.transform.localPosition = new Vector3(posx, posy, bgGroup.transform.position.z);
            // The weak layout shows the ok button and uses a collider 1500 wide. The no-ok layout
            // below hides the button and uses 3000. The two layouts are otherwise the same.
            collider.size = new Vector3(1500, 3000, 1);
            // isUp picks the arrow clip: GuideJiantou1 when true, GuideJiantou2 when false.
            if (isUp)
            {
                jiantou.Play("GuideJiantou1");
            }
            else
            {
                jiantou.Play("GuideJiantou2");
            }
        }
        else if (!needok)
        {
            okButton.SetActive(false);
            bgGroup.SetActive(true);
            float posx = rect.x / root.localScale.x;
            float posy = rect.y / root.localScale.y;
            bgGroup.transform.localPosition = new Vector3(posx, posy, bgGroup.transform.position.z);
            collider.size = new Vector3(3000, 3000, 1);
            if (isUp)
            {
                jiantou.Play("GuideJiantou1");
            }
            else
            {
                jiantou.Play("GuideJiantou2");
            }
        }
        else
        {
            // When needok is true the background is always hidden. A true visibleok hides the ok
            // button and a false one shows it.
            if (visibleok)
            {
                okButton.SetActive(false);
                bgGroup.SetActive(false);
            }
            else
            {
                okButton.SetActive(true);
                bgGroup.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Maps a PosMode to a fixed local position: bottom y -360, centre y 0, top y 360, all at z -6.
    /// Any other cast value falls through to the centre position.
    /// </summary>
    public static Vector3 GetPosByMode(PosMode mode)
    {
        switch (mode)
        {
            case PosMode.POSMODE_BOTTOM:
                return new Vector3(0, -360, -6);

            case PosMode.POSMODE_CENTER:
                return new Vector3(0, 0, -6);

            case PosMode.POSMODE_TOP:
                return new Vector3(0, 360, -6);
        }
        return new Vector3(0, 0, -6);
    }

    /// <summary>
    /// Acts only when a callback was stored. It goes back from the view first and then calls the
    /// callback, so the callback runs after the overlay is dismissed. Without a callback, the click
    /// does nothing.
    /// </summary>
    private void BtnClick()
    {
        object obj_del = null;
        if (_panelData.TryGetValue("IntroduceDelegate", out obj_del))
        {
            NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
            var onClick = _panelData["IntroduceDelegate"] as IntroduceDelegate;
            onClick();
        }
    }

    /// <summary>
    /// 给外部调用的关闭接口
    /// </summary>
    public static void Close()
    {
        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
    }

    /// <summary>
    /// Like the PosMode CreateIntroduce, but it adds the weak flag, which makes OpenPanel show the
    /// ok button together with the rect-placed background and the narrower collider. The callback
    /// is stored only if it is non-null.
    /// </summary>
    public static void CreateIntroduceWeak(int textkey, Rect rect, PosMode posMode, bool isup, IntroduceDelegate inDelegate)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("InfoContent", NLanguageManager.TextByKeyAndValue(textkey));

        dict.Add("InfoIntroducePos", GetPosByMode(posMode));

        dict.Add("InfoIntroduceNeedOk", false);

        dict.Add("InfoIntroduceRect", rect);

        dict.Add("InfoIntroduceVisibleOk", false);

        dict.Add("InfoIntroduceAniamtion", isup);

        dict.Add("InfoIntroduceWeakData", true);

        if (inDelegate != null)
            dict.Add("IntroduceDelegate", inDelegate);

        NManagerAudio.EasyPlay("lb_a1");

        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIIntroduce", dict);
    }

    /// <summary>
    /// needok false with a real rect leads OpenPanel to the no-ok layout: no ok button, and the
    /// background with the arrow is placed at the rect.
    /// </summary>
    public static void CreateIntroduce(int textkey, Rect rect, PosMode posMode, bool isup, IntroduceDelegate inDelegate = null)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("InfoContent", NLanguageManager.TextByKeyAndValue(textkey));

        dict.Add("InfoIntroducePos", GetPosByMode(posMode));

        dict.Add("InfoIntroduceNeedOk", false);

        dict.Add("InfoIntroduceRect", rect);

        dict.Add("InfoIntroduceVisibleOk", false);

        dict.Add("InfoIntroduceAniamtion", isup);
        if (inDelegate != null)
            dict.Add("IntroduceDelegate", inDelegate);

        NManagerAudio.EasyPlay("lb_a1");

        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIIntroduce", dict);
    }

    /// <summary>
    /// Same as the overload above, but with an explicit position instead of a PosMode.
    /// </summary>
    public static void CreateIntroduce(int textkey, Rect rect, Vector3 pos, bool isup, IntroduceDelegate inDelegate = null)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("InfoContent", NLanguageManager.TextByKeyAndValue(textkey));

        dict.Add("InfoIntroducePos", pos);

        dict.Add("InfoIntroduceNeedOk", false);

        dict.Add("InfoIntroduceRect", rect);

        dict.Add("InfoIntroduceVisibleOk", false);

        dict.Add("InfoIntroduceAniamtion", isup);
        if (inDelegate != null)
            dict.Add("IntroduceDelegate", inDelegate);

        NManagerAudio.EasyPlay("lb_a1");

        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIIntroduce", dict);
    }

    /// <summary>
    /// needok is true and the rect is empty, so no background is shown. The visible argument is
    /// stored as VisibleOk, and true hides the ok button.
    /// </summary>
    public static void CreateIntroduceInGame(int textkey, bool visible, PosMode posMode, IntroduceDelegate inDelegate = null)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();

        dict.Add("InfoContent", NLanguageManager.TextByKeyAndValue(textkey));

        dict.Add("InfoIntroducePos", GetPosByMode(posMode));

        dict.Add("InfoIntroduceNeedOk", true);

        dict.Add("InfoIntroduceRect", new Rect(0, 0, 0, 0));

        dict.Add("InfoIntroduceVisibleOk", visible);

        dict.Add("InfoIntroduceAniamtion", false);

        if (inDelegate != null)
            dict.Add("IntroduceDelegate", inDelegate);

        NManagerAudio.EasyPlay("lb_a1");

        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIIntroduce", dict);
    }

    /// <summary>
    /// Same as the overload above, with an explicit position.
    /// </summary>
    public static void CreateIntroduceInGame(int textkey, bool visible, Vector3 pos, IntroduceDelegate inDelegate = null)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();

        dict.Add("InfoContent", NLanguageManager.TextByKeyAndValue(textkey));

        dict.Add("InfoIntroducePos", pos);

        dict.Add("InfoIntroduceNeedOk", true);

        dict.Add("InfoIntroduceRect", new Rect(0, 0, 0, 0));

        dict.Add("InfoIntroduceVisibleOk", visible);

        dict.Add("InfoIntroduceAniamtion", false);

        if (inDelegate != null)
            dict.Add("IntroduceDelegate", inDelegate);

        NManagerAudio.EasyPlay("lb_a1");

        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIIntroduce", dict);
    }

    /// <summary>
    /// needok true and VisibleOk false give the plain layout: the ok button is shown and the
    /// background is hidden.
    /// </summary>
    public static void CreateIntroduce(int textkey, PosMode posMode, IntroduceDelegate inDelegate = null)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("InfoContent", NLanguageManager.TextByKeyAndValue(textkey));

        dict.Add("InfoIntroducePos", GetPosByMode(posMode));

        dict.Add("InfoIntroduceNeedOk", true);

        dict.Add("InfoIntroduceRect", new Rect(0, 0, 0, 0));

        dict.Add("InfoIntroduceVisibleOk", false);

        dict.Add("InfoIntroduceAniamtion", false);

        if (inDelegate != null)
            dict.Add("IntroduceDelegate", inDelegate);

        NManagerAudio.EasyPlay("lb_a1");

        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIIntroduce", dict);
    }

    /// <summary>
    /// Same as the overload above, with an explicit position.
    /// </summary>
    public static void CreateIntroduce(int textkey, Vector3 pos, IntroduceDelegate inDelegate = null)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("InfoContent", NLanguageManager.TextByKeyAndValue(textkey));

        dict.Add("InfoIntroducePos", pos);

        dict.Add("InfoIntroduceNeedOk", true);

        dict.Add("InfoIntroduceRect", new Rect(0, 0, 0, 0));

        dict.Add("InfoIntroduceVisibleOk", false);

        dict.Add("InfoIntroduceAniamtion", false);

        if (inDelegate != null)
            dict.Add("IntroduceDelegate", inDelegate);

        NManagerAudio.EasyPlay("lb_a1");

        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIIntroduce", dict);
    }

    /// <summary>
    /// Resolved to fixed coordinates by GetPosByMode.
    /// </summary>
    public enum PosMode
    {
        POSMODE_BOTTOM,
        POSMODE_CENTER,
        POSMODE_TOP,
    }
}
