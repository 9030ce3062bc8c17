/*
 * Drives a built player scene by sending its objects messages and running frames, then checks the
 * counts on PlayerInventory and which named icons, notices and held models are active. The counts
 * and Craft_Structure's build needs are static fields, so tests set them directly to prepare a
 * case and read them back as results. Several checks come a frame or a wait after a message,
 * because the scene is expected to update some objects on a later frame or after a delay rather
 * than at once.
 */
using System.IO;
using Xunit;

/// <summary>
/// The jobs of PlayerInventory: the backpack.
/// </summary>
public class InventoryTests : PlayerTest
{
	[Fact]
	public void NewGameClearsEveryCountAndHidesTheBuildLines()
	{
		// The counts are set after Build, so their being zero after one frame shows the reset
		// happens while the frame runs, not when the scene is built.
		this.Player = PlayerScene.Build();
		PlayerInventory.Sticks = PlayerInventory.Coins = PlayerInventory.LizardSkins = 5;
		PlayerInventory.InventoryOpen = true;
		Get("RocksShow").SetActive(true);
		this.Frame();
		Assert.Equal(0, PlayerInventory.Sticks + PlayerInventory.Coins + PlayerInventory.LizardSkins);
		Assert.False(PlayerInventory.InventoryOpen || Active("RocksShow"));
	}

	[Fact]
	public void SaveAndLoadKeepTheCountsAndOwnedTools()
	{
		this.Send("GotStick");
		this.Send("GotStick");
		this.Send("AddAxe");
		this.Send("AddSpear");
		this.Send("GotWalkman");
		this.Send("GotRope");
		this.Send("GotCassette");
		this.Frame();
		string file = Path.GetTempFileName();
		Serializer.Save(this.Player, file);
		// A fresh scene, one frame in, has no sticks, so the two counted below must come back from
		// the file and not from the static field.
		this.Player = PlayerScene.Build();
		this.Frame();
		Assert.Equal(0, PlayerInventory.Sticks);
		this.Player = PlayerScene.Build();
		Serializer.Load(this.Player, file);
		// One frame after loading, the icons are still off; they are expected only after a second
		// frame.
		this.Frame();
		Assert.False(Active("Inv_SticksModel[0]"));
		this.Frame();
		Assert.Equal(2, PlayerInventory.Sticks);
		Assert.True(Active("Inv_SticksModel[0]") && Active("Inv_SticksModel[1]"));
		Assert.True(Active("Inv_AxeModel") && Active("Inv_SpearModel") && Active("Inv_Walkman"));
		Assert.True(Active("Inv_RopesModel[0]") && Active("Inv_CassettesModel[0]"));
	}

	[Fact]
	public void BuildLinesFollowWhatTheStructureNeeds()
	{
		// Lines follow the needs one for one: rocks 2 and logs 1 show those two lines, and logs 0,
		// sticks 1 and leaves 1 then hide the logs line.
		Craft_Structure.BuildNeedsRocks = 2;
		Craft_Structure.BuildNeedsLogs = 1;
		this.Frame();
		Assert.True(Active("RocksShow") && Active("LogsShow"));
		Assert.False(Active("SticksShow"));
		Craft_Structure.BuildNeedsLogs = 0;
		Craft_Structure.BuildNeedsSticks = 1;
		Craft_Structure.BuildNeedsLeaves = 1;
		this.Frame();
		Assert.False(Active("LogsShow"));
		// Turning the lines off hides them at once, without a frame, while turning them back on
		// needs the next frame to show them.
		this.Send("TurnOffBuildMissions");
		Assert.False(Active("RocksShow") || Active("SticksShow") || Active("LeavesShow"));
		this.Send("TurnOnBuildMissions");
		this.Frame();
		Assert.True(Active("RocksShow") && Active("LeavesShow"));
	}

	[Fact]
	public void StickOrRockInHandCountsOnce()
	{
		this.Send("GotStick");
		this.Wait(0.3f);
		Assert.Equal(1, PlayerInventory.Sticks);
		Assert.True(Active("Inv_StickHeldModel"));
		// With the stick in hand this rock is only stashed; the drop below takes the held stick
		// and its single count, leaving 0 sticks.
		this.Send("GotRock");
		this.Frame("Drop");
		this.Frame();
		Assert.Equal(0, PlayerInventory.Sticks);
		Assert.False(Active("Inv_StickHeldModel"));
		// This rock goes into the hand and is counted too, giving 2, and dropping it brings the
		// count back to 1.
		this.Send("GotRock");
		this.Wait(0.3f);
		Assert.Equal(2, PlayerInventory.Rocks);
		this.Frame("Drop");
		this.Frame();
		Assert.Equal(1, PlayerInventory.Rocks);
	}

