using System;
using System.IO;
using System.Linq;
using System.Reflection;
using com.norbelio.ilovemt.proto.client;
using Google.ProtocolBuffers;
using Xunit;

public class ProtoTests
{
	static PlayerCard Card(int id, string res)
	{
		return PlayerCard.CreateBuilder().SetId(id).SetResouceName(res).Build();
	}

	[Fact]
	public void MessageSurvivesWriteAndParseWithHasFlags()
	{
		var sent = MtPlayerSlotResponse.CreateBuilder().SetHeroPower(7)
			.AddPlayerAnimal(Card(1, "cat")).AddPlayerAnimal(Card(2, "dog"))
			.AddPlayerPackage(PlayerSlot.DefaultInstance).Build();
		var got = MtPlayerSlotResponse.ParseFrom(sent.ToByteArray());
		Assert.Equal(sent, got);
		Assert.True(got.HasHeroPower);
		Assert.Equal(2, got.PlayerAnimalCount);
		Assert.Equal("dog", got.GetPlayerAnimal(1).ResouceName);
		Assert.False(MtPlayerSlotResponse.ParseFrom(new byte[0]).HasHeroPower);
	}

	[Fact]
	public void ConfigCheckMergesOnlyTheSectionsCarried()
	{
		var cached = MtConfigCheckResponse.CreateBuilder()
			.SetMonster(MtDisplayMonsterResponse.CreateBuilder().AddMonster(Monster.CreateBuilder().SetResourceName("cat")))
			.SetPveInfo(MtPveInfoResponse.CreateBuilder().AddPveInfo(PveInfo.CreateBuilder().SetId(1))).Build();
		var update = MtConfigCheckResponse.CreateBuilder()
			.SetPveInfo(MtPveInfoResponse.CreateBuilder().AddPveInfo(PveInfo.CreateBuilder().SetId(2))).Build();
		var merged = MtConfigCheckResponse.CreateBuilder();
		merged.MergeFrom(cached);
		if(update.HasPveInfo) { merged.ClearPveInfo().SetPveInfo(update.PveInfo); }
		var m = merged.Build();
		Assert.Equal("cat", m.Monster.GetMonster(0).ResourceName);
		Assert.Equal(2, m.PveInfo.GetPveInfo(0).Id);
		Assert.False(update.HasMonster);
	}

	[Fact]
	public void TextFormatMergesByNameWithNestedAndRepeatedFields()
	{
		var builder = MtConfigCheckResponse.CreateBuilder();
		TextFormat.Merge("monster { monster { resourceName: \"cat\" skill: 1 skill: 2 } } pveInfo { pveInfo { id: 3 maxCount: 5 } pveInfo { id: 4 } }", builder);
		var m = builder.Build();
		Assert.Equal(new[] { 1, 2 }, m.Monster.GetMonster(0).SkillList.ToArray());
		Assert.Equal(2, m.PveInfo.PveInfoCount);
		Assert.Equal(5, m.PveInfo.GetPveInfo(0).MaxCount);
		// ToString prints text format that reads back to the same message.
		var again = MtConfigCheckResponse.CreateBuilder();
		TextFormat.Merge(m.ToString(), again);
		Assert.Equal(m, again.Build());
	}

	[Fact]
	public void BuilderCopiesOnWriteAndRequiredFieldsGuardBuild()
	{
		var builder = PlayerCard.CreateBuilder().SetId(1).SetResouceName("cat");
		var built = builder.Build();
		builder.SetId(2);
		Assert.Equal(1, built.Id);
		Assert.Throws<UninitializedMessageException>(() => PlayerCard.CreateBuilder().SetId(3).Build());
		Assert.Equal(3, PlayerCard.CreateBuilder().SetId(3).BuildPartial().Id);
		Assert.Throws<InvalidProtocolBufferException>(() => PlayerCard.ParseFrom(PlayerCard.CreateBuilder().SetId(3).BuildPartial().ToByteArray()));
	}

	static object Sample(Type t, int depth)
	{
		if(t == typeof(string)) return "s";
		if(t == typeof(int)) return 3;
		if(t == typeof(long)) return 1L << 40;
		if(t == typeof(bool)) return true;
		if(t == typeof(double)) return 1.5;
		if(t == typeof(float)) return 2.5f;
		if(t == typeof(ByteString)) return ByteString.CopyFromUtf8("b");
		if(t.IsEnum) return Enum.GetValues(t).GetValue(Enum.GetValues(t).Length - 1);
		if(typeof(IMessageLite).IsAssignableFrom(t)) return depth > 2 ? t.GetProperty("DefaultInstance").GetValue(null) : Filled(t, depth + 1);
		return null;
	}

	static object Filled(Type messageType, int depth)
	{
		var builder = messageType.GetMethod("CreateBuilder", Type.EmptyTypes).Invoke(null, null);
		foreach(var m in builder.GetType().GetMethods().Where(x => (x.Name.StartsWith("Set") || x.Name.StartsWith("Add")) && !x.Name.StartsWith("AddRange")))
		{
			var ps = m.GetParameters();
			if(ps.Length != 1 || (m.Name.StartsWith("Set") && builder.GetType().GetMethod("Add" + m.Name.Substring(3)) != null)) continue;
			var value = Sample(ps[0].ParameterType, depth);
			if(value != null) m.Invoke(builder, new[] { value });
		}
		return builder.GetType().GetMethod("BuildPartial").Invoke(builder, null);
	}

	[Fact]
	public void EveryMessageBuildsWritesAndParses()
	{
		var types = typeof(MtPlayerInfo).Assembly.GetTypes()
			.Where(t => typeof(IMessageLite).IsAssignableFrom(t) && !t.IsAbstract && t.GetMethod("CreateBuilder", Type.EmptyTypes) != null).ToList();
		Assert.True(types.Count > 130);
		foreach(var t in types)
		{
			var msg = (IMessageLite)Filled(t, 0);
			var parsed = t.GetMethod("ParseFrom", new[] { typeof(byte[]) }).Invoke(null, new object[] { msg.ToByteArray() });
			Assert.True(msg.Equals(parsed), t.Name);
		}
	}

	[Fact]
	public void LocalTablesLoadFromText()
	{
		var root = Path.Combine(AppContext.BaseDirectory, "Resources");
		var monsters = LocalMonsterInfoArray.CreateBuilder();
		TextFormat.Merge(File.ReadAllText(Path.Combine(root, "MonsterArray.txt")), monsters);
		var skills = LoacalSkillPropInfoArray.CreateBuilder();
		TextFormat.Merge(File.ReadAllText(Path.Combine(root, "SkillProp.txt")), skills);
		var sounds = LocalEffectSoundInfoArray.CreateBuilder();
		TextFormat.Merge(File.ReadAllText(Path.Combine(root, "EffectSoundArray.txt")), sounds);
		var shares = PConfig.SocialShare.CreateBuilder();
		TextFormat.Merge(File.ReadAllText(Path.Combine(root, "SocialShare.txt")), shares);
		Assert.Equal("cat", monsters.MonsterArrayList[0].ResourceName);
		Assert.Equal(3, skills.SkillPropInfoCount);
		Assert.Equal(1, sounds.EffectSoundArrayList.Single(s => s.Name == "enhance").Type);
		Assert.Equal(PConfig.EShareMessageType.ESMT_Rankup, shares.ShareArrayList[3].ShareType);
	}
}
