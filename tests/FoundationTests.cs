using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class FoundationTests
{
	// A table element that keeps the level ids of a level map entry.
	public class LevelIds : NDataElement
	{
		public List<int> ids = new List<int>();

		public override void Load(XmlNode node)
		{
			base.Load(node);
			ids.Add(int.Parse(node.InnerText));
		}
	}

	static string ResourceRoot
	{
		get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
	}

	[Fact]
	public void DataTableLoadsPackedAndFromFileSavesAndFindsByIdAndName()
	{
		Host.ResourceRoot = ResourceRoot;
		NData<LevelIds> table = new NData<LevelIds>();
		table.Load((Resources.Load(NGlobal.LevelMapInfoPath) as TextAsset).bytes);
		Assert.Equal(3, table.Count);
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 1001 }, table[1].ids);

		// A fresh Guid in "N" format (32 hex digits) gives each run its own temporary folder,
		// which is deleted with all its files further down.
		string dir = Path.Combine(Path.GetTempPath(), "ndata" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		table.Save(Path.Combine(dir, "Map.bytes"));
		NData<LevelIds> byName = new NData<LevelIds>();
		byName.SaveID = false;
		byName.Load(Path.Combine(dir, "Map_XML.xml"));
		Assert.Contains(1002, byName["Map02"].ids);
		Assert.Null(byName[2]);
		// Saved again with one element less, the packed file holds only the new table.
		table.ElementList.RemoveAt(0);
		table.Save(Path.Combine(dir, "Map.bytes"));
		NData<LevelIds> again = new NData<LevelIds>();
		again.Load(File.ReadAllBytes(Path.Combine(dir, "Map.bytes")));
		Assert.Equal(2, again.ElementList.Count);
		Directory.Delete(dir, true);

		// One leading byte, then the UTF-8 text; the second ID 1 is not indexed.
		string xml = "<Elements><Element ID=\"1\" Name=\"a\"><I>5</I></Element><Element ID=\"1\" Name=\"b\"/></Elements>";
		byte[] packed = new byte[] { 0 }.Concat(Encoding.UTF8.GetBytes(xml)).ToArray();
		// Loading into the same table replaces its three earlier rows, so after this call
		// ElementList holds only the two elements of this text.
		table.Load(packed);
		Assert.Equal("a", table[1].ElementName);
		Assert.Equal(1, table.Count);
		Assert.Equal(2, table.ElementList.Count);
	}

	[Fact]
	public void DeviceDataComesOutOfItsJsonAndABadChannelIdThrows()
	{
		NDeviceData data = NDeviceData.ToDeviceData("{\"AppId\":\"app1\",\"Mac\":\"00:11\",\"ChannelId\":2001,\"ChildChannel\":\"7\",\"IDFA\":\"fa\"}");
		Assert.Equal("app1", data.AppId);
		Assert.Equal("00:11", data.Mac);
		Assert.Equal(2001, data.ChannelId);
		// ChildChannel is given as the JSON string "7" yet comes out as the int 7, while ChannelId
		// is read from a JSON number.
		Assert.Equal(7, data.ChildChannel);
		Assert.Equal("fa", data.IDFA);
		// IpString is not in the JSON, so it stays null.
		Assert.Null(data.IpString);
		Assert.Throws<FormatException>(() => NDeviceData.ToDeviceData("{\"ChannelId\":1.5}"));
	}

	[Fact]
	public void LanguageTextFillsItsValuesAndUpdateTextReplacesOne()
	{
		Host.ResourceRoot = ResourceRoot;
		// Closing the managers first makes the language table load anew from the resource root set
		// above, whatever an earlier test left in it.
		NManager.Instance.Close();
		// Text 420 filled with 2 and 15 becomes the value for text 6000004, which wraps it into
		// the full sentence.
		Assert.Equal("Your account is locked for 2 min 15 s.",
			NLanguageManager.TextByKeyAndValue(6000004, NLanguageManager.TextByKeyAndValue(420, 2, 15)));
		// An unknown key comes back unchanged as the text.
		Assert.Equal("no-such-key", NLanguageManager.Text("no-such-key"));

		// The key is passed as the string "161" here, while the lookups use the int 161.
		NLanguageManager.Instance.UpdateText("161", "{0} joined you!");
		Assert.Equal("Bunny joined you!", NLanguageManager.TextByKeyAndValue(161, "Bunny"));
		// Closing the managers drops the update: the table is read again.
		NManager.Instance.Close();
		Assert.Equal("You got Bunny!", NLanguageManager.TextByKeyAndValue(161, "Bunny"));
	}

	[Fact]
	public void ColourCycleWalksTheTenPresets()
	{
		Host.Reset();
		GameObject go = Host.CreatePlaceholder("Rainbow", typeof(tk2dSprite), typeof(NChangeColor));
		tk2dSprite sprite = go.GetComponent<tk2dSprite>();
		// The presets hold colour channels on a 0..255 scale, so the sprite's start colour must
		// match one of them within Near's tolerance.
		int start = Array.FindIndex(NGlobal.colors, c => Near(c, sprite.color));
		Assert.True(start >= 0);
		for (int step = 1; step <= 10; step++)
		{
			// Every 29 frames the sprite must show the next preset, wrapping after ten: with start
			// 8, step 3 expects preset (8 + 3) % 10 = 1.
			for (int i = 0; i < 29; i++)
			{
				Host.Step();
			}
			Assert.True(Near(NGlobal.colors[(start + step) % 10], sprite.color), "preset " + (start + step) % 10);
		}
		// Resetting again leaves no placeholder object for later tests.
		Host.Reset();
	}

	static bool Near(Vector3 preset, Color color)
	{
		// Each channel is scaled to 0..255 and must lie within half a unit; alpha is ignored. A
		// preset x of 128 matches any r between 127.5/255 and 128.5/255.
		return Math.Abs(preset.x - color.r * 255) < 0.5f && Math.Abs(preset.y - color.g * 255) < 0.5f && Math.Abs(preset.z - color.b * 255) < 0.5f;
	}
}