	[Fact]
	public void MaterialsFlashTheirNotices()
	{
		this.Send("AddStick");
		this.Send("AddRock");
		this.Send("GotLeaf");
		this.Send("GotSoda");
		this.Send("GotLizardSkin");
		Assert.All(new[] { "GotStickM", "GotRockM", "GotLeavesM", "GotSodasM", "GotLizardSkinM", "Inv_SticksModel[0]", "Inv_RocksModel[0]", "Inv_SodasModel[0]", "Inv_LizardSkinsModel[0]" }, name => Assert.True(Active(name), name));
		// One leaf pickup is allowed to add one or two leaves, so only a range is checked; the
		// other four pickups add exactly one each.
		Assert.InRange(PlayerInventory.Leaves, 1, 2);
		Assert.Equal(4, PlayerInventory.Sticks + PlayerInventory.Rocks + PlayerInventory.Sodas + PlayerInventory.LizardSkins);
		// The notices are expected to hide themselves within 2.1 seconds.
		this.Wait(2.1f);
		Assert.DoesNotContain(new[] { "GotStickM", "GotRockM", "GotLeavesM", "GotSodasM", "GotLizardSkinM" }, Active);
	}

	[Fact]
	public void CollectablesAreCountedAndShown()
	{
		string[] messages = { "GotRope", "GotFlare", "GotMolotov", "AddBombTimed", "GotCassette", "GotFish", "GotChocolateBar", "GotFeather", "GotBattery", "GotCloth", "GotCBoard", "GotTooth", "GotBooze", "AddedMeds", "GotThistle", "GotConeFlower", "GotAloeVera", "GotCash", "GotCoins", "AddHead", "AddArm", "AddLeg", "GotWalkman", "GotBook", "AddAxe", "AddSpear", "AddFlareGun", "AddAxeCrafted", "AddAxeRusty", "AddPlasticTorch", "AddStickUpgraded", "AddPlaneAxe" };
		foreach (string message in messages)
		{
			this.Send(message);
		}
		this.Send("GotCoinsAmount", 7);
		Assert.All(new[] { PlayerInventory.Ropes, PlayerInventory.Molotovs, PlayerInventory.BombTimed, PlayerInventory.Fish, PlayerInventory.ChocolateBars, PlayerInventory.Feathers, PlayerInventory.Batteries, PlayerInventory.Cloth, PlayerInventory.CBoards, PlayerInventory.Teeth, PlayerInventory.Booze, PlayerInventory.Meds, PlayerInventory.Thistle, PlayerInventory.Coneflower, PlayerInventory.AloeVera, PlayerInventory.Heads, PlayerInventory.Arms, PlayerInventory.Legs }, count => Assert.Equal(1, count));
		// Seeds and notes are allowed a range of amounts, and coins are 7 from GotCoinsAmount plus
		// anywhere from 1 to 9 from the earlier pickups.
		Assert.InRange(PlayerInventory.Seeds, 0, 6);
		Assert.InRange(PlayerInventory.Notes, 5, 49);
		Assert.InRange(PlayerInventory.Coins, 8, 16);
		string[] icons = { "Inv_RopesModel[0]", "Inv_ThrowFlaresModel[0]", "Inv_MolotovsModel[0]", "Inv_BombTimedModel[0]", "Inv_CassettesModel[0]", "Inv_FishModel[0]", "Inv_ChocBarsModel[0]", "Inv_FeathersModel[0]", "Inv_BatteriesModel[0]", "Inv_CBoardsModel[0]", "Inv_TeethModel[0]", "Inv_BoozeModel[0]", "Inv_MedsModel[0]", "Inv_HeadModel", "Inv_ArmModel[0]", "Inv_LegModel[0]", "Inv_Walkman", "Inv_BookModel", "Inv_AxeModel", "Inv_SpearModel", "Inv_FlareGunModel", "Inv_AxeCraftedModel", "Inv_AxeRustyModel", "Inv_PlasticTorchModel", "Inv_StickUpgradedModel", "Inv_PlaneAxe" };
		Assert.All(icons, icon => Assert.True(Active(icon), icon));
	}

	[Fact]
	public void ConsumablesFeedTheStats()
	{
		foreach (string message in new[] { "GotSoda", "GotChocolateBar", "GotBooze", "AddedMeds", "GotLizardSkin", "DrinkSoda", "AteChocBar", "DrankBooze", "TookMeds", "UsedLizardSkin" })
		{
			this.Send(message);
		}
		Assert.True(this.Stats.Energy >= 145f);
		Assert.Equal(130f, this.Stats.Health);
		Assert.Equal(20, this.Stats.Armor);
		// Each item was added once and used once, so all five counts return to 0.
		Assert.Equal(0, PlayerInventory.Sodas + PlayerInventory.ChocolateBars + PlayerInventory.Booze + PlayerInventory.Meds + PlayerInventory.LizardSkins);
		Assert.False(Active("Inv_SodasModel[0]") || Active("Inv_MedsModel[0]") || Active("Inv_LizardSkinsModel[0]"));
	}

