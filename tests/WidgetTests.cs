/*
 * Builds single widgets with Host.CreatePlaceholder and advances the clock to check them: the
 * prize wheel, a counting label, a countdown, the level label's fade, a checkbox, a list view that
 * reuses items, and an announcement row's sizes. Host.Reset in the constructor starts each test
 * from an empty scene, and FrameTime is fixed at 1/30 s, which the wheel's per-frame angle depends
 * on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's small widgets, each built as a blank scene object the way the stand-in host fills it.
[Collection("Engine")]
public class WidgetTests
{
	public WidgetTests()
	{
		Host.Reset();
		Host.FrameTime = 1f / 30f;
	}

	static float Z(PPlate plate) { return plate.transform.rotation.eulerAngles.z; }

	// Degrees turned clockwise from a to b, in 0..360.
	static float Clockwise(float a, float b) { return ((a - b) % 360f + 360f) % 360f; }

	[Fact]
	public void PrizeWheelMadeFromTheStartStopsAtEachDegreeAndReportsOnce()
	{
		// Console output is captured while the wheel turns and restored in finally even if an
		// assertion fails; callback lines are counted only after that.
		TextWriter screen = Console.Out, seen = new StringWriter();
		using (GameSession s = new GameSession())
		{
			Console.SetOut(seen);
			try
			{
				s.Do("call Host.CreatePlaceholder Plate PPlate");
				PPlate plate = Host.Find("Plate").GetComponent<PPlate>();
				foreach (int degree in new[] { 90, 200 })
				{
					s.Do("call Plate.PPlate.set_StoppedDegree " + degree, "call Plate.PPlate.StartPlate");
					float before = Z(plate);
					Host.Step();
					// The first frame turns 2000 / 30 ≈ 66.7 degrees, which is 2000 degrees a
					// second at 1/30 s frames.
					Assert.Equal(2000f / 30f, Clockwise(before, Z(plate)), 1);
					Host.Run(11f);
					// Given 11 s to slow down, the wheel must stop within half a degree clockwise
					// of the target.
					Assert.InRange(Clockwise(Z(plate), degree), 0f, 0.5f);
				}
				// Turning the other way, it stops at the same degree.
				plate._roateDirection = PPlate.EPlateRoateDirection.EPRD_AntiClockWise;
				s.Do("call Plate.PPlate.set_StoppedDegree 90", "call Plate.PPlate.StartPlate");
				Host.Run(11f);
				Assert.InRange(Clockwise(90f, Z(plate)), 0f, 0.5f);
			}
			finally
			{
				Console.SetOut(screen);
			}
		}
		// Three spins must print exactly three callback lines, one for each stop.
		Assert.Equal(3, seen.ToString().Split('\n').Count(l => l.Trim() == "callback: Plate"));
	}

	[Fact]
	public void CountUpLabelReachesItsTarget()
	{
		NNumberAnimation anim = Host.CreatePlaceholder("Count", typeof(NNumberAnimation)).GetComponent<NNumberAnimation>();
		anim.number.text = "100";
		anim.TargetNumber = 400;
		Host.Run(1.5f);
		// Counting from 100 to 400, after 1.5 s the label is near 250, halfway, and after 3.5 s in
		// all it reads exactly 400.
		Assert.InRange(int.Parse(anim.number.text), 240, 260);
		Host.Run(2f);
		Assert.Equal("400", anim.number.text);
	}

	[Fact]
	public void CountdownShowsMinutesSecondsThenCallsBack()
	{
		NTimePiece piece = Host.CreatePlaceholder("Clock", typeof(UILabel), typeof(NTimePiece)).GetComponent<NTimePiece>();
		UILabel label = piece.GetComponent<UILabel>();
		// Seconds on the wall clock, the scale nextTime uses: 125 s ahead shows 02:05, or 02:04 if
		// a second passes first.
		Func<double> now = () => new TimeSpan(DateTime.Now.Ticks).TotalSeconds;
		int calls = 0;
		piece.TimeupCallBack((s, e) => calls++);
		piece.nextTime = now() + 125;
		Host.Step();
		Assert.Contains(label.text, new[] { "02:05", "02:04" });
		// Past an hour an hours field appears: 3725 s is 1 h 2 min 5 s.
		piece.nextTime = now() + 3725;
		Host.Step();
		Assert.Contains(label.text, new[] { "01:02:05", "01:02:04" });
		Assert.Equal(0, calls);
		// A time already past fires the callback once at the next step.
		piece.nextTime = now() - 1;
		Host.Step();
		Assert.Equal(1, calls);
	}

	[Fact]
	public void LevelLabelShowsLevelAndClassMaxAt90()
	{
		NLevelLabel label = Host.CreatePlaceholder("Level", typeof(NLevelLabel)).GetComponent<NLevelLabel>();
		// Hidden here to show that the first step switches the background on.
		label.labelbg.gameObject.SetActive(false);
		Host.Step();
		Assert.True(label.labelbg.gameObject.activeSelf);
		label.SetLevel(12, 3);
		Assert.Equal("LV.12", label.level.text);
		Assert.Equal("+3", label.classcard.text);
		Assert.True(label.classcard.gameObject.activeSelf);
		Host.Run(0.75f); // sin(2t) near 1: the level shows
		Assert.True(label.level.color.a > 0.9f && label.classcard.color.a == 0f);
		Host.Run(1.6f); // sin(2t) near -1: the class shows
		Assert.True(label.level.color.a == 0f && label.classcard.color.a > 0.9f);
		// Level 90 shows MAX in place of the class number.
		label.SetLevel(90, 5);
		Assert.Equal("MAX", label.classcard.text);
		// Class 0 hides the class label, and after a step the level is fully opaque.
		label.SetLevel(7, 0);
		Assert.Equal("LV.7", label.level.text);
		Assert.False(label.classcard.gameObject.activeSelf);
		Host.Step();
		Assert.Equal(1f, label.level.color.a);
	}

	public class Receiver : MonoBehaviour
	{
		/// <summary>
		/// Records the value each Checked message brings; the checkbox sends these messages to this
		/// receiver's object.
		/// </summary>
		public List<bool> got = new List<bool>();
		void Checked(bool value) { got.Add(value); }
	}

	[Fact]
	public void CheckBoxFadesSpritesAndForwardsChecked()
	{
		NCheckBox box = Host.CreatePlaceholder("Check", typeof(NCheckBox)).GetComponent<NCheckBox>();
		Receiver receiver = box.eventReceiver.AddComponent<Receiver>();
		Host.Step();
		Assert.True(box.IsChecked);
		Assert.Equal(1f, box._listCheckSprite[0].alpha);
		Assert.Equal(0f, box._listUncheckSprite[7].alpha);
		// Setting IsChecked sends Checked at once, before the fade; 0.2 s later all check sprites
		// are hidden and all uncheck sprites are shown.
		box.IsChecked = false;
		Assert.Equal(new[] { false }, receiver.got);
		Host.Run(0.2f);
		Assert.All(box._listCheckSprite, s => Assert.Equal(0f, s.alpha));
		Assert.All(box._listUncheckSprite, s => Assert.Equal(1f, s.alpha));
		box.SendMessage("OnClick"); // a tap on the NGUI checkbox
		Host.Run(0.2f);
		Assert.True(box.IsChecked);
		Assert.Equal(new[] { false, true }, receiver.got);
		Assert.Equal(1f, box._listCheckSprite[3].alpha);
	}

	[Fact]
	public void ListTreeAddsReusesHidesAndDestroysItems()
	{
		NListTreeView view = Host.CreatePlaceholder("List", typeof(UIGrid), typeof(NListTreeView)).GetComponent<NListTreeView>();
		// As in the real prefab: the item is a prefab asset and the grid is the list's own, not blank children.
		UnityEngine.Object.Destroy(view.viewItemObj);
		UnityEngine.Object.Destroy(view.grid.gameObject);
		view.viewItemObj = Host.CreatePrefab("Item", typeof(NListTreeItemBase));
		view.transform.localPosition = new Vector3(5f, 6f, 0f);
		Host.Step();
		List<int> taps = new List<int>();
		for (int i = 0; i < 3; i++)
			view.AddItem(null, i, taps.Add);
		Assert.Equal(3, view.transform.childCount);
		Assert.Equal(3, view.ListTreeItemsCount);
		Assert.Equal(400f, view.TreeItemByIndex(2).transform.localPosition.x);
		NListTreeItemBase second = view.TreeItemByIndex(1);
		// Adding at an index that already exists reuses that item instead of making a new child.
		view.AddItem("again", 1, taps.Add);
		Assert.Same(second, view.TreeItemByIndex(1));
		Assert.Equal(3, view.transform.childCount);
		view.TreeItemByIndex(2).ButtonMessage();
		Assert.Equal(new[] { 2 }, taps);

		view.transform.localPosition = new Vector3(50f, 0f, 0f);
		// Leaves two items counted, moves the former second item to x 0 and puts the view back at
		// (5, 6), undoing the move to 50.
		view.SetActiveItemByIndex(0);
		Assert.Equal(2, view.ListTreeItemsCount);
		Assert.Equal(0f, second.transform.localPosition.x);
		Assert.Equal(new Vector3(5f, 6f, 0f), view.transform.localPosition);
		// With the limit at 2 and two items present, the next AddItem at index 0 comes back
		// inactive.
		view.maxItemsCount = 2;
		view.AddItem(null, 0, taps.Add);
		Assert.False(view.TreeItemByIndex(0).gameObject.activeSelf);

		// Destroyed items leave the children only after a step; the rest move down, so the former
		// second item is now at index 0, and an empty list returns null.
		view.DestroyItemByIndex(0);
		Host.Step();
		Assert.Equal(2, view.transform.childCount);
		Assert.Same(second, view.TreeItemByIndex(0));
		view.DestroyAllItemByStart(0);
		Host.Step();
		Assert.Equal(0, view.transform.childCount);
		Assert.Null(view.TreeItemByIndex(0));
	}

	[Fact]
	public void AnnouncementRowSizesBackgroundAndColliderFromBody()
	{
		NAnnouncementItem row = Host.CreatePlaceholder("Row", typeof(BoxCollider), typeof(NAnnouncementItem)).GetComponent<NAnnouncementItem>();
		row.title.transform.localScale = new Vector3(30f, 30f, 1f);
		row.body.transform.localScale = new Vector3(24f, 24f, 1f);
		row.background.transform.localScale = new Vector3(480f, 1f, 1f);
		row.SetText("News", "one\ntwo\nthree");
		Assert.Equal("News", row.title.text);
		// 20 + 30 + 10 + 3 lines * 24 + 20
		Assert.Equal(152f, row.GetItemHeight());
		Assert.Equal(480f, row.GetItemWidth());
		BoxCollider box = row.GetComponent<BoxCollider>();
		// The collider is 20 wider than the background (480 + 20 = 500) and as tall as the item.
		Assert.Equal(new Vector3(500f, 152f, 1f), box.size);
		Assert.Equal(-26f, box.center.y);
	}
}
