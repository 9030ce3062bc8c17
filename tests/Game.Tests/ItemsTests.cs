/*
 * Checks the held-item side of the player: hotkeys, what each pickup puts in hand and what it
 * displaces, throwing, dropping, crafting in hand and timed effects. Most cases send a message or
 * press a named input for one frame, then assert on active objects, named flags, stats, spawned
 * clone counts and the static state of PlayerItems and PlayerInventory. Timed behaviour is checked
 * with waits just past or short of each delay, so the numbers in Wait calls bound when something
 * is expected to happen.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of PlayerItems: keys, hands and held items.
/// </summary>
public class ItemsTests : PlayerTest
{
	[Fact]
	public void EscapeOpensAndClosesThePause()
	{
		// Build mode is switched on first so the test can show that opening the pause menu turns
		// it off.
		Get("BuildMode").SetActive(true);
		this.Frame("Escape");
		Assert.True(Active("PauseMenu") && this.ViewLocked);
		Assert.False(Active("BuildMode"));
		this.Frame("Escape");
		Assert.False(Active("PauseMenu") || this.ViewLocked);
	}

	[Fact]
	public void InventoryButtonOpensAndEscClosesTheInventory()
	{
		PlayerInventory.Coins = 3;
		Get("Book").SetActive(true);
		Get("InventoryTut").SetActive(true);
		this.Frame("Inventory");
		// With 3 coins and no notes only the coins icon is expected to show, and opening closes
		// the book and the inventory hint.
		Assert.True(PlayerInventory.InventoryOpen && Active("Inventory") && Active("Inv_CoinsModel") && this.ViewLocked);
		Assert.False(Active("Book") || Active("InventoryTut") || Active("Inv_NotesModel"));
		Assert.True(this.Said("sound OpenInventory"));
		// Esc, a different input from Escape, closes the inventory; two more presses then open and
		// close it again.
		this.Frame("Esc");
		Assert.False(PlayerInventory.InventoryOpen || Active("Inventory") || this.ViewLocked);
		this.Frame("Inventory");
		this.Frame("Inventory");
		Assert.False(PlayerInventory.InventoryOpen);
	}

	[Fact]
	public void QualityHotkeysToggleTheSettings()
	{
		// F1 and F2 are toggles: the first press sets grass and light distance to -1, the second
		// restores 50 and 91.
		this.Frame("F1");
		this.Frame("F2");
		Assert.Equal(-1f, TheForestQualitySettings.UserSettings.GrassDistance);
		Assert.Equal(-1f, TheForestQualitySettings.UserSettings.LightDistance);
		this.Frame("F1");
		this.Frame("F2");
		Assert.Equal(50f, TheForestQualitySettings.UserSettings.GrassDistance);
		Assert.Equal(91f, TheForestQualitySettings.UserSettings.LightDistance);
		// F5 also toggles: the first press raises grass distance to 350 and lightmap resolution to
		// 5120, the second sets the resolution to 2048 and light distance to 91.
		this.Frame("F5");
		Assert.Equal(350f, TheForestQualitySettings.UserSettings.GrassDistance);
		Assert.Equal(5120, TheForestQualitySettings.UserSettings.LightmapResolution);
		this.Frame("F5");
		Assert.Equal(2048, TheForestQualitySettings.UserSettings.LightmapResolution);
		Assert.Equal(91f, TheForestQualitySettings.UserSettings.LightDistance);
	}

	[Fact]
	public void CheatHotkeysSetEnemiesCreativeAndCounts()
	{
		this.Frame("F3");
		Assert.True(Cheats.NoEnemies);
		this.Frame("F4");
		Assert.True(Craft_Structure.CreativeOn);
		Assert.Equal(1000000000, this.Stats.Armor);
		this.Send("GotStick");
		this.Send("GotStick");
		this.Frame();
		// Whatever was collected before, J leaves 100 leaves, 2 coins and no sticks.
		this.Frame("J");
		Assert.Equal(100, PlayerInventory.Leaves);
		Assert.Equal(2, PlayerInventory.Coins);
		Assert.Equal(0, PlayerInventory.Sticks);
	}

	[Fact]
	public void F6OpensTheCampaignPage()
	{
		// F6 is checked only by the line it reports, a request to open one fixed web page.
		this.Frame("F6");
		Assert.True(this.Said("open page https://crowdfunding.example/projects/sample-campaign"));
	}

	[Fact]
	public void PedometerOpensWhenOwnedAndClearsTheLeftHand()
	{
		this.Frame("P");
		Assert.False(Active("Pedometer"));
		this.Send("GotPedometer");
		Assert.True(Active("Pedometer") && Active("PedometerCam") && Active("Inv_Pedometer") && this.Flag("pedHeld"));
		this.Frame("P");
		Assert.False(Active("Pedometer") || this.Flag("pedHeld"));
		// With the lighter in the left hand, P still opens the pedometer and the lighter is put
		// away.
		this.Send("GotLighter");
		this.Frame("P");
		Assert.True(Active("Pedometer"));
		Assert.False(Active("LighterHeld"));
		this.Frame("P");
		this.Frame("Inventory");
		this.Send("ShowPed");
		Assert.True(Active("Pedometer"));
		Assert.False(PlayerInventory.InventoryOpen);
	}

	[Fact]
	public void LighterTurnsOnSparksAndIsPutAwayAfterLighting()
	{
		this.Frame("Lighter");
		Assert.True(Active("LighterHeld") && this.Flag("lighterHeld"));
		this.Wait(0.6f);
		Assert.True(this.Said("sound Lighter"));
		this.Frame("Lighter");
		Assert.False(Active("LighterHeld") || Active("LighterFlame"));
		// LightTheFire shows the lighter and leans forward for under about four seconds, then both
		// end; in a cave the lighter stays in hand afterwards, and lightObject leans for about one
		// second instead.
		this.Send("LightTheFire");
		Assert.True(this.Flag("leanForward") && Active("LighterHeld"));
		this.Wait(4.1f);
		Assert.False(this.Flag("leanForward") || Active("LighterHeld"));
		this.Send("InCave");
		this.Send("LightTheFire");
		this.Wait(4.1f);
		Assert.True(Active("LighterHeld"));
		this.Send("NotInCave");
		this.Send("lightObject");
		Assert.True(this.Flag("leanForward"));
		this.Wait(1.1f);
		Assert.False(this.Flag("leanForward"));
	}

	[Fact]
	public void LighterHintsShowInACaveAndOnceInTheDark()
	{
		// In a cave the hint shows even before a lighter is owned and hides once one is.
		Clock.InCave = true;
		this.Frame();
		Assert.True(Active("LighterTut"));
		this.Send("GotLighter");
		this.Frame();
		Assert.False(Active("LighterTut"));
		this.Frame("Lighter");
		Clock.InCave = false;
		Clock.Dark = true;
		// After leaving the cave in the dark, the hint is expected between 55 and 61 seconds
		// later; once hidden by hand it does not come back within a second.
		this.Wait(55f);
		Assert.False(Active("LighterTut"));
		this.Wait(6f);
		Assert.True(Active("LighterTut"));
		Get("LighterTut").SetActive(false);
		this.Wait(1f);
		Assert.False(Active("LighterTut"));
	}

	[Fact]
	public void PlasticTorchShinesChargesAndChangesColour()
	{
		this.Send("GotPlasticTorchInventory");
		Assert.True(Active("PlasticTorchHeld") && this.Flag("flashLightHeld"));
		Light light = Get("PlasticTorchLight").GetComponent<Light>();
		this.Frame();
		Assert.Equal(4f, light.intensity);
		this.Send("BloodyTorch");
		Assert.Equal(this.Items.TorchBloodyColor, light.color);
		this.Send("CleanTorch");
		Assert.Equal(this.Items.TorchBaseColor, light.color);
		this.Frame("Lighter");
		Assert.False(Active("PlasticTorchHeld"));
		Assert.True(Active("Inv_PlasticTorchModel"));
		this.Send("GotPlasticTorchInventory");
		// Putting the torch away a second time is expected to leave exactly one battery counted.
		this.Frame("Lighter");
		Assert.Equal(1, PlayerInventory.Batteries);
	}

	[Fact]
	public void WalkmanTogglesMusicThenIsLoweredAndHidden()
	{
		this.Send("GrabbedCassettePlayer");
		Assert.True(Active("WalkManHeld") && this.Flag("walkmanHeld"));
		// Timeline of one use: by 3.1 s the music has toggled and energy is 200, by 6.1 s the
		// walkmanHeld flag is off while the model still shows, and by 8.1 s the model is hidden. A
		// second use after the same delay stops the music.
		this.Wait(3.1f);
		Assert.True(PlayerSfx.MusicPlaying);
		Assert.Equal(200f, this.Stats.Energy);
		this.Wait(3f);
		Assert.False(this.Flag("walkmanHeld"));
		Assert.True(Active("WalkManHeld"));
		this.Wait(2f);
		Assert.False(Active("WalkManHeld"));
		this.Send("GrabbedCassettePlayer");
		this.Wait(3.1f);
		Assert.False(PlayerSfx.MusicPlaying);
		Assert.Equal(200f, this.Stats.Energy);
	}

	[Fact]
	public void PickingUpPutsTheItemInHandAndStashesTheLastOne()
	{
		this.Send("GotStick");
		// A rock picked up while a stick is held goes to the backpack instead of the hand, so the
		// stick stays shown and rocks count 1.
		this.Send("GotRock");
		Assert.True(Active("StickHeld"));
		Assert.Equal(1, PlayerInventory.Rocks);
		this.Frame("Drop");
		this.Send("GotRock");
		Assert.True(Active("RockHeld"));
		this.Frame("Drop");
		this.Send("GotHead");
		this.Send("GotArm");
		Assert.True(Active("HeadHeld"));
		Assert.Equal(1, PlayerInventory.Arms);
		this.Frame("Drop");
		this.Send("GotArm");
		Assert.True(Active("ArmHeld"));
		this.Frame("Drop");
		this.Send("GotLeg");
		Assert.True(Active("LegHeld"));
		string last = "LegHeld";
		// Each new item replaces the one in hand, and the rock after it is stashed. Rocks end at
		// 9: one stashed at the start, one taken in hand and dropped, which leaves 1, plus one for
		// each of the eight entries. The leg is stashed when the club replaces it, but the club is
		// not, so replacing it spawns one Club.
		foreach (string[] pickup in new[] { new[] { "GotClub", "ClubHeld" }, new[] { "GotSpear", "SpearHeld" }, new[] { "GotAxe", "AxeHeld" }, new[] { "GotAxeRusty", "AxeRustyHeld" }, new[] { "GotAxeCrafted", "AxeCraftedHeld" }, new[] { "GotTennisBall", "TennisBallHeld" }, new[] { "GotSmallRock", "SmallRockHeld" }, new[] { "GotTornMetal", "AxePlaneHeld" } })
		{
			this.Send(pickup[0]);
			this.Send("GotRock");
			Assert.True(Active(pickup[1]), pickup[0]);
			Assert.False(Active(last), pickup[0]);
			last = pickup[1];
		}
		Assert.Equal(9, PlayerInventory.Rocks);
		Assert.Equal(1, PlayerInventory.Legs);
		Assert.True(Active("Inv_AxeModel") && Active("Inv_SpearModel") && Active("AxeTut"));
		Assert.Equal(1, Spawned("Club"));
		this.Send("GotRabbit");
		Assert.True(Active("RabbitGuide") && PlayerItems.HasRabbit && PlayerItems.RabbitIsAlive);
		this.Send("GotRabbitDead");
		Assert.False(PlayerItems.RabbitIsAlive);
	}

	[Fact]
	public void DropLeavesItemsOnTheGroundAndBringsBackThePlaneAxe()
	{
		this.Send("GotStick");
		this.Frame("Drop");
		Assert.False(Active("StickHeld") || PlayerItems.HasStick);
		Assert.Equal(1, Spawned("Stick"));
		this.Send("GotTornMetal");
		// The club replaces the plane axe in hand, and dropping the club brings the plane axe
		// back.
		this.Send("GotClub");
		Assert.False(Active("AxePlaneHeld"));
		this.Frame("Drop");
		Assert.Equal(1, Spawned("Club"));
		Assert.True(Active("AxePlaneHeld"));
		// The held molotov is moved first so the dropped clone can be shown to take that position.
		Get("MolotovHeld").transform.position = new Vector3(1f, 2f, 3f);
		this.Send("CraftMolotov");
		this.Wait(0.1f);
		this.Frame("Drop");
		Assert.Equal(new Vector3(1f, 2f, 3f), Get("Molotov(Clone)").transform.position);
	}

	[Fact]
	public void Fire1AttacksAndAltFireBlocks()
	{
		this.Send("GotStick");
		this.Frame("Fire1");
		// Stamina falls 5 for the stick attack, to 95, and the axe attack then takes it to 88, 7
		// more.
		Assert.Equal(95f, this.Stats.Stamina);
		this.Frame("AltFire");
		this.Up("AltFire");
		// Alt-fire down then up gives one block and two resets, in that order after the attack.
		Assert.Equal("stickAttack,stickBlock,resetBlock,resetBlock", this.Events);
		this.Send("GotSpear");
		this.Frame("AltFire");
		Assert.True(this.Flag("spearRaiseBool"));
		this.Up("AltFire");
		Assert.False(this.Flag("spearRaiseBool"));
		this.Send("GotAxe");
		this.Frame("Fire1");
		Assert.Equal(88f, this.Stats.Stamina);
		Assert.EndsWith("axeAttack", this.Events);
	}

	[Fact]
	public void ThrownItemsLeaveTheHandAfterTheirDelay()
	{
		this.Send("GotTennisBall");
		this.Frame("Fire1");
		// The ball is still in hand on the frame Fire1 is pressed and gone 0.4 seconds later, with
		// its spawned clone moving.
		Assert.True(Active("TennisBallHeld"));
		this.Wait(0.4f);
		Assert.False(Active("TennisBallHeld"));
		Assert.NotEqual(new Vector3(), Get("TennisBall(Clone)").rigidbody.velocity);
		this.Send("GotSmallRock");
		this.Frame("Fire1");
		this.Wait(0.4f);
		this.Send("GotHead");
		this.Send("ThrowHead");
		this.Wait(0.4f);
		Assert.Equal(2, Spawned("SmallRock") + Spawned("Head"));
		Assert.False(PlayerItems.HasHead);
		// With one molotov counted, the first throw spends it to 0 yet the molotov model stays in
		// hand, and a second throw still spawns one, making 2.
		PlayerInventory.Molotovs = 1;
		this.Send("CraftMolotov");
		this.Wait(0.1f);
		this.Frame("Fire1");
		this.Wait(0.6f);
		Assert.Equal(1, Spawned("Molotov"));
		Assert.Equal(0, PlayerInventory.Molotovs);
		Assert.True(Active("MolotovHeld"));
		this.Frame("Fire1");
		this.Wait(0.5f);
		this.Send("CraftBombTimed");
		this.Wait(0.1f);
		this.Frame("Fire1");
		this.Send("CraftBombSticky");
		this.Wait(0.5f);
		this.Frame("Fire1");
		this.Wait(0.5f);
		Assert.Equal(2, Spawned("Molotov"));
		// Spawn counts are not negative, so a product of 1 means exactly one timed and one sticky
		// bomb; the event list shows two ball throws and four molotov-type throws, bombs included.
		Assert.Equal(1, Spawned("BombTimed") * Spawned("BombSticky"));
		Assert.Equal("ballAttack,ballAttack,molotovAttack,molotovAttack,molotovAttack,molotovAttack", this.Events);
	}

	[Fact]
	public void EquippedFlareBurnsOutIntoADeadFlare()
	{
		this.Send("GotFlare");
		this.Send("EqippedFlare");
		Assert.True(Active("FlareHeld") && this.Flag("flareHeld"));
		Light light = Get("FlareLight").GetComponent<Light>();
		// The flare light is about 50 at 7 seconds, fades to 35 to 45 by 47, and by 56 the flare
		// is gone and a dead flare has spawned.
		this.Wait(7f);
		Assert.InRange(light.range, 50f, 51f);
		this.Wait(40f);
		Assert.InRange(light.range, 35f, 45f);
		Assert.True(Active("FlareHeld"));
		this.Wait(9f);
		Assert.False(Active("FlareHeld"));
		Assert.Equal(1, Spawned("FlareDead"));
		this.Send("GotRock");
		Assert.True(Active("RockHeld"));
		this.Send("GotFlare");
		this.Send("EqippedFlare");
		// Throwing a lit flare spawns one Flare and sets the held light's range to 0; a new flare
		// equipped later is still at full range 40 seconds in.
		this.Frame("Fire1");
		this.Wait(0.4f);
		Assert.Equal(1, Spawned("Flare"));
		Assert.Equal(0f, light.range);
		this.Wait(10f);
		this.Send("GotFlare");
		this.Send("EqippedFlare");
		this.Wait(40f);
		Assert.InRange(light.range, 50f, 51f);
	}

	[Fact]
	public void FlareGunShootsItsFiveFlares()
	{
		this.Send("GotFlareGun");
		Assert.True(Active("FlareGunHeld") && Active("Inv_FlareGunModel"));
		// Six presses spawn only five flares; with no rotation set, forward is +z, so each flies
		// at 150 along z.
		for (int shot = 0; shot < 6; shot++)
		{
			this.Frame("Fire1");
		}
		Assert.Equal(5, Spawned("ShotFlare"));
		Assert.Equal(150f, Get("ShotFlare(Clone)").rigidbody.velocity.z);
		this.Send("GotClub");
		Assert.False(Active("FlareGunHeld"));
		this.Send("GotFlareGunInventory");
		this.Frame("Drop");
		Assert.Equal(1, Spawned("FlareGun"));
		Assert.False(Active("Inv_FlareGunModel"));
	}

	[Fact]
	public void LogsAreCarriedTwoAtATime()
	{
		this.Send("GotStick");
		this.Send("GotLog");
		this.Frame();
		// The log replaces the stick in hand and shows the drop button, which StopShowDrop hides
		// by the next frame.
		Assert.True(Active("LogHeld1") && Active("DropButton"));
		Assert.False(Active("StickHeld"));
		this.Send("StopShowDrop");
		this.Frame();
		Assert.False(Active("DropButton"));
		this.Send("ShowShowDrop");
		this.Send("GotLog");
		// Only two logs are carried, so the third spawns one Log on the ground; UsedWood then
		// removes one, hiding the second held log.
		this.Send("GotLog");
		Assert.Equal(2, PlayerItems.Logs);
		Assert.Equal(1, Spawned("Log"));
		this.Send("UsedWood");
		Assert.False(Active("LogHeld2"));
		this.Send("GotLog");
		// Dropping with two logs clears both at once and puts the stick back in hand.
		this.Frame("Drop");
		Assert.Equal(0, PlayerItems.Logs);
		Assert.False(Active("LogHeld1") || PlayerItems.HasLog);
		Assert.True(Active("StickHeld"));
	}

	[Fact]
	public void CraftingInHandSpendsTheMaterials()
	{
		this.Send("GotStick");
		this.Send("GotRock");
		this.Frame();
		// CraftAxe spends the rock at once but the stick only by the next frame.
		this.Send("CraftAxe");
		Assert.True(Active("AxeCraftedHeld"));
		Assert.Equal(0, PlayerInventory.Rocks);
		this.Frame();
		Assert.Equal(0, PlayerInventory.Sticks);
		this.Send("GotStick");
		this.Send("GotStick");
		this.Send("GotRock");
		this.Send("CraftSpear");
		Assert.True(Active("SpearHeld") && Active("Inv_AxeCraftedModel"));
		PlayerInventory.Teeth = 10;
		PlayerInventory.Feathers = 3;
		this.Send("GotCloth");
		this.Send("GotStick");
		this.Send("CraftStickUpgrade");
		this.Send("CraftStickUpgradeTeeth");
		this.Send("CraftStickUpgradeFeathers");
		Assert.True(Active("StickHeldUpgraded") && Active("TeethUpgrade") && Active("FeathersUpgrade") && PlayerItems.StickUpgrade);
		// With 10 teeth and 3 feathers set, the upgrades use up all of them and the cloth, and the
		// upgraded stick's stats are damage 3, speed 1, tired speed 0.
		Assert.Equal(0, PlayerInventory.Teeth + PlayerInventory.Feathers + PlayerInventory.Cloth);
		weaponInfo stats = Get("UpgradeStickStats").GetComponent<weaponInfo>();
		Assert.Equal(new[] { 3f, 1f, 0f }, new[] { stats.weaponDamage, stats.weaponSpeed, stats.tiredSpeed });
		this.Send("GotStick");
		this.Send("GotStickInventory");
		this.Send("CraftTorch");
		// The torch is made from a stick taken out of the backpack and replaces the plain stick in
		// hand.
		Assert.True(Active("FireStickHeld") && Active("FireStickFlame"));
		Assert.False(Active("StickHeld"));
	}

	[Fact]
	public void CarcassesAndFishAreHeldStashedDroppedAndUsed()
	{
		this.Send("HoldFish");
		Assert.True(Active("FishHeld") && this.Flag("genericHeld"));
		// Holding a lizard while the fish is held stashes the fish, and the rabbit then stashes
		// the lizard; dropping the rabbit body spawns a RabbitSpawn.
		this.Send("HoldLizardBody");
		Assert.Equal(1, PlayerInventory.Fish);
		this.Send("HoldRabbitBody");
		Assert.True(Active("Inv_LizardModel") && Active("RabbitBodyHeld"));
		this.Frame("Drop");
		Assert.Equal(1, Spawned("RabbitSpawn"));
		foreach (string body in new[] { "Fish", "LizardBody", "RabbitBody" })
		{
			this.Send("Hold" + body);
			this.Send("Used" + body);
		}
		Assert.False(Active("FishHeld") || Active("LizardBodyHeld") || Active("RabbitBodyHeld") || PlayerItems.HasFish);
		this.Send("GotRabbit");
		// A live rabbit and a dead one both clear the guide and HasRabbit when dropped.
		this.Send("DropRabbitAlive");
		Assert.False(Active("RabbitGuide") || PlayerItems.HasRabbit);
		this.Send("GotRabbit");
		this.Send("UsedRabbit");
		this.Send("GotRabbitDead");
		this.Send("DropRabbitDead");
		Assert.False(Active("RabbitGuide") || PlayerItems.HasRabbit);
	}

	[Fact]
	public void BodyPartsAndStaminaAreSpentAsMaterial()
	{
		this.Send("GotArm");
		this.Send("GotLeg");
		this.Send("UsedArm");
		this.Send("UsedLeg");
		Assert.False(Active("ArmHeld"));
		Assert.Equal(0, PlayerInventory.Legs);
		this.Send("GotHead");
		this.Send("UsedHead");
		Assert.False(Active("HeadHeld") || PlayerItems.HasHead);
		// Stamina ends at 90 rather than -10, so the value is not simply assigned.
		this.Send("setStamina", -10f);
		Assert.Equal(90f, this.Stats.Stamina);
	}
}
