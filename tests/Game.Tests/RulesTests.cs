/*
 * Checks the game's rules by pressing keys, sending messages and running frames on the player,
 * then asserting on active objects, stats, captured output and static counters. The rules covered
 * are how menus gate input, inventory limits, creative mode, how fuel burns down, saving and
 * loading, and message delivery.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and error paths the jobs rest on.
/// </summary>
public class RulesTests : PlayerTest
{
	[Fact]
	public void HotkeysAndAttacksWaitForClosedMenus()
	{
		this.Send("GotStick");
		// With the inventory open, no pause, settings, creative or attack key may act: the pause
		// menu stays hidden, grass distance keeps its default of 50, and no event reaches the
		// state machine.
		this.Frame("Inventory");
		foreach (string key in new[] { "Escape", "F1", "F4", "Fire1" })
		{
			this.Frame(key);
		}
		Assert.False(Active("PauseMenu") || Craft_Structure.CreativeOn);
		Assert.Equal(50f, TheForestQualitySettings.UserSettings.GrassDistance);
		Assert.Equal("", this.Events);
		// The book is a different screen: pause and settings stay blocked, but F4 now turns
		// creative mode on.
		this.Send("Book");
		foreach (string key in new[] { "Escape", "F1", "F4" })
		{
			this.Frame(key);
		}
		Assert.False(Active("PauseMenu"));
		Assert.Equal(50f, TheForestQualitySettings.UserSettings.GrassDistance);
		Assert.True(Craft_Structure.CreativeOn);
	}

	[Fact]
	public void FullInventoryShowsItsNotices()
	{
		// The loop runs one round more than there are slots, so each kind is sent IconSlots + 1
		// times and the last send overflows, while the totals stay at five times IconSlots.
		for (int item = 0; item <= PlayerScene.IconSlots; item++)
		{
			foreach (string message in new[] { "AddStick", "AddRock", "GotFish", "GotLizardSkin", "GotSoda" })
			{
				this.Send(message);
			}
		}
		Assert.Equal(5 * PlayerScene.IconSlots, PlayerInventory.Sticks + PlayerInventory.Rocks + PlayerInventory.Fish + PlayerInventory.LizardSkins + PlayerInventory.Sodas);
		// The product is 1 only when exactly one stick and one rock were spawned.
		Assert.Equal(1, Spawned("Stick") * Spawned("Rock"));
		// The second of each pair meets a full slot, as the RawLizards and RawRabbits notices
		// below expect.
		this.Send("GotLizardBody");
		this.Send("GotLizardBody");
		this.Send("GotRabbitBody");
		this.Send("GotRabbitBody");
		this.Send("AddAxe");
		this.Send("AddAxe");
		Assert.Equal(1, Spawned("Axe"));
		string[] notices = { "InventoryFullSticks", "InventoryFullRocks", "InventoryFullRawFish", "InventoryFullRawLizards", "InventoryFullRawRabbits" };
		Assert.All(notices, notice => Assert.True(Active(notice), notice));
		// 5.1 seconds is 51 frames, just past the point where every notice must be hidden.
		this.Wait(5.1f);
		Assert.All(notices, notice => Assert.False(Active(notice), notice));
	}

	[Fact]
	public void CreativeModeSetsStatsAndArmorStaysInRange()
	{
		this.Frame("F4");
		Assert.Equal(new[] { 1000000f, 1000000f, 1000000f }, new[] { this.Stats.Energy, this.Stats.Stamina, this.Stats.Health });
		this.Send("GotLizardSkin");
		this.Send("UsedLizardSkin");
		this.Frame();
		// Using one skin in creative mode brings armor to 100.
		Assert.Equal(100, this.Stats.Armor);
		this.Send("GotStick");
		// The attack happens before F4 turns creative mode off. Leaving creative mode brings the
		// stats back to 100 and armor to 0.
		this.Frame("Fire1");
		this.Frame("F4");
		Assert.False(Craft_Structure.CreativeOn);
		Assert.Equal(new[] { 100f, 100f, 100f }, new[] { this.Stats.Energy, this.Stats.Stamina, this.Stats.Health });
		Assert.Equal(0, this.Stats.Armor);
	}

	[Fact]
	public void TorchBatteryDimsTheLightAndRunsOut()
	{
		this.Send("GotPlasticTorchInventory");
		Light light = Get("PlasticTorchLight").GetComponent<Light>();
		// Intensity stays at 4 for 140 seconds, then falls through the ranges below. The torch
		// goes out between 192 and 202 seconds after pickup.
		this.Wait(140f);
		Assert.Equal(4f, light.intensity);
		this.Wait(30f);
		Assert.InRange(light.intensity, 2f, 3f);
		this.Wait(14f);
		Assert.InRange(light.intensity, 0.7f, 1f);
		this.Wait(8f);
		Assert.InRange(light.intensity, 0.1f, 0.5f);
		Assert.True(Active("PlasticTorchHeld"));
		this.Wait(10f);
		Assert.False(Active("PlasticTorchHeld"));
		this.Frame("Lighter");
		Assert.True(Active("LighterHeld"));
		// Charging and picking the torch up again brings its intensity back to 4 after one frame.
		this.Send("ChargeTorch");
		this.Send("GotPlasticTorchInventory");
		this.Frame();
		Assert.Equal(4f, light.intensity);
	}

	[Fact]
	public void FireStickBurnsItsFuelFasterInTheRain()
	{
		this.Send("GotStick");
		this.Send("CraftTorch");
		ParticleScaler flame = Get("FireStickFlame").GetComponent<ParticleScaler>();
		this.Wait(25f);
		Assert.InRange(flame.particleScale, 0.078f, 0.081f);
		// From here on, rain shrinks the flame faster: in 30 seconds the scale falls from about
		// 0.08 to about 0.02.
		Clock.Raining = true;
		this.Wait(30f);
		Assert.InRange(flame.particleScale, 0.017f, 0.022f);
		this.Wait(11f);
		Assert.False(Active("FireStickHeld") || Active("FireStickFlame"));
		Assert.Equal(1, Spawned("FireStick"));
	}

	[Fact]
	public void LighterFlameBurnsTenToThirtyFourSeconds()
	{
		this.Frame("Lighter");
		float litAt = -1f;
		int flames = 0;
		int sparks = 0;
		// 2000 frames are 200 seconds, long enough for several flames.
		for (int frame = 0; frame < 2000; frame++)
		{
			this.Frame();
			// Split returns one more piece than there are matches, so this is the spark count plus
			// one; only its growth matters.
			int sparked = this.Printed.ToString().Split("sound Lighter").Length;
			// A spark is only tried while the flame is out, so one beside a lit flame relit it.
			bool relit = sparked > sparks;
			sparks = sparked;
			// A flame ends when its object goes inactive or a new spark shows it was relit. Each
			// flame must have lasted 10 to 34 seconds, with 0.15 seconds allowed for frame steps.
			if (litAt >= 0f && (!Active("LighterFlame") || relit))
			{
				Assert.InRange(Time.time - litAt, 9.85f, 34.15f);
				litAt = -1f;
			}
			if (Active("LighterFlame") && litAt < 0f)
			{
				litAt = Time.time;
				flames++;
			}
		}
		Assert.NotEqual(0, flames);
	}

	[Fact]
	public void LastIconSlotLightsWhenPickedUpAndAfterALoad()
	{
		// Sending each item IconSlots times fills every slot, so index IconSlots - 1 is the last
		// icon.
		for (int item = 0; item < PlayerScene.IconSlots; item++)
		{
			foreach (string message in new[] { "GotFeather", "GotBattery", "GotFish", "GotFlare", "AddedMeds", "GotTooth", "GotLizardSkin" })
			{
				this.Send(message);
			}
		}
		string last = "[" + (PlayerScene.IconSlots - 1) + "]";
		Assert.True(Active("Inv_FeathersModel" + last) && Active("Inv_BatteriesModel" + last));
		string file = Path.GetTempFileName();
		Serializer.Save(this.Player, file);
		// A fresh player is loaded from the file, so the icons below must come from the saved data
		// and not from the pickups.
		this.Player = PlayerScene.Build();
		Serializer.Load(this.Player, file);
		this.Frame();
		foreach (string icons in new[] { "Inv_FeathersModel", "Inv_BatteriesModel", "Inv_FishModel", "Inv_ThrowFlaresModel", "Inv_MedsModel", "Inv_TeethModel", "Inv_LizardSkinsModel" })
		{
			Assert.True(Active(icons + last), icons);
		}
	}

	[Fact]
	public void EveryMessageTheScriptsSendHasAReceiver()
	{
		StringWriter errors = new StringWriter();
		// Errors go to their own writer, so the expected message is the only error text checked.
		System.Console.SetError(errors);
		this.Frame("Escape");
		this.Frame("Escape");
		this.Frame("Inventory");
		this.Send("Book");
		this.Send("GotClub");
		Assert.True(Active("InventoryCam"));
		// Toggling the menus, opening the book and picking up a club must log no errors.
		Assert.Equal("", errors.ToString());
		this.Send("NoSuchMessage");
		Assert.Equal("SendMessage NoSuchMessage has no receiver!", errors.ToString().Trim());
	}
}
