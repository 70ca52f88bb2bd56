/*
 * Tests the animation helpers with xUnit: clip file names built from a kind and an index, the
 * two-way map between event types and function names, sorting event lists by time, and the JSON
 * parameters that mark the first and last attack or skill event. They also cover the parser's type
 * names and the repository that fills each list to a count. Event parameters are read back with
 * LitJson into AttackEventStringParam or SkillEventStringParam. Only the third test resets
 * EngineHost, which it does before checking the errors that Debug.LogError collects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

// Animation clip names and paths, and the animation events of a clip.
public class AnimationTests
{
	[Fact]
	public void ClipNamesAndPathsFollowTheKindAndIndexAndEventNamesMapBothWays()
	{
		Assert.Equal("@attack_03.FBX", AnimationUtil.FbxAnimationPathUtil.attackAniFilePath(3));
		Assert.Equal("_death_12.anim", AnimationUtil.AnimPathUtil.dieAniFilePath(12));
		// Every enum member, NONE included, must come back from its own function name, while a
		// name that matches no type falls back to NONE.
		foreach (AnimationEventType type in Enum.GetValues(typeof(AnimationEventType)))
			Assert.Equal(type, AnimationUtil.GetAnimEventType(AnimationUtil.GetAnimEventFunctionName(type)));
		Assert.Equal("OnSkill", AnimationUtil.GetAnimEventFunctionName(AnimationEventType.Skill_EVENT));
		Assert.Equal(AnimationEventType.NONE, AnimationUtil.GetAnimEventType("OnJump"));
	}

	static AnimationEventData20 Event(float time, string function, string param)
	{
		AnimationEvent ev = new AnimationEvent();
		ev.time = time;
		ev.functionName = function;
		ev.stringParameter = param;
		return new AnimationEventData20(ev);
	}

	static AttackEventStringParam Attack(AnimationEventData20 data)
	{
		return JsonMapper.ToObject<AttackEventStringParam>(data.eventStringParam);
	}

	[Fact]
	public void ClipEventsAreSortedByTimeAndTheFirstAndLastAttacksMarked()
	{
		// After sorting, the order is: sound at 0.1, attack at 0.5 with no_bullet, effect at 0.5,
		// attack at 0.7 with a null parameter, and attack at 0.9 with an empty one.
		List<AnimationEventData20> list = new List<AnimationEventData20> {
			Event(0.9f, "OnAttack", ""), Event(0.1f, "OnSound", "hit"), Event(0.5f, "OnAttack", "{\"no_bullet\":true}"),
			Event(0.7f, "OnAttack", null), Event(0.5f, "OnEffect", "spark") };

		AnimationUtil.SortAnimEventList(ref list);
		Assert.Equal(new[] { 0.1f, 0.5f, 0.5f, 0.7f, 0.9f }, list.Select(e => e.time));
		Assert.Equal(AnimationEventType.Attack_EVENT, list[1].eventType);	// equal times keep their order

		Assert.Same(list, AnimationUtil.ProcLastAttack(list));
		// The first attack keeps its no_bullet flag and gains first. The middle attack gets plain
		// defaults from its null parameter, and the last attack gains last, while the effect
		// between them keeps its plain string.
		Assert.Equal(new AttackEventStringParam { first = true, no_bullet = true }, Attack(list[1]));
		Assert.Equal(new AttackEventStringParam(), Attack(list[3]));
		Assert.Equal(new AttackEventStringParam { last = true }, Attack(list[4]));
		Assert.Equal("spark", list[2].eventStringParam);

		AnimationEvent back = list[4].animationEvent;
		// Turning an entry back into an AnimationEvent carries the rewritten JSON parameter, not
		// the empty string the entry was built with.
		Assert.Equal(("OnAttack", 0.9f, list[4].eventStringParam), (back.functionName, back.time, back.stringParameter));
		Assert.Equal(AnimationEventType.Sound_EVENT, list[0].complexData.eventType);
		// A round trip through a linked list and back keeps every entry in the same order.
		Assert.Equal(list, AnimationUtil.ConvertLinkedList2List(AnimationUtil.ConvertList2LinkedList(list)));
	}

	[Fact]
	public void ALoneSkillIsBothFirstAndLastAndTheParserNamesOnlyRealKinds()
	{
		// Clears the engine state first, so the single-error check at the end counts only what
		// this test logs.
		EngineHost.Reset();
		List<AnimationEventData20> list = new List<AnimationEventData20> { Event(0.3f, "OnSkill", "") };
		AnimationUtil.ProcLastSkill(list);
		Assert.Equal(new SkillEventStringParam { first = true, last = true },
			JsonMapper.ToObject<SkillEventStringParam>(list[0].eventStringParam));
		Assert.Empty(AnimationUtil.ProcLastAttack(new List<AnimationEventData20>()));

		Assert.Equal("Spell_EVENT", AnimationEventParser.ToString(AnimationEventType.Spell_EVENT));
		Assert.Equal(AnimationEventType.Spell_EVENT, AnimationEventParser.ToType("Spell_EVENT"));
		Assert.Equal(AnimationEventType.NONE, AnimationEventParser.ToType("OnSpell"));
		// NONE has no name and gives null. Across this test's calls, exactly one error must reach
		// EngineHost.errors.
		Assert.Null(AnimationEventParser.ToString(AnimationEventType.NONE));
		Assert.Single(EngineHost.errors);
	}

	[Fact]
	public void RepositoryKeepsTheLoadedInfosAndFillsEachKindToItsCount()
	{
		ActorAnimEventsRepository<AnimationEventLoadInfo> repo = new ActorAnimEventsRepository<AnimationEventLoadInfo>();
		AnimationEventLoadInfo loaded = new AnimationEventLoadInfo { m_aniClipPath = "skill_01" };
		repo.skillEventLoadInfo.Add(loaded);
		int made = 0;
		// One entry is already loaded, so the factory runs once to make up the count. These
		// assertions pass only if ani_skillMax is 2.
		repo.skillEventLoadInfo = repo.FixEventData(repo.skillEventLoadInfo, AnimationDefine.ani_skillMax,
			() => { made++; return new AnimationEventLoadInfo(); });
		Assert.Equal(2, repo.skillEventLoadInfo.Count);
		Assert.Same(loaded, repo.skillEventLoadInfo[0]);
		Assert.Equal(1, made);
		// A count of 0 yields an empty list even though a loaded entry is present.
		Assert.Empty(repo.FixEventData(repo.skillEventLoadInfo, 0, () => null));

		List<AnimationEventLoadInfo> old = repo.skillEventLoadInfo;
		// Clear gives the repository a new empty list rather than emptying the old one, which
		// still holds its 2 entries.
		repo.Clear();
		Assert.Empty(repo.skillEventLoadInfo);
		Assert.Equal(2, old.Count);
	}
}
