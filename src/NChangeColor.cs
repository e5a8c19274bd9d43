/*
 * Cycles a sprite's color through ten entries, starting at a random index and adding that index's
 * per-step increment on each fixed update.
 */
using UnityEngine;  
public class NChangeColor : MonoBehaviour 
{  
	int rand;
	private tk2dSprite sprite;
	int i = 1;
	float base_color = 100f;

	void Awake () 
	{  
		i = 1;
		sprite = GetComponent<tk2dSprite>();
		rand = UnityEngine.Random.Range(0, 10);
		sprite.color = new Color(NGlobal.colors[rand].x / 255, NGlobal.colors[rand].y / 255, NGlobal.colors[rand].z / 255, 1);
    }  
	void FixedUpdate () 
	{  
		float _r = sprite.color.r * 255 + NGlobal.calculate[rand].x;
		float _g = sprite.color.g * 255 + NGlobal.calculate[rand].y;
		float _b = sprite.color.b * 255+ NGlobal.calculate[rand].z;

		sprite.color = new Color(_r/255, _g/255, _b/255, 1);

		i++;
		// i starts at 1 and resets on reaching 30, so each index drives 29 fixed steps before rand
		// advances, wrapping from 9 back to 0.
		if(i >= 30)
		{
			i = 1;
			rand++;
			if(rand > 9)
			{
				rand = 0;
			}
		}
      
    }  
}
