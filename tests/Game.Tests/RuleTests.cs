/*
 * Checks small game rules directly, mostly with no scene: the spline's shape, attribute groups
 * with their modifiers, limits, totals and serialization, the aspect fit, timed execution, the
 * input focus stack and the string helpers. Each attribute test builds its groups from a fresh
 * def, so no test sees another's changes. Only the focus test resets the engine and steps a frame,
 * as key state is read through the engine.
 */
using System;
using System.Collections.Generic;
using SyderRetro;
using UnityEngine;
using Xunit;
using ZallaDex.InputManagemet;
using ZallaDex.Timers;
using ZallaDex.Utils;

public class RuleTests
{
	[Fact]
	public void SplinePassesThroughItsInnerPointsAlongTheirTangents()
	{
		// Six points: the curve runs through the four inner ones, while the first and last only
		// set the tangents at its two ends.
		Vector3[] p = { new Vector3(-1, 0, 0), Vector3.zero, new Vector3(1, 2, 0), new Vector3(3, 2, 1), new Vector3(4, 0, 1), new Vector3(5, -1, 0) };
		CRSpline spline = new CRSpline(p);
		for (int i = 0; i <= 3; i++)
		{
			// The inner points come at even steps of t: p[1] at 0, p[2] at 1/3, p[3] at 2/3 and
			// p[4] at 1.
			Scene.Near(p[i + 1], spline.Interp(i / 3f));
			// The velocity at each is half the chord between its neighbours; at t = 1/3 that is
			// ((3, 2, 1) - (0, 0, 0)) * 0.5 = (1.5, 1, 0.5).
			Scene.Near((p[i + 2] - p[i]) * 0.5f, spline.Velocity(i / 3f));
		}
	}

	/// <summary>
	/// A def of two attributes, a float Speed of 2.5 and a string RetroStyle of "neon", read back
	/// below by those names.
	/// </summary>
	static AttributeGroupDef Ship()
	{
		return new AttributeGroupDef { attributeArray = new[] {
			new AttributeDef { name = AttributeDef.SPEED, typeString = "Float", valueString = "2.5" },
			new AttributeDef { name = AttributeDef.RETROSTYLE, typeString = "String", valueString = "neon" } } };
	}

	[Fact]
	public void AttributeGroupAppliesModifiersAndTracksLimits()
	{
		AttributesGroupLogic ship = AttributesGroupLogic.CreateFromDef(Ship());
		Assert.Equal(2.5f, ship.GetFloat("Speed", 0));
		Assert.Equal("neon", ship.GetString("RetroStyle", "none"));
		// A float read of the string attribute, and any read of a name the def lacks, give back
		// the default passed in.
		Assert.Equal(7f, ship.GetFloat("RetroStyle", 7));
		Assert.Equal("none", ship.GetString("Mass", "none"));
		AttributeLogic speed = ship.GetAttribute("Speed");
		List<float> seen = new List<float>();
		// The handler gets the value before and after each change; only the after is kept.
		speed.OnValueChange += (before, after) => seen.Add(after);
		ship.AddToAttribute("Speed", "1.5");
		ship.MulAttribute("Speed", "3");
		// From 2.5: adding 1.5 gives 4, times 3 gives 12, dividing by 0 leaves 12 and raises no
		// change, dividing by 4 gives 3 and taking 2 gives 1.
		ship.DivAttribute("Speed", "0");
		ship.DivAttribute("Speed", "4");
		ship.SubFromAttribute("Speed", "2");
		Assert.Equal(new[] { 4f, 12f, 3f, 1f }, seen);
		// The attribute keeps the highest and lowest values it has held, here 12 and 1.
		Assert.Equal(12f, speed.maxReachedFloatValue);
		Assert.Equal(1f, speed.minReachedFloatValue);
		AttributesGroupLogic total = AttributesGroupLogic.CreateFromDef(Ship());
		// Adds the source's values to the group's own: 2.5 from the def plus the ship's 1 gives
		// 3.5.
		total.CopyFromAddingFloatValues(ship);
		Assert.Equal(3.5f, total.GetFloat("Speed", 0));
		// Reverting sets each attribute back to its def's value, whatever was done to it since.
		ship.RevertAllAttributesToDef();
		Assert.Equal(2.5f, ship.GetFloat("Speed", 0));
	}

	[Fact]
	public void AttributeGroupSurvivesSerializeAndUnserialize()
	{
		AttributesGroupLogic saved = AttributesGroupLogic.CreateFromDef(Ship());
		saved.SetAttribute("Speed", "4.75");
		// Kills are not in the def, yet they are set, serialized and gained by the loaded group,
		// which is built from the same def.
		saved.SetAttribute(AttributeDef.PLAYER_KILLS, "12");
		AttributesGroupLogic loaded = AttributesGroupLogic.CreateFromDef(Ship());
		loaded.Unserialize(saved.Serialize());
		Assert.Equal(4.75f, loaded.GetFloat("Speed", 0));
		Assert.Equal(12f, loaded.GetAttribute(AttributeDef.PLAYER_KILLS).floatValue);
		Assert.Equal(12f, loaded.GetFloat(AttributeDef.PLAYER_KILLS, 0));
		// Serializing again gives the same text, so nothing is lost or added on the way through.
		Assert.Equal(saved.Serialize(), loaded.Serialize());
	}

