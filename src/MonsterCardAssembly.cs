/*
 * Serializable group of the scene objects that make up one monster card display.
 */
using UnityEngine;

[System.Serializable]
public class MonsterCardAssembly
{
	public GameObject icon;
	public GameObject lv_label;
	public GameObject lv_icon;
	public GameObject lv_bg;
	public GameObject unlock;
	public GameObject max;
}
