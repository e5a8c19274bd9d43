/*
 * Reveals earned spoils one at a time. OpenPanel reads actor names ("TakeSpoils") and drop ids
 * ("TakeDrops") from the view data and clones one hidden item per entry under the grid. The Show
 * coroutine then plays the panel animation, activates the items one by one with a sound and a grid
 * re-layout, and finally goes back toward "UIGetCard". ClosePanel destroys the clones and empties
 * listItem, so the next opening starts fresh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UISpoils : NViewBase
{
    public GameObject spoils;
    public GameObject itemObj;
    public UIGrid parent;

    [System.NonSerialized]
    public List<NSpoilsItem> listItem = new List<NSpoilsItem>();

    public void AddNewCard(int id, string actorname)
    {

        // Each clone starts 2000 units up and inactive until Show reveals it. Spoils pass id 0 and
        // drops pass an empty name.
        GameObject clone = Object.Instantiate(itemObj) as GameObject;
        clone.transform.parent = parent.transform;
        clone.transform.localPosition = new Vector3(0, 2000, 0);
        clone.transform.localScale = new Vector3(1, 1, 1);
        NSpoilsItem item = clone.GetComponent<NSpoilsItem>();
        item.SetData(actorname, id);
        listItem.Add(item);
        clone.SetActive(false);
    }

    public override void OpenPanel()
    {
        base.OpenPanel();

        List<string> list_spoils = NViewContainerBase.Instance.CurrentViewData("TakeSpoils") as List<string>;
        List<int> list_drops = NViewContainerBase.Instance.CurrentViewData("TakeDrops") as List<int>;
        if (list_spoils != null)
        {
            for (int i = 0; i < list_spoils.Count; i++)
            {
                AddNewCard(0, list_spoils[i]);
            }
        }

        if (list_drops != null)
        {
            for (int i = 0; i < list_drops.Count; i++)
            {
                AddNewCard(list_drops[i], string.Empty);
            }
        }

        if (listItem != null)
        {
            for (int i = 0; i < listItem.Count; i++)
            {
                listItem[i].gameObject.SetActive(false);
            }
        }

        // The coroutine is started by its string name, so it depends on the method being named
        // exactly "Show".
        StartCoroutine("Show");
    }

    public override void ClosePanel()
    {
        base.ClosePanel();

        for (int i = 0; i < listItem.Count; i++)
        {
            UnityEngine.Object.Destroy(listItem[i].gameObject);
        }

        listItem.Clear();
    }

    private IEnumerator Show()
    {
        // With three items, the last one appears after 0.4 + 3 × 0.3 = 1.3 s, and the view leaves
        // 2 s later, at 3.3 s.
        yield return new WaitForSeconds(0.4f);
        spoils.GetComponent<Animation>().Play("GetSpoils");
        for (int i = 0; i < listItem.Count; i++)
        {
            yield return new WaitForSeconds(0.3f);

            listItem[i].gameObject.SetActive(true);
            listItem[i].PlayAnimation();

            // The grid is re-laid out after each activation so the newly active item takes its
            // place.
            parent.repositionNow = true;
            parent.Reposition();

            NManagerAudio.EasyPlay("lb_ys");
        }

        yield return new WaitForSeconds(2);
        NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_Back, "UIGetCard", null);
    }
}