	[Fact]
	public void FitSizeKeepsTheAspectInsideTheArea()
	{
		// An area of 1920 by 1080 at 4:3 is bound by its height, so the width is 1080 * 4 / 3 =
		// 1440; 1280 by 1024 at 16:9 is bound by its width, 1280 * 9 / 16 = 720 high; the last
		// argument scales the result, 0.5 giving 720 by 540.
		Scene.Near(new Vector2(1440, 1080), EvilLib.fitSize(1920, 1080, 4, 3, 1));
		Scene.Near(new Vector2(1280, 720), EvilLib.fitSize(1280, 1024, 16, 9, 1));
		Scene.Near(new Vector2(720, 540), EvilLib.fitSize(1920, 1080, 4, 3, 0.5f));
		Scene.Near(new Vector2(1280, 720), EvilLib.fitSize(1280, 720, 16, 9, 1));
	}

	[Fact]
	public void TimedExecutionFiresOnceTheIntervalHasPassed()
	{
		TimedExecution every = new TimedExecution();
		TimedExecution toggle = new TimedExecution();
		int fired = 0;
		string seq = "";
		List<bool> answers = new List<bool>();
		// ExecuteEvery answers false on the first of each four calls and fires on the other three,
		// six times in eight; ToggleEvery fires as often, running its two actions in turn.
		for (int i = 0; i < 8; i++)
		{
			answers.Add(every.ExecuteEvery(1000, 0.75f, () => fired++));
			toggle.ToggleEvery(1000, 0.75f, () => seq += "a", () => seq += "b");
		}
		Assert.Equal(new[] { false, true, true, true, false, true, true, true }, answers);
		Assert.Equal(6, fired);
		Assert.Equal("ababab", seq);
	}

	[Fact]
	public void InputGoesOnlyToTheTopOfTheFocusStack()
	{
		Scene.New();
		InputDirector.focus = null;
		Input.SetKey(KeyCode.Return, true);
		Engine.Step();
		// With no focus stack a named owner reads no key, but "All" does.
		Assert.False(InputDirector.getKey("Menu", KeyCode.Return));
		Assert.True(InputDirector.getKey("All", KeyCode.Return));
		InputDirector.getFocus("Menu");
		// The last to take focus is on top, and only it reads the key.
		InputDirector.getFocus("Dialog");
		Assert.False(InputDirector.getKey("Menu", KeyCode.Return));
		Assert.True(InputDirector.getKey("Dialog", KeyCode.Return));
		// Releasing a name that is not on top leaves the input with the top.
		InputDirector.releaseFocus("Menu");
		Assert.True(InputDirector.getKey("Dialog", KeyCode.Return));
		InputDirector.releaseFocus("Dialog");
		Assert.True(InputDirector.getKey("Menu", KeyCode.Return));
		// Two more releases of Menu leave the stack empty rather than null, and with it empty
		// Dialog reads the key, where with it null Menu did not.
		InputDirector.releaseFocus("Menu");
		InputDirector.releaseFocus("Menu");
		Assert.Empty(InputDirector.focus);
		Assert.True(InputDirector.getKey("Dialog", KeyCode.Return));
	}

	[Fact]
	public void StringUtilsParseVectorsAndRoundTripXml()
	{
		// Three comma-separated numbers make a vector; null or too few parts give zero, and parts
		// that are not numbers throw.
		Scene.Near(new Vector3(1, 2.5f, -3), StringUtils.stringToVector3("1,2.5,-3"));
		Scene.Near(Vector3.zero, StringUtils.stringToVector3(null));
		Scene.Near(Vector3.zero, StringUtils.stringToVector3("1,2"));
		Assert.Throws<FormatException>(() => StringUtils.stringToVector3("a,b,c"));
		// No min is set, so it comes back as float.MinValue; the type, value text and max survive
		// the trip to XML and back, and the group indexes the attribute by its name.
		AttributeDef def = new AttributeDef { name = "Health", typeString = "Float", valueString = "80", maxFloatValue = 100 };
		AttributeDef back = StringUtils.XMLToObject<AttributeGroupDef>(StringUtils.objectToXML(new AttributeGroupDef { attributeArray = new[] { def } })).attributeByID["Health"];
		Assert.Equal(("Float", "80", float.MinValue, 100f), (back.typeString, back.valueString, back.minFloatValue, back.maxFloatValue));
	}
}