	[Fact]
	public void TakingFromTheInventoryPutsItInHandAndClosesIt()
	{
		foreach (string message in new[] { "AddHead", "AddArm", "AddLeg", "GotFish", "GotFlare", "GotMolotov", "AddBombTimed" })
		{
			this.Send(message);
		}
		// Each entry pairs a message with the held object it should show. Tools such as the axe or
		// lighter are not added beforehand, so taking them is expected to work without a pickup,
		// and two different messages both give AxePlaneHeld.
		string[] takes = { "GotStickInventory StickHeld", "GotRockInventory RockHeld", "GotHeadInventory HeadHeld", "GotLegInventory LegHeld", "GotArmInventory ArmHeld", "GotSpearInventory SpearHeld", "GotStickUpgradedInventory StickHeldUpgraded", "GotAxeCraftedInventory AxeCraftedHeld", "GotFlareGunInventory FlareGunHeld", "GotLighterInventory LighterHeld", "GotPlasticTorchInventory PlasticTorchHeld", "GotAxeInventory AxeHeld", "GotAxeRustyInventory AxeRustyHeld", "GotTornMetalInventory AxePlaneHeld", "GotAxePlaneInventory AxePlaneHeld", "TookFish FishHeld", "TookLizardBody LizardBodyHeld", "TookRabbitBody RabbitBodyHeld", "EqippedFlare FlareHeld", "TookMolotov MolotovHeld", "TookBombTimed BombTimedHeld" };
		foreach (string take in takes)
		{
			string[] words = take.Split(' ');
			this.Frame("Inventory");
			this.Send(words[0]);
			this.Wait(0.1f);
			Assert.True(Active(words[1]), take);
			Assert.False(PlayerInventory.InventoryOpen, take);
		}
	}

	[Fact]
	public void UsingMaterialsSpendsThem()
	{
		foreach (string message in new[] { "GotRope", "GotRope", "GotCBoard", "GotCloth", "GotTooth", "GotTooth", "GotBooze", "AddStick", "AddRock", "AddArm", "AddHead", "AddLeg", "GotLeaf" })
		{
			this.Send(message);
		}
		// Seeds and feathers are set directly; one UsedSeeds is then expected to spend all three
		// seeds, and UsedFeathers with 3 spends three feathers.
		PlayerInventory.Seeds = 3;
		PlayerInventory.Feathers = 3;
		int leaves = PlayerInventory.Leaves;
		this.Send("GotCoinsAmount", 2);
		foreach (string message in new[] { "UsedRope", "UsedSeeds", "UsedLeaf", "UsedCboard", "UsedCloth", "UsedCoins", "UsedBottle", "UsedStickInventory", "UsedRockInventory", "UsedArmInventory", "UsedHeadInventory", "UsedLegInventory" })
		{
			this.Send(message);
		}
		this.Send("UsedFeathers", 3);
		this.Send("UsedTeeth", 2);
		// Two ropes minus one use leaves 1, so the second rope icon, index 1, must be off below.
		Assert.Equal(1, PlayerInventory.Ropes);
		Assert.Equal(leaves - 1, PlayerInventory.Leaves);
		// Coins went from 2 to 1 on the first UsedCoins, so the icon stays until the second use
		// brings them to 0.
		Assert.True(Active("Inv_CoinsModel"));
		this.Send("UsedCoins");
		Assert.False(Active("Inv_CoinsModel") || Active("Inv_RopesModel[1]") || Active("Inv_SticksModel[0]") || Active("Inv_HeadModel"));
		Assert.Equal(0, PlayerInventory.Seeds + PlayerInventory.CBoards + PlayerInventory.Cloth + PlayerInventory.Coins + PlayerInventory.Booze + PlayerInventory.Sticks + PlayerInventory.Rocks + PlayerInventory.Arms + PlayerInventory.Heads + PlayerInventory.Legs + PlayerInventory.Feathers + PlayerInventory.Teeth);
	}

	[Fact]
	public void MolotovHintShowsOnceWithBoozeAndCloth()
	{
		this.Send("GotBooze");
		this.Frame("Inventory");
		this.Frame("Inventory");
		// Booze alone never shows the hint, even across an open and close; with cloth too it shows
		// only on the next inventory opening, not on a plain frame.
		this.Send("GotCloth");
		this.Frame();
		Assert.False(Active("CraftingMessage"));
		this.Frame("Inventory");
		Assert.True(Active("CraftingMessage"));
		// The hint hides after about five seconds, and the last two openings check it is not shown
		// again.
		this.Wait(5.1f);
		Assert.False(Active("CraftingMessage"));
		this.Frame("Inventory");
		this.Frame("Inventory");
		Assert.False(Active("CraftingMessage"));
	}

	[Fact]
	public void BookOpensFromTheInventoryAndClosesForToolsAndInventory()
	{
		this.Frame("Inventory");
		this.Send("Book");
		Assert.True(Active("Book") && this.ViewLocked);
		Assert.False(PlayerInventory.InventoryOpen);
		this.Send("GotClub");
		Assert.False(Active("Book") || this.ViewLocked);
		this.Frame("Inventory");
		// Sent with the inventory open, the book closes it; the next Inventory press is expected
		// to reopen the inventory and leave the book hidden.
		this.Send("Book");
		this.Frame("Inventory");
		Assert.True(PlayerInventory.InventoryOpen);
		Assert.False(Active("Book"));
	}
}
