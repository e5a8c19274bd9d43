/*
 * Shows either a bonus sprite or a time-up sprite over a background. Awake hides both and sets the
 * panel alpha to 0. SetState picks which sprite is active. SetActive fades the background and
 * plays the show or hide clip on whichever sprite is active.
 */
using UnityEngine;

public class UITimeUp : NViewBase
{
    public GameObject bg;
    public GameObject bonus;
    public GameObject timeup;

    private UIPanel _times_panel;

    /// <summary>
    /// Call SetState first; otherwise neither sprite is active and only the background changes.
    /// Alpha is set to 1 when showing but is not reset when hiding.
    /// </summary>
    public void SetActive(bool active)
    {
        bg.GetComponentInChildren<BackGroundColorControl>().Show(active);

        if (active)
        {
            _times_panel.alpha = 1;
            if (bonus.activeSelf)
            {
                bonus.animation.Play("ShowSprite");
            }
            else if (timeup.activeSelf)
            {
                timeup.animation.Play("ShowSprite");
            }
        }
        else
        {
            if (bonus.activeSelf)
            {
                bonus.animation.Play("HideSprite");
            }
            else if (timeup.activeSelf)
            {
                timeup.animation.Play("HideSprite");
            }
        }
    }

	void Awake()
	{
        _times_panel = gameObject.GetComponent<UIPanel>();
        _times_panel.alpha = 0;
        bonus.SetActive(false);
        timeup.SetActive(false);
    }

    void Update()
    {
        // 图片越界显示bug。
        if (bonus.activeSelf)
        {
            bonus.GetComponent<UISprite>().MarkAsChanged();
        }
        if (timeup.activeSelf)
        {
            timeup.GetComponent<UISprite>().MarkAsChanged();
        }
    }

    public void SetState(bool isbonus, bool iswin)
    {
        bonus.SetActive(isbonus);
        timeup.SetActive(!isbonus);

        // The win sprite is set only for a winning bonus. Otherwise the bonus sprite keeps its
        // previous name.
        if (isbonus && iswin)
        {
            bonus.GetComponent<UISprite>().spriteName = "bonustime_tongguan";
        }
    }
}
