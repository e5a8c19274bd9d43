using UnityEngine;
using System;

public class NTimePiece : MonoBehaviour {
	private UILabel timelabel;						// 文字标签
	[NonSerialized]
	public double nextTime;

	EventHandler     callback;						// 传参

	public void TimeupCallBack(EventHandler e)		// 把函数变成对象传递
	{
		callback = e;
	}

	void Start () {
		timelabel = gameObject.GetComponent<UILabel> ();
	}
	void Update () 
	{
		// Counts seconds from 1 January of year 1, so a countdown runs on across the end of a
		// month.
		TimeSpan now = new TimeSpan(System.DateTime.Now.Ticks);
		double diftime = nextTime - now.TotalSeconds;

		// Under an hour shows mm:ss, for example 125 s gives "02:05"; otherwise hh:mm:ss.
		if(diftime >= 0)
		{
		    if((int)(diftime/3600) <= 0)
		  	{
				timelabel.text = string.Format("{0:D2}:{1:D2}",((int)(diftime/60)), ((int)(diftime%60)));
		  	}
		  	else
		  	{
				timelabel.text = string.Format("{0:D2}:{1:D2}:{2:D2}", ((int)(diftime/3600)), ((int)(diftime/60%60)), ((int)(diftime%60)));
		   	}
		 }
		else
		{
			// Runs on every frame once time is up, not just once.
			if (callback != null) {
				callback(this, null);
			}
		}
		return;
	}
}
