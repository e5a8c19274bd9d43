/*
 * Declares settings for a bar of category tag buttons: a button count, an interval, two panels and
 * the button list; Start does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

//黑市的类型切换标签栏
public class NCategoryTags : MonoBehaviour
{
    public int btnNum=1;//按钮数量
    private UIImageButton copyBtn;
    public int interval=5;
    private Vector3 spriteScale;
    public GameObject panel1;
    public GameObject panel2;
    public List<GameObject> listButtons = new List<GameObject>();
    private bool isButOpen = false;
   
    void Start()
    {

    }
}
