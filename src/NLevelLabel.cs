/*
 * Shows a level label and an optional +N bonus label; while the bonus is visible, Update fades the
 * two in turn on one sine wave so only one is visible at a time.
 */
using UnityEngine;

public class NLevelLabel : MonoBehaviour
{
    public UILabel level;
    public UILabel classcard;
    public UISprite labelbg;

	// Use this for initialization
	void Start ()
    {
        classcard.transform.localPosition = new Vector3(0, 0, -0.1f);
        level.transform.localPosition = new Vector3(0, 0, -0.1f);
        labelbg.gameObject.SetActive(true);
    }

    /// <summary>
    /// Changes only the level text; the bonus label and its fading stay as they were.
    /// </summary>
    public void SetLevel(int level)
    {
        this.level.text = "LV." + level.ToString();
    }
    public void SetLevel(int level,int classcard)
    {
        this.level.text = "LV." + level.ToString();
        if (classcard>0)
        {
            this.classcard.gameObject.SetActive(true);
            this.classcard.text = "+" + classcard.ToString();
            // At level 90 the bonus reads MAX instead of +N; a bonus of 0 or less hides it and
            // sets the level back to full opacity, because Update stops changing it.
            if (level == 90)
            {
                this.classcard.text = "MAX";
            }
        }
        else
        {
            this.classcard.gameObject.SetActive(false);
            this.level.color = new Color(this.level.color.r, this.level.color.g, this.level.color.b, 1);
            
        }
    }
	// Update is called once per frame
	void Update ()
    {
        if (classcard.gameObject.activeSelf)
        {
            // sin(2t) repeats about every 3.14 seconds; at 0.5 the level alpha is 0.5 and the
            // bonus alpha 0, and at -0.5 it is the reverse.
            float sin = (float)(System.Math.Sin(Time.time * 2));
            float level_sin = System.Math.Max(0, sin);
            level.color = new Color(level.color.r,level.color.g,level.color.b,level_sin);

            float classcard_sin = -System.Math.Min(0, sin);
            classcard.color = new Color(classcard.color.r, classcard.color.g, classcard.color.b, classcard_sin);
        }
    }
}
