/*
 * Drives what the first-person player holds in each hand and what each input does with it. Update
 * reads keys and buttons every frame, toggles menus and settings, ages the flare and battery
 * light, and hands drop, block, attack and throw actions to whichever held object is active. A
 * held item is a GameObject whose activeSelf state is the source of truth, with CurrentWeapon
 * pointing at the right-hand one and EmptyWeapon meaning empty hands. Pick-ups first call
 * CheckActive (right hand) or CheckActiveLeftHand (lighter, torch, pedometer, walkman) to stash or
 * drop what is shown, then show the new item and set its animator bool. Attacks go out as named
 * events to the PlayMakerFSM in pm, and timed steps run through Invoke by method name, so renaming
 * such a method breaks its Invoke string without a compile error.
 */
using PathologicalGames;
using UnityEngine;
using Random = UnityEngine.Random;

[DoNotSerializePublic]
public class PlayerItems : MonoBehaviour
{
	/// <summary>
	/// Found on a child object in Start. Its bools (stickHeld, rockHeld, axeHeld, ballHeld and
	/// others) pick the hold pose, so each one must be kept in step with which held object is
	/// active.
	/// </summary>
	private Animator animator;
    /// <summary>
    /// Copied from playerScriptSetup.pmControl in Start. Every melee, throw and block action is
    /// sent to it as a named event such as "stickAttack", "stickBlock" or "resetBlock".
    /// </summary>
    private PlayMakerFSM pm;
    private FirstPersonCharacter FPC;
	private playerScriptSetup Setup;
    /// <summary>
    /// Update shows this only while a log is in the first hand slot and DontShowDrop is false.
    /// </summary>
    public GameObject DropButton;
	/// <summary>
	/// These flags are static, so one set of values is shared by every instance and is readable
	/// from other scripts without a reference. Start clears every flag and Logs, because statics
	/// keep their values when the scene reloads.
	/// </summary>
	public static bool RabbitIsAlive;
	[SerializeThis]
	public static bool HasRabbit;
	[SerializeThis]
	public static bool HasLog;
	[SerializeThis]
	public static bool HasStick;
	[SerializeThis]
	public static bool StickUpgrade;
	[SerializeThis]
	public static bool HasRock;
	[SerializeThis]
	public static bool HasFish;
	[SerializeThis]
	public static bool HasLizardBody;
	[SerializeThis]
	public static bool HasRabbitBody;
	[SerializeThis]
	public static bool HasHead;
	[SerializeThis]
	public static bool HasLeg;
	[SerializeThis]
	public static bool HasArm;
	/// <summary>
	/// Set by InCave and cleared by NotInCave. While it is true, FinishLightingFire leaves the
	/// lighter out.
	/// </summary>
	private bool InDark;
	/// <summary>
	/// True only while the plastic torch is lit. Update drains BatteryCharge only while this is
	/// set.
	/// </summary>
	private bool TorchOn;
	private PlayerSfx Sfx;
	private PlayerStats Stats;
	private PlayerTuts Tuts;
	private PlayerInventory Inv;
	private ParticleScaler FlameSize;
	public GameObject Pedometer;
	public GameObject PedometerCam;
	public GameObject PauseMenu;
	public GameObject Book;
	public GameObject AxePlaneHeld;
	/// <summary>
	/// Set by GotTornMetal and not cleared anywhere in this class. From then on, CheckOldWeapon
	/// re-equips the plane axe after each drop or use that calls it.
	/// </summary>
	private bool HasAxePlane;
	public GameObject HeadHeld;
	public GameObject Head;
	public GameObject ArmHeld;
	public GameObject Arm;
	public GameObject LegHeld;
	public GameObject Leg;
	public GameObject RabbitGuide;
	public GameObject WalkManHeld;
	public GameObject BombTimed;
	public GameObject BombTimedHeld;
	public GameObject BombSticky;
	public GameObject BombStickyHeld;
	public GameObject ClubHeld;
	public GameObject Club;
	public GameObject MolotovHeld;
	public GameObject Molotov;
	public GameObject StickHeld;
	public Transform Stick;
	public GameObject StickHeldUpgraded;
	public weaponInfo UpgradeStickStats;
	public GameObject TeethUpgrade;
	public GameObject FeathersUpgrade;
	public GameObject FishHeld;
	public GameObject FishSpawn;
	public GameObject LizardBodyHeld;
	public GameObject LizardSpawn;
	public GameObject RabbitBodyHeld;
	public GameObject RabbitSpawn;
	public GameObject SpearHeld;
	public GameObject Spear;
	public GameObject Flare;
	public Light FlareLight;
	public GameObject FlareDead;
	public GameObject FlareHeld;
	public GameObject FlareGun;
	public GameObject ShotFlare;
	public GameObject FlareGunHeld;
	public GameObject FlarePos;
	public GameObject TennisBall;
	public GameObject TennisBallHeld;
	public GameObject PlasticTorchHeld;
	public Light PlasticTorchLight;
	public Color TorchBaseColor;
	public Color TorchBloodyColor;
	public GameObject LighterHeld;
	public GameObject LighterFlame;
	public GameObject SmallRockHeld;
	public GameObject SmallRock;
	public GameObject FireStickHeld;
	public GameObject FireStick;
	public GameObject FireStickFlame;
	public GameObject AxeHeld;
	public GameObject Axe;
	public GameObject AxeRustyHeld;
	public GameObject AxeRusty;
	public GameObject AxeCraftedHeld;
	public GameObject AxeCrafted;
	public GameObject RockHeld;
	public Transform Rock;
	public GameObject RabbitAlive;
	public GameObject RabbitDead;
	public GameObject Log;
	public GameObject LogHeld1;
	public GameObject LogHeld2;
	public GameObject LogHeld3;
	/// <summary>
	/// Placeholder for an empty right hand. GotRock, GotStick, GotLeg, GotHead and GotArm compare
	/// CurrentWeapon against it: with empty hands the pick-up is held, otherwise it goes to the
	/// inventory.
	/// </summary>
	public GameObject EmptyWeapon;
	/// <summary>
	/// CheckActive writes the previous CurrentWeapon here before every swap.
	/// </summary>
	private GameObject OldWeapon;
	/// <summary>
	/// The light that the Lighter button brings back, either the lighter or the plastic torch. It
	/// starts as the lighter.
	/// </summary>
	private GameObject CurrentLight;
	/// <summary>
	/// The right-hand held object. CheckActiveBook hides it and PreviousWeapon shows it again
	/// without changing which object it points at.
	/// </summary>
	private GameObject CurrentWeapon;
	/// <summary>
	/// CanShowLighter and ShouldShowLighter both become true 60 seconds after Start. The dark-time
	/// lighter hint then fires once, and ShouldShowLighter is cleared.
	/// </summary>
	private bool CanShowLighter;
	private bool ShouldShowLighter;
	private bool ShouldShowLighterCave;
	/// <summary>
	/// Toggled by StopShowDrop and ShowShowDrop. It suppresses the log drop prompt without touching
	/// the held logs.
	/// </summary>
	private bool DontShowDrop;
	/// <summary>
	/// True while no light is out. The Lighter button reads it to choose between bringing the last
	/// light back and putting it away.
	/// </summary>
	private bool LightOff = true;
	private bool ReadPM;
	/// <summary>
	/// Set 45 seconds after a flare is taken. From then on, Update shrinks the flare light instead
	/// of growing it.
	/// </summary>
	private bool FlareFade;
	private bool AxeTutShown;
	/// <summary>
	/// Number of logs carried. GotLog, DropLog1, DropLog2 and UsedWood keep it in step with
	/// LogHeld1 and LogHeld2.
	/// </summary>
	public static int Logs;
	/// <summary>
	/// Result of each lighter spark roll, 0 or 1. A 0 lights the flame.
	/// </summary>
	private int LighterDice;
	/// <summary>
	/// Flare-gun ammunition. GotFlareGun adds 5, ShootFlare takes 1, and Update fires only while it
	/// is above zero.
	/// </summary>
	private int Flares;
	/// <summary>
	/// Torch charge on a 0 to 100 scale. It drains at 0.5 per second while lit, so a full charge
	/// lasts 200 seconds, and ChargeTorch refills it.
	/// </summary>
	private float BatteryCharge = 100f;
	/// <summary>
	/// Fuel of the burning stick, from 0 to 100. DrainTorchFuel removes 1 per tick, or 2 while
	/// raining.
	/// </summary>
	private float StickFlameFuel;
	private ParticleScaler StickFlameScale;
    public lb_BirdController birdControl;

	private void Start()
	{
		PlayerItems.RabbitIsAlive = false;
		PlayerItems.HasRabbit = false;
		PlayerItems.HasLog = false;
		PlayerItems.HasStick = false;
		PlayerItems.StickUpgrade = false;
		PlayerItems.HasRock = false;
		PlayerItems.HasFish = false;
		PlayerItems.HasLizardBody = false;
		PlayerItems.HasRabbitBody = false;
		PlayerItems.HasHead = false;
		PlayerItems.HasLeg = false;
		PlayerItems.HasArm = false;
		PlayerItems.Logs = 0;
		this.Sfx = base.gameObject.GetComponent<PlayerSfx>();
		this.Stats = base.gameObject.GetComponent<PlayerStats>();
		this.Inv = base.gameObject.GetComponent<PlayerInventory>();
		this.FPC = base.gameObject.GetComponent<FirstPersonCharacter>();
		this.Tuts = base.gameObject.GetComponent<PlayerTuts>();
		this.StickFlameScale = this.FireStickFlame.GetComponent<ParticleScaler>();
		// Both weapon slots start on the placeholder, so the first GotRock or GotStick holds the
		// item instead of sending it to the inventory.
		this.OldWeapon = this.EmptyWeapon;
		this.CurrentWeapon = this.EmptyWeapon;
		this.CurrentLight = this.LighterHeld;
		this.animator = base.gameObject.GetComponentInChildren<Animator>();
		this.Setup = base.gameObject.GetComponentInChildren<playerScriptSetup>();
		// Arms the dark-time lighter hint after 60 seconds. The string must match InitLighterTut.
		base.Invoke("InitLighterTut", 60f);
        // This has to follow the Setup lookup above, and Update sends every attack event through
        // pm.
        this.pm = this.Setup.pmControl;
	}

	private void StopShowDrop()
	{
		this.DontShowDrop = true;
	}

	private void ShowShowDrop()
	{
		this.DontShowDrop = false;
	}

	private void Update()
	{
		// P opens the pedometer only if the inventory has one. A second press closes it whether or
		// not one is owned.
		if (Input.GetKeyDown(KeyCode.P) && !this.Pedometer.activeSelf && this.Inv.HasPedometer)
		{
			this.OpenPedometer();
		}
		else if (Input.GetKeyDown(KeyCode.P) && this.Pedometer.activeSelf)
		{
			this.ClosePedometer();
		}
		// The drop prompt follows the first log slot only. The second log has no prompt of its
		// own.
		if (this.LogHeld1.activeSelf && !this.DontShowDrop)
		{
			this.DropButton.SetActive(true);
		}
		else
		{
			this.DropButton.SetActive(false);
		}
		// In a cave, the lighter hint is requested on every frame where neither light is in hand.
		// The dark-time hint below fires once, and only after the 60-second delay from Start.
		if (Clock.InCave && !this.LighterHeld.activeSelf && !this.PlasticTorchHeld.activeSelf)
		{
			this.Tuts.ShowLighter();
		}
		if (Clock.Dark && !this.LighterHeld.activeSelf && !this.PlasticTorchHeld.activeSelf && this.CanShowLighter && this.ShouldShowLighter)
		{
			this.Tuts.ShowLighter();
			this.ShouldShowLighter = false;
		}
		// A held flare's light grows by 10 units per second up to 50, so from range 0 it reaches
		// full size in about 5 seconds.
		if (this.FlareHeld.activeSelf && this.FlareLight.range < 50f && !this.FlareFade)
		{
			this.FlareLight.range = this.FlareLight.range + 10.0F * Time.deltaTime;
		}
		// After FlareDrain, the range shrinks by 5 per second. Starting from 50, it reaches 1
		// after about 9.8 seconds, and then FlareOut replaces the flare with a spent one.
		if (this.FlareHeld.activeSelf && this.FlareFade)
		{
			this.FlareLight.range = this.FlareLight.range - 5.0F * Time.deltaTime;
			if (this.FlareLight.range <= 1f)
			{
				this.FlareOut();
			}
		}
		// Escape opens the pause menu only when no inventory or book is up. Before locking the
		// view, it sends CloseBuildMode to this object. A second Escape closes the menu and
		// unlocks the view.
		if (Input.GetKeyDown(KeyCode.Escape) && !this.PauseMenu.activeSelf && !PlayerInventory.InventoryOpen && !this.Book.activeSelf)
		{
			this.FPC.LockView();
			base.SendMessage("CloseBuildMode");
            this.PauseMenu.SetActive(true);
		}
		else if (Input.GetKeyDown(KeyCode.Escape) && this.PauseMenu.activeSelf)
		{
			this.FPC.UnLockView();
			this.PauseMenu.SetActive(false);
		}
		// F1 toggles GrassDistance between -1 and 50. The twinkle sound marks the switch to 50,
		// and the pick-up sound marks the switch to -1.
		if (Input.GetKeyDown(KeyCode.F1) && !this.PauseMenu.activeSelf && !PlayerInventory.InventoryOpen && !this.Book.activeSelf)
		{
			if (TheForestQualitySettings.UserSettings.GrassDistance == -1f)
			{
				TheForestQualitySettings.UserSettings.GrassDistance = 50f;
				this.Sfx.PlayTwinkle();
			}
			else
			{
				TheForestQualitySettings.UserSettings.GrassDistance = -1f;
				this.Sfx.PlayPickUp();
			}
		}
		// F2 toggles LightDistance between -1 and 91, using the same sound pairing as F1.
		if (Input.GetKeyDown(KeyCode.F2) && !this.PauseMenu.activeSelf && !PlayerInventory.InventoryOpen && !this.Book.activeSelf)
		{
			if (TheForestQualitySettings.UserSettings.LightDistance == -1f)
			{
				TheForestQualitySettings.UserSettings.LightDistance = 91f;
				this.Sfx.PlayTwinkle();
			}
			else
			{
				TheForestQualitySettings.UserSettings.LightDistance = -1f;
				this.Sfx.PlayPickUp();
			}
		}
		// F3 flips Cheats.NoEnemies. The twinkle sound plays when it turns on.
		if (Input.GetKeyDown(KeyCode.F3) && !this.PauseMenu.activeSelf && !PlayerInventory.InventoryOpen && !this.Book.activeSelf)
		{
			if (!Cheats.NoEnemies)
			{
				Cheats.NoEnemies = true;
				this.Sfx.PlayTwinkle();
			}
			else
			{
				Cheats.NoEnemies = false;
				this.Sfx.PlayPickUp();
			}
		}
		// J overwrites the inventory counts with fixed values: 100 leaves, 2 each of coins, notes,
		// booze, meds, chocolate bars and sodas, and 0 for every other count listed.
		if (Input.GetKeyDown(KeyCode.J) && !this.PauseMenu.activeSelf && !PlayerInventory.InventoryOpen && !this.Book.activeSelf)
		{
			PlayerInventory.InventoryOpen = false;
			PlayerInventory.Sticks = 0;
			PlayerInventory.Rocks = 0;
			PlayerInventory.Ropes = 0;
			PlayerInventory.Leaves = 100;
			PlayerInventory.Teeth = 0;
			PlayerInventory.Feathers = 0;
            PlayerInventory.Seeds = 0;
			PlayerInventory.Coins = 2;
			PlayerInventory.Notes = 2;
			PlayerInventory.CBoards = 0;
			PlayerInventory.Cloth = 0;
			PlayerInventory.Fish = 0;
			PlayerInventory.Thistle = 0;
			PlayerInventory.AloeVera = 0;
			PlayerInventory.Coneflower = 0;
			PlayerInventory.Batteries = 0;
			PlayerInventory.Booze = 2;
			PlayerInventory.Meds = 2;
			PlayerInventory.Heads = 0;
			PlayerInventory.Arms = 0;
			PlayerInventory.Legs = 0;
			PlayerInventory.ChocolateBars = 2;
			PlayerInventory.Molotovs = 0;
			PlayerInventory.BombTimed = 0;
			PlayerInventory.Sodas = 2;
			PlayerInventory.LizardSkins = 0;
			this.Sfx.PlayTwinkle();
		}
		// F6 opens an external web page through Application.OpenURL.
		if (Input.GetKeyDown(KeyCode.F6) && !this.PauseMenu.activeSelf && !PlayerInventory.InventoryOpen && !this.Book.activeSelf)
		{
			Application.OpenURL("https://crowdfunding.example/projects/sample-campaign");
		}
		// F4 toggles Craft_Structure.CreativeOn. Turning it on raises energy, stamina and health
		// to 1000000 and armor to 1000000000; turning it off resets them to 100 and armor to 0.
		// Unlike the other keys, it is not blocked by an open book.
		if (Input.GetKeyDown(KeyCode.F4) && !this.PauseMenu.activeSelf && !PlayerInventory.InventoryOpen)
		{
			if (Craft_Structure.CreativeOn)
			{
				Craft_Structure.CreativeOn = false;
				this.Stats.Energy = 100f;
				this.Stats.Armor = 0;
				this.Stats.Stamina = 100f;
				this.Stats.Health = 100f;
				this.Sfx.PlayPickUp();
			}
			else
			{
				Craft_Structure.CreativeOn = true;
				this.Stats.Energy = 1000000f;
				this.Stats.Armor = 1000000000;
				this.Stats.Stamina = 1000000f;
				this.Stats.Health = 1000000f;
				this.Sfx.PlayTwinkle();
			}
		}
		// F5 switches between a high preset (350 grass, 350 light, 5120 lightmap) and a default
		// one (50, 91, 2048). Only GrassDistance is tested, so after F1 leaves it at -1, the next
		// F5 picks the high preset.
		if (Input.GetKeyDown(KeyCode.F5) && !this.PauseMenu.activeSelf && !PlayerInventory.InventoryOpen && !this.Book.activeSelf)
		{
			if (TheForestQualitySettings.UserSettings.GrassDistance != 350f)
			{
				TheForestQualitySettings.UserSettings.GrassDistance = 350f;
				TheForestQualitySettings.UserSettings.LightDistance = 350f;
				TheForestQualitySettings.UserSettings.LightmapResolution = 5120;
				this.Sfx.PlayTwinkle();
			}
			else
			{
				TheForestQualitySettings.UserSettings.GrassDistance = 50f;
				TheForestQualitySettings.UserSettings.LightDistance = 91f;
				TheForestQualitySettings.UserSettings.LightmapResolution = 2048;
				this.Sfx.PlayPickUp();
			}
		}
		// The drain is time-based: each frame removes 0.5 times deltaTime while the torch is lit.
		if (this.TorchOn)
		{
			this.BatteryCharge -= 0.5f * Time.deltaTime;
		}
		// Above 50 the intensity is 4. Between 20 and 50 nothing writes it, so it stays at 4. The
		// lower checks are not exclusive: at charge 4 all three flicker methods run in turn, and
		// the last one wins, giving 0.1 to 0.5.
		if (this.BatteryCharge > 50f)
		{
			this.PlasticTorchLight.intensity = 4f;
		}
		if (this.BatteryCharge < 20f)
		{
			this.TorchLowerLight();
		}
		if (this.BatteryCharge < 10f)
		{
			this.TorchLowerLightMore();
		}
		if (this.BatteryCharge < 5f)
		{
			this.TorchLowerLightEvenMore();
		}
		// At zero charge, a lit torch is put away. TurnOnLastLight then falls back to the lighter
		// until ChargeTorch refills the battery.
		if (this.BatteryCharge <= 0f && this.TorchOn)
		{
			this.StashPlasticTorch();
		}
		// The Inventory button opens the inventory and closes the book by message. The same button
		// or Esc closes it again, tagging the inventory object "closed" before Inv.Close.
		if (Input.GetButtonDown("Inventory") && !PlayerInventory.InventoryOpen)
		{
			this.FPC.LockView();
			this.Sfx.PlayOpenInventory();
			this.Inv.Open();
			base.SendMessage("CloseBookForInventory");
			this.Tuts.CloseInventoryTutorial();
		}
		else if (Input.GetButtonDown("Inventory") && PlayerInventory.InventoryOpen || Input.GetButtonDown("Esc") && PlayerInventory.InventoryOpen)
		{
			this.FPC.UnLockView();
			this.Sfx.PlayCloseInventory();
			this.Inv.Inventory.tag = "closed";
			this.Inv.Close();
		}
		// This block is skipped only when the inventory is open and the book is shown together.
		// The AltFire and Fire1 checks inside add their own inventory and book guards.
		if (!PlayerInventory.InventoryOpen || !this.Book.activeSelf)
		{
			// One button both brings back and puts away the last light, chosen by LightOff.
			if (Input.GetButtonDown("Lighter") && this.LightOff)
			{
				this.TurnOnLastLight();
			}
			else if (Input.GetButtonDown("Lighter") && !this.LightOff)
			{
				this.TurnOffLastLight();
			}
			// Each held item is tested on its own. LogHeld2 is checked before LogHeld1, so one
			// press while carrying two logs drops both and lowers Logs twice.
			if (Input.GetButtonDown("Drop"))
			{
				if (this.RabbitBodyHeld.activeSelf)
				{
					this.DropRabbit();
				}
				if (this.LizardBodyHeld.activeSelf)
				{
					this.DropLizard();
				}
				if (this.FishHeld.activeSelf)
				{
					this.DropFish();
				}
				if (this.StickHeld.activeSelf)
				{
					this.DropStick();
				}
				if (this.HeadHeld.activeSelf)
				{
					this.DropHead();
				}
				if (this.ArmHeld.activeSelf)
				{
					this.DropArm();
				}
				if (this.LegHeld.activeSelf)
				{
					this.DropLeg();
				}
				if (this.FireStickHeld.activeSelf)
				{
					this.DropFireStick();
				}
				if (this.ClubHeld.activeSelf)
				{
					this.DropClub();
				}
				if (this.AxeHeld.activeSelf)
				{
					this.DropAxe();
				}
				if (this.AxeRustyHeld.activeSelf)
				{
					this.DropAxeRusty();
				}
				if (this.AxeCraftedHeld.activeSelf)
				{
					this.DropAxeCrafted();
				}
				if (this.RockHeld.activeSelf)
				{
					this.DropRock();
				}
				if (this.SpearHeld.activeSelf)
				{
					this.DropSpear();
				}
				if (this.FlareGunHeld.activeSelf)
				{
					this.DropFlareGun();
				}
				if (this.MolotovHeld.activeSelf)
				{
					this.DropMolotov();
				}
				if (this.TennisBallHeld.activeSelf)
				{
					this.DropTennisBall();
				}
				if (this.LogHeld2.activeSelf)
				{
					this.DropLog2();
				}
				if (this.LogHeld1.activeSelf)
				{
					this.DropLog1();
				}
			}
            // Pressing AltFire sends a block event for the melee items and raises the spear. The
            // release checks below reset the block or lower the spear.
            if (Input.GetButtonDown("AltFire") && !PlayerInventory.InventoryOpen && !this.Book.activeSelf)
			{
                if (this.StickHeld.activeSelf)
				{
					this.blockAttack();
				}
				if (this.ArmHeld.activeSelf)
				{
					this.blockAttack();
				}
				if (this.LegHeld.activeSelf)
				{
					this.blockAttack();
				}
				if (this.ClubHeld.activeSelf)
				{
					this.blockAttack();
				}
				if (this.AxeHeld.activeSelf)
				{
					this.blockAttack();
				}
				if (this.AxeRustyHeld.activeSelf)
				{
					this.blockAttack();
				}
				if (this.AxePlaneHeld.activeSelf)
				{
					this.blockAttack();
				}
				if (this.SpearHeld.activeSelf)
				{
					this.animator.SetBool("spearRaiseBool", true);
				}
			}
			if (Input.GetButtonUp("AltFire") && !PlayerInventory.InventoryOpen && !this.Book.activeSelf)
			{
				if (this.StickHeld.activeSelf)
				{
					this.resetBlockAttack();
				}
				if (this.LegHeld.activeSelf)
				{
					this.resetBlockAttack();
				}
				if (this.ArmHeld.activeSelf)
				{
					this.resetBlockAttack();
				}
				if (this.ClubHeld.activeSelf)
				{
					this.resetBlockAttack();
				}
				if (this.AxeHeld.activeSelf)
				{
					this.resetBlockAttack();
				}
				if (this.AxeRustyHeld.activeSelf)
				{
					this.resetBlockAttack();
				}
				if (this.AxePlaneHeld.activeSelf)
				{
					this.resetBlockAttack();
				}
				if (this.SpearHeld.activeSelf)
				{
					this.animator.SetBool("spearRaiseBool", false);
				}
			}
			// Fire1 acts on whichever held object is active. Throwables spawn after a delay, and
			// the flare gun fires only while Flares is above zero. Most melee items record a Stats
			// use before sending their attack event.
			if (Input.GetButtonDown("Fire1") && !PlayerInventory.InventoryOpen && !this.Book.activeSelf)
			{
				if (this.MolotovHeld.activeSelf)
				{
					this.ThrowMolotov();
				}
				if (this.FlareHeld.activeSelf)
				{
					this.ThrowFlare();
				}
				if (this.BombTimedHeld.activeSelf)
				{
					this.ThrowBombTimed();
				}
				if (this.BombStickyHeld.activeSelf)
				{
					this.ThrowBombSticky();
				}
				if (this.FlareGunHeld.activeSelf && this.Flares > 0)
				{
					this.ShootFlare();
				}
				if (this.AxePlaneHeld.activeSelf)
				{
					this.AxeAttack();
				}
				if (this.StickHeld.activeSelf)
				{
					this.StickAttack();
				}
				if (this.ArmHeld.activeSelf)
				{
					this.StickAttack();
				}
				if (this.LegHeld.activeSelf)
				{
					this.StickAttack();
				}
				if (this.StickHeldUpgraded.activeSelf)
				{
					this.StickAttack();
				}
				if (this.SpearHeld.activeSelf)
				{
					this.SpearAttack();
				}
				if (this.ClubHeld.activeSelf)
				{
					this.ClubAttack();
				}
				if (this.FireStickHeld.activeSelf)
				{
					this.FireStickAttack();
				}
				if (this.RockHeld.activeSelf)
				{
					this.RockAttack();
				}
				if (this.HeadHeld.activeSelf)
				{
					this.RockAttack();
				}
				if (this.AxeHeld.activeSelf)
				{
					this.AxeAttack();
				}
				if (this.AxeRustyHeld.activeSelf)
				{
					this.AxeAttack();
				}
				if (this.AxeCraftedHeld.activeSelf)
				{
					this.AxeAttack();
				}
				if (this.TennisBallHeld.activeSelf)
				{
					this.pm.SendEvent("ballAttack");
					this.ThrowTennisBall();
				}
				if (this.SmallRockHeld.activeSelf)
				{
					this.pm.SendEvent("ballAttack");
					this.ThrowSmallRock();
				}
			}
			// A second AltFire release check without the inventory and book guards. Releasing
			// while a menu is open still sends resetBlock for the stick, club, axe, spear and
			// plane axe.
			if (Input.GetButtonUp("AltFire"))
			{
				if (this.StickHeld.activeSelf)
				{
					this.resetBlockAttack();
				}
				if (this.ClubHeld.activeSelf)
				{
					this.resetBlockAttack();
				}
				if (this.AxeHeld.activeSelf)
				{
					this.resetBlockAttack();
				}
				if (this.SpearHeld.activeSelf)
				{
					this.resetBlockAttack();
				}
				if (this.AxePlaneHeld.activeSelf)
				{
					this.resetBlockAttack();
				}
			}
		}
	}

	/// <summary>
	/// Clears the left hand first, because the pedometer, lighter, torch and walkman all use it.
	/// </summary>
	public void OpenPedometer()
	{
		this.CheckActiveLeftHand();
		this.PedometerCam.SetActive(true);
		this.Pedometer.SetActive(true);
		this.animator.SetBool("pedHeld", true);
	}

	public void ClosePedometer()
	{
		this.PedometerCam.SetActive(false);
		this.Pedometer.SetActive(false);
		this.animator.SetBool("pedHeld", false);
	}

	/// <summary>
	/// Target of the 60-second Invoke in Start.
	/// </summary>
	private void InitLighterTut()
	{
		this.CanShowLighter = true;
		this.ShouldShowLighter = true;
	}

	public void ClosedInventory()
	{
		this.FPC.UnLockView();
		this.Sfx.PlayCloseInventory();
	}

	/// <summary>
	/// Flicker while charge is below 20: Update calls this every frame, and each call picks a fresh
	/// intensity between 2 and 3.
	/// </summary>
	private void TorchLowerLight()
	{
		this.PlasticTorchLight.intensity = Random.Range(3f, 2f);
	}

	/// <summary>
	/// Flicker while charge is below 10: a fresh intensity between 0.7 and 1 each frame.
	/// </summary>
	private void TorchLowerLightMore()
	{
		this.PlasticTorchLight.intensity = Random.Range(1f, 0.7f);
	}

	/// <summary>
	/// Flicker while charge is below 5: a fresh intensity between 0.1 and 0.5 each frame.
	/// </summary>
	private void TorchLowerLightEvenMore()
	{
		this.PlasticTorchLight.intensity = Random.Range(0.1f, 0.5f);
	}

	public void GotPM()
	{
	}

	public void ClosePM()
	{
	}

	private void Read()
	{
	}

	/// <summary>
	/// Shows again the right-hand object that CheckActiveBook hid. It does not change
	/// CurrentWeapon, and with empty hands it activates the placeholder.
	/// </summary>
	private void PreviousWeapon()
	{
		this.CurrentWeapon.SetActive(true);
	}

	/// <summary>
	/// If the last light was the torch and it has charge, for example 30, the torch comes back.
	/// With 0 charge, or when the last light was the lighter, the lighter is lit instead.
	/// </summary>
	private void TurnOnLastLight()
	{
		this.LightOff = false;
		if (this.CurrentLight == this.PlasticTorchHeld && this.BatteryCharge > 0f)
		{
			this.GotPlasticTorch();
			return;
		}
		this.TurnLighterOn();
	}

	/// <summary>
	/// Adds val, which may be negative, to Stats.Stamina. No clamping is done here.
	/// </summary>
	private void setStamina(float val)
	{
		this.Stats.Stamina += val;
	}

	/// <summary>
	/// The torch is tinted only while it is in hand. CleanTorch restores the base colour whether or
	/// not it is held.
	/// </summary>
	private void BloodyTorch()
	{
		if (this.PlasticTorchHeld.activeSelf)
		{
			this.PlasticTorchLight.color = this.TorchBloodyColor;
		}
	}

	private void CleanTorch()
	{
		this.PlasticTorchLight.color = this.TorchBaseColor;
	}

	/// <summary>
	/// Puts away whichever light is showing. CurrentLight is left as it is, so the next press
	/// brings the same light back.
	/// </summary>
	private void TurnOffLastLight()
	{
		this.LightOff = true;
		if (this.LighterHeld.activeSelf)
		{
			this.StashLighter();
		}
		if (this.PlasticTorchHeld.activeSelf)
		{
			this.StashPlasticTorch();
		}
	}

	private void KillRabbit()
	{
	}

	private void InCave()
	{
		this.InDark = true;
	}

	private void NotInCave()
	{
		this.InDark = false;
	}

	/// <summary>
	/// The usual equip order: CheckActive runs first, because it would otherwise stash or drop the
	/// item just chosen. CurrentWeapon, the pose bool and the object follow.
	/// </summary>
	private void GotClub()
	{
		this.CheckActive();
		this.CurrentWeapon = this.ClubHeld;
		this.animator.SetBool("stickHeld", true);
		this.ClubHeld.SetActive(true);
	}

	/// <summary>
	/// Clears the hand and the pose bools now. GotMolotov shows the molotov 0.1 seconds later.
	/// </summary>
	public void CraftMolotov()
	{
		this.CheckActive();
		this.CurrentWeapon = this.MolotovHeld;
		this.animator.SetBool("stickHeld", false);
		this.animator.SetBool("rockHeld", false);
		base.Invoke("GotMolotov", 0.1f);
	}

	private void GotMolotov()
	{
		this.animator.SetBool("molotovHeld", true);
		this.MolotovHeld.SetActive(true);
	}

	/// <summary>
	/// Spawns a world copy at the held transform, so the dropped molotov appears where the hand
	/// was, then hides the held one.
	/// </summary>
	private void DropMolotov()
	{
		UnityEngine.Object.Instantiate(this.Molotov, this.MolotovHeld.transform.position, this.MolotovHeld.transform.rotation);
		this.MolotovHeld.SetActive(false);
		this.animator.SetBool("molotovHeld", false);
		this.CurrentWeapon = this.EmptyWeapon;
	}

	/// <summary>
	/// Each pick-up cancels any earlier pending FlareDrain and schedules its own in 45 seconds.
	/// </summary>
	public void TookFlare()
	{
		this.CheckActive();
		this.CurrentWeapon = this.FlareHeld;
		this.animator.SetBool("flareHeld", true);
		this.FlareHeld.SetActive(true);
		base.CancelInvoke("FlareDrain");
		base.Invoke("FlareDrain", 45f);
	}

	/// <summary>
	/// Target of the 45-second Invoke in TookFlare.
	/// </summary>
	private void FlareDrain()
	{
		this.FlareFade = true;
	}

	/// <summary>
	/// Leaves a spent flare object at the held flare's place. Clearing FlareFade lets the next
	/// flare grow again.
	/// </summary>
	private void FlareOut()
	{
		this.animator.SetBool("flareHeld", false);
		this.FlareFade = false;
		this.CurrentWeapon = this.EmptyWeapon;
		UnityEngine.Object.Instantiate(this.FlareDead, this.FlareHeld.transform.position, this.FlareHeld.transform.rotation);
        this.FlareHeld.SetActive(false);
	}

	/// <summary>
	/// The real throw happens 0.38 seconds later in RealFlareThrow. The held flare stays visible
	/// until then.
	/// </summary>
	private void ThrowFlare()
	{
		base.Invoke("RealFlareThrow", 0.38f);
	}

	/// <summary>
	/// Random.Range with int arguments leaves out the upper bound, so the force and the torque each
	/// fall between 1500 and 1799 along the camera's forward. The light range is zeroed so the next
	/// flare grows from 0.
	/// </summary>
	private void RealFlareThrow()
	{
        pm.SendEvent("ballAttack");
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.Flare, this.FlareHeld.transform.position, this.FlareHeld.transform.rotation);
		gameObject.rigidbody.AddForce(Camera.mainCamera.transform.forward * Random.Range(1500, 1800));
		gameObject.rigidbody.AddTorque(Camera.mainCamera.transform.forward * Random.Range(1500, 1800));
		this.CurrentWeapon = this.EmptyWeapon;
		this.FlareHeld.SetActive(false);
		this.animator.SetBool("flareHeld", false);
		this.FlareLight.range = 0f;
		this.FlareFade = false;
	}

	/// <summary>
	/// Sets the velocity directly to 150 along this object's forward, not the camera's. The caller
	/// has already checked that Flares is above zero.
	/// </summary>
	private void ShootFlare()
	{
		this.Flares--;
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.ShotFlare, this.FlarePos.transform.position, this.FlarePos.transform.rotation);
		gameObject.rigidbody.velocity = base.transform.TransformDirection(Vector3.forward * 150f);
        pm.SendEvent("flareAttack");
        this.Sfx.PlayShootFlareSfx();
	}

	/// <summary>
	/// Shared by the stick, arm, leg and upgraded stick. Stats.UsedStick runs before the event is
	/// sent.
	/// </summary>
	private void StickAttack()
	{
		this.Stats.UsedStick();
		this.pm.SendEvent("stickAttack");
	}

	private void SpearAttack()
	{
		this.Stats.UsedStick();
		this.pm.SendEvent("spearAttack");
	}

	private void ClubAttack()
	{
		this.Stats.UsedStick();
		this.pm.SendEvent("stickAttack");
	}

	private void stickShoveAttack()
	{
		this.pm.SendEvent("stickShove");
	}

	/// <summary>
	/// Sent on AltFire press. resetBlockAttack sends the matching "resetBlock" on release.
	/// </summary>
	private void blockAttack()
	{
		this.pm.SendEvent("stickBlock");
	}

	private void resetBlockAttack()
	{
		this.pm.SendEvent("resetBlock");
	}

	/// <summary>
	/// Unlike the other melee attacks, it records no Stats use.
	/// </summary>
	private void FireStickAttack()
	{
		this.pm.SendEvent("stickAttack");
	}

	private void RockAttack()
	{
		this.Stats.UsedRock();
		this.pm.SendEvent("rockAttack");
	}

	private void AxeAttack()
	{
		this.Stats.UsedAxe();
		this.pm.SendEvent("axeAttack");
	}

	/// <summary>
	/// Most drops share this order: spawn a world copy at the held transform, hide the held object,
	/// clear the pose bool and flag, empty CurrentWeapon, then call CheckOldWeapon, which brings
	/// back the plane axe once one has been picked up.
	/// </summary>
	public void DropHead()
	{
		UnityEngine.Object.Instantiate(this.Head, this.HeadHeld.transform.position, this.HeadHeld.transform.rotation);
		this.HeadHeld.SetActive(false);
		this.animator.SetBool("rockHeld", false);
		PlayerItems.HasHead = false;
		this.CurrentWeapon = this.EmptyWeapon;
		this.CheckOldWeapon();
	}

	public void DropArm()
	{
		UnityEngine.Object.Instantiate(this.Arm, this.ArmHeld.transform.position, this.ArmHeld.transform.rotation);
		this.ArmHeld.SetActive(false);
		this.animator.SetBool("stickHeld", false);
		PlayerItems.HasArm = false;
		this.CurrentWeapon = this.EmptyWeapon;
		this.CheckOldWeapon();
	}

	public void DropLeg()
	{
		UnityEngine.Object.Instantiate(this.Leg, this.LegHeld.transform.position, this.LegHeld.transform.rotation);
		this.LegHeld.SetActive(false);
		this.animator.SetBool("stickHeld", false);
		PlayerItems.HasLeg = false;
		this.CurrentWeapon = this.EmptyWeapon;
		this.CheckOldWeapon();
	}

	public void DropStick()
	{
		// Sticks are spawned from the "PickUps" pool instead of Instantiate, so that pool has to
		// be registered in PoolManager.Pools.
		PoolManager.Pools["PickUps"].Spawn(this.Stick, this.StickHeld.transform.position, this.StickHeld.transform.rotation);
		this.StickHeld.SetActive(false);
		this.animator.SetBool("stickHeld", false);
		PlayerItems.HasStick = false;
		this.CurrentWeapon = this.EmptyWeapon;
		this.CheckOldWeapon();
	}

	public void DropSpear()
	{
		UnityEngine.Object.Instantiate(this.Spear, this.SpearHeld.transform.position, this.SpearHeld.transform.rotation);
		this.SpearHeld.SetActive(false);
		this.animator.SetBool("spearHeld", false);
		this.CurrentWeapon = this.EmptyWeapon;
		this.CheckOldWeapon();
	}

	private void DropClub()
	{
		UnityEngine.Object.Instantiate(this.Club, this.ClubHeld.transform.position, this.ClubHeld.transform.rotation);
		this.ClubHeld.SetActive(false);
		this.animator.SetBool("stickHeld", false);
		this.CurrentWeapon = this.EmptyWeapon;
		this.CheckOldWeapon();
	}

	public void DropAxe()
	{
		// Axes clear both axeHeld and stickHeld, because equipping an axe sets both.
		UnityEngine.Object.Instantiate(this.Axe, this.AxeHeld.transform.position, this.AxeHeld.transform.rotation);
		this.AxeHeld.SetActive(false);
		this.animator.SetBool("axeHeld", false);
		this.animator.SetBool("stickHeld", false);
		this.CurrentWeapon = this.EmptyWeapon;
		this.CheckOldWeapon();
	}

	public void DropAxeRusty()
	{
		UnityEngine.Object.Instantiate(this.AxeRusty, this.AxeRustyHeld.transform.position, this.AxeRustyHeld.transform.rotation);
		this.AxeRustyHeld.SetActive(false);
		this.animator.SetBool("axeHeld", false);
		this.animator.SetBool("stickHeld", false);
		this.CurrentWeapon = this.EmptyWeapon;
		this.CheckOldWeapon();
	}

	public void DropAxeCrafted()
	{
		UnityEngine.Object.Instantiate(this.AxeCrafted, this.AxeCraftedHeld.transform.position, this.AxeCraftedHeld.transform.rotation);
		this.AxeCraftedHeld.SetActive(false);
		this.animator.SetBool("axeHeld", false);
		this.animator.SetBool("stickHeld", false);
		this.CurrentWeapon = this.EmptyWeapon;
		this.CheckOldWeapon();
	}

	/// <summary>
	/// Uses one stick and one rock, each taken from the inventory count first and from the hand
	/// otherwise, then holds the crafted axe.
	/// </summary>
	private void CraftAxe()
	{
		this.PreviousWeapon();
		this.UsedStick();
		this.UsedRock();
		this.CheckActive();
		this.CurrentWeapon = this.AxeCraftedHeld;
		this.Sfx.PlayTwinkle();
		this.AxeCraftedHeld.SetActive(true);
		this.animator.SetBool("axeHeld", true);
		this.animator.SetBool("stickHeld", true);
	}

	/// <summary>
	/// The timed bomb reuses the molotov pose and is shown 0.1 seconds later by GotTimedBomb.
	/// CurrentWeapon is not changed here.
	/// </summary>
	public void CraftBombTimed()
	{
		this.CheckActive();
		this.animator.SetBool("stickHeld", false);
		base.Invoke("GotTimedBomb", 0.1f);
	}

	/// <summary>
	/// Unlike CraftBombTimed, nothing is cleared first. GotStickyBomb shows the bomb 0.5 seconds
	/// later.
	/// </summary>
	private void CraftBombSticky()
	{
		base.Invoke("GotStickyBomb", 0.5f);
	}

	private void GotTimedBomb()
	{
		this.animator.SetBool("molotovHeld", true);
		this.BombTimedHeld.SetActive(true);
	}

	private void GotStickyBomb()
	{
		this.animator.SetBool("stickHeld", false);
		this.animator.SetBool("molotovHeld", true);
		this.BombStickyHeld.SetActive(true);
	}

	private void DropLog1()
	{
		// Dropping the first log also shows again the right-hand object that GotLog hid, and
		// lowers the log count.
		UnityEngine.Object.Instantiate(this.Log, this.LogHeld1.transform.position, this.LogHeld1.transform.rotation);
		this.LogHeld1.SetActive(false);
		PlayerItems.HasLog = false;
		this.PreviousWeapon();
		PlayerItems.Logs--;
	}

	private void DropLog2()
	{
		// Only the second log and the count change. The first log stays in hand.
		UnityEngine.Object.Instantiate(this.Log, this.LogHeld2.transform.position, this.LogHeld2.transform.rotation);
		this.LogHeld2.SetActive(false);
		PlayerItems.Logs--;
	}

	public void DropRock()
	{
		PoolManager.Pools["PickUps"].Spawn(this.Rock, this.RockHeld.transform.position, this.RockHeld.transform.rotation);
		this.animator.SetBool("rockHeld", false);
		this.RockHeld.SetActive(false);
		PlayerItems.HasRock = false;
		this.CurrentWeapon = this.EmptyWeapon;
		this.CheckOldWeapon();
	}

	/// <summary>
	/// Stops the fuel timer and resets fuel to 100, so the next crafted torch starts full.
	/// CheckOldWeapon is not called here.
	/// </summary>
	private void DropFireStick()
	{
		UnityEngine.Object.Instantiate(this.FireStick, this.FireStickHeld.transform.position, this.FireStickHeld.transform.rotation);
		this.FireStickHeld.SetActive(false);
		this.animator.SetBool("stickHeld", false);
		base.CancelInvoke("DrainTorchFuel");
		this.CurrentWeapon = this.EmptyWeapon;
		this.StickFlameFuel = 100f;
	}

	public void DropFlareGun()
	{
		// The inventory is told first, then the world gun is spawned. The Flares count is kept.
		this.Inv.DroppedHeldFlareGun();
		UnityEngine.Object.Instantiate(this.FlareGun, this.FlareGunHeld.transform.position, this.FlareGunHeld.transform.rotation);
		this.FlareGunHeld.SetActive(false);
		this.animator.SetBool("flaregunHeld", false);
		this.CurrentWeapon = this.EmptyWeapon;
	}

	private void DropRabbitAlive()
	{
		this.RabbitGuide.SetActive(false);
		this.animator.SetBool("stickHeld", false);
		PlayerItems.HasRabbit = false;
	}

	private void DropRabbitDead()
	{
		this.animator.SetBool("stickHeld", false);
		PlayerItems.HasRabbit = false;
	}

	/// <summary>
	/// Uses the second log first. With Logs at 2, a call hides LogHeld2 and leaves 1; the next call
	/// leaves 0, hides LogHeld1, clears HasLog and shows the hidden weapon again.
	/// </summary>
	private void UsedWood()
	{
		PlayerItems.Logs--;
		if (this.LogHeld2.activeSelf)
		{
			this.LogHeld2.SetActive(false);
			return;
		}
		PlayerItems.HasLog = false;
		this.LogHeld1.SetActive(false);
		this.PreviousWeapon();
	}

	/// <summary>
	/// Because HasAxePlane is never cleared here, every drop or use that reaches this line
	/// re-equips the plane axe after the first torn-metal pick-up.
	/// </summary>
	private void CheckOldWeapon()
	{
		if (this.HasAxePlane)
		{
			this.EquipAxePlane();
		}
	}

	/// <summary>
	/// Inventory stock is spent before the held rock. With Rocks at 2, the held rock stays and the
	/// count drops; only with no stock left is the held rock used up.
	/// </summary>
	public void UsedRock()
	{
		if (PlayerInventory.Rocks > 0)
		{
			this.Inv.UsedRockInventory();
			return;
		}
		if (this.RockHeld.activeSelf)
		{
			this.CurrentWeapon = this.EmptyWeapon;
			this.animator.SetBool("rockHeld", false);
			this.RockHeld.SetActive(false);
			PlayerItems.HasRock = false;
		}
	}

	/// <summary>
	/// Empties the hand of the rock without looking at the inventory stock.
	/// </summary>
	public void UsedRockCraft()
	{
		this.CurrentWeapon = this.EmptyWeapon;
		this.animator.SetBool("rockHeld", false);
		this.RockHeld.SetActive(false);
		PlayerItems.HasRock = false;
		this.CheckOldWeapon();
	}

	public void EquipStick()
	{
		this.CheckActive();
		this.CurrentWeapon = this.StickHeld;
		this.animator.SetBool("stickHeld", true);
		// SetActiveRecursively activates the object together with all its children.
		this.StickHeld.SetActiveRecursively(true);
		PlayerItems.HasStick = true;
	}

	public void EquipRock()
	{
		this.CheckActive();
		this.CurrentWeapon = this.RockHeld;
		this.animator.SetBool("rockHeld", true);
		this.RockHeld.SetActiveRecursively(true);
		PlayerItems.HasRock = true;
	}

	/// <summary>
	/// Same stock-first rule as UsedRock. Using up the held stick also calls CheckOldWeapon.
	/// </summary>
	public void UsedStick()
	{
		if (PlayerInventory.Sticks > 0)
		{
			this.Inv.UsedStickInventory();
			return;
		}
		if (this.StickHeld.activeSelf)
		{
			this.CurrentWeapon = this.EmptyWeapon;
			this.animator.SetBool("stickHeld", false);
			this.StickHeld.SetActive(false);
			PlayerItems.HasStick = false;
			this.CheckOldWeapon();
		}
	}

	public void UsedStickCraft()
	{
		this.CurrentWeapon = this.EmptyWeapon;
		this.animator.SetBool("stickHeld", false);
		this.StickHeld.SetActive(false);
		PlayerItems.HasStick = false;
		this.CheckOldWeapon();
	}

	/// <summary>
	/// The reverse of UsedStick: a held arm is used first, and the inventory only when no arm is in
	/// hand. UsedLeg and UsedHead follow the same order.
	/// </summary>
	private void UsedArm()
	{
		if (this.ArmHeld.activeSelf)
		{
			this.CurrentWeapon = this.EmptyWeapon;
			this.animator.SetBool("stickHeld", false);
			this.ArmHeld.SetActive(false);
			PlayerItems.HasArm = false;
			return;
		}
		this.Inv.UsedArmInventory();
	}

	private void UsedLeg()
	{
		if (this.LegHeld.activeSelf)
		{
			this.CurrentWeapon = this.EmptyWeapon;
			this.animator.SetBool("stickHeld", false);
			this.LegHeld.SetActive(false);
			PlayerItems.HasLeg = false;
			return;
		}
		this.Inv.UsedLegInventory();
	}

	private void UsedHead()
	{
		if (this.HeadHeld.activeSelf)
		{
			this.CurrentWeapon = this.EmptyWeapon;
			this.animator.SetBool("rockHeld", false);
			this.HeadHeld.SetActive(false);
			PlayerItems.HasHead = false;
			return;
		}
		this.Inv.UsedHeadInventory();
	}

	/// <summary>
	/// Hides the guide and clears HasRabbit. RabbitIsAlive keeps its value.
	/// </summary>
	private void UsedRabbit()
	{
		this.RabbitGuide.SetActive(false);
		PlayerItems.HasRabbit = false;
	}

	/// <summary>
	/// Swaps the held stick for a lit fire stick with 100 fuel. After 5 seconds, DrainTorchFuel
	/// runs once per second.
	/// </summary>
	private void CraftTorch()
	{
		this.Sfx.PlayTwinkle();
		this.StickHeld.SetActive(false);
		this.FireStickHeld.SetActive(true);
		this.animator.SetBool("stickHeld", true);
		PlayerItems.HasStick = false;
		this.StickFlameFuel = 100f;
		this.FireStickFlame.SetActive(true);
		base.InvokeRepeating("DrainTorchFuel", 5f, 1f);
	}

	/// <summary>
	/// The flame size follows the fuel: particleScale is fuel divided by 1000, so 100 fuel gives
	/// 0.1 and 40 gives 0.04. Dry, a torch lasts 100 ticks, about 104 seconds with the start delay;
	/// in rain it lasts 50 ticks.
	/// </summary>
	private void DrainTorchFuel()
	{
		if (!Clock.Raining)
		{
			this.StickFlameFuel -= 1f;
		}
		else
		{
			this.StickFlameFuel -= 2f;
		}
		this.StickFlameScale.particleScale = this.StickFlameFuel / 100f / 10f;
		// At zero, the flame is hidden, the repeat is cancelled and the stick is dropped, which
		// also resets the fuel to 100.
		if (this.StickFlameFuel <= 0f)
		{
			this.FireStickFlame.SetActive(false);
			base.CancelInvoke("DrainTorchFuel");
			this.DropFireStick();
		}
	}

	private void DropSmallRock()
	{
		this.CurrentWeapon = this.EmptyWeapon;
		this.SmallRockHeld.SetActive(false);
		this.animator.SetBool("ballHeld", false);
		UnityEngine.Object.Instantiate(this.SmallRock, this.SmallRockHeld.transform.position, this.SmallRockHeld.transform.rotation);
	}

	private void DropTennisBall()
	{
		this.CurrentWeapon = this.EmptyWeapon;
		this.TennisBallHeld.SetActive(false);
		this.animator.SetBool("ballHeld", false);
		UnityEngine.Object.Instantiate(this.TennisBall, this.TennisBallHeld.transform.position, this.TennisBallHeld.transform.rotation);
	}

	/// <summary>
	/// Same 0.38-second delay as the flare throw, so the held ball stays visible until
	/// RealThrowTennis runs.
	/// </summary>
	private void ThrowTennisBall()
	{
		base.Invoke("RealThrowTennis", 0.38f);
	}

	private void RealThrowTennis()
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.TennisBall, this.TennisBallHeld.transform.position, this.TennisBallHeld.transform.rotation);
		gameObject.rigidbody.AddForce(Camera.mainCamera.transform.forward * Random.Range(1500, 1800));
		gameObject.rigidbody.AddTorque(Camera.mainCamera.transform.forward * Random.Range(1500, 1800));
		this.CurrentWeapon = this.EmptyWeapon;
		this.TennisBallHeld.SetActive(false);
		this.animator.SetBool("ballHeld", false);
		// After the throw, CheckOldWeapon may bring back the plane axe.
		this.CheckOldWeapon();
	}

	private void ThrowHead()
	{
		base.Invoke("RealThrowHead", 0.38f);
	}

	/// <summary>
	/// Unlike RealThrowTennis, this does not call CheckOldWeapon, and it resets ballHeld rather
	/// than rockHeld.
	/// </summary>
	private void RealThrowHead()
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.Head, this.HeadHeld.transform.position, this.HeadHeld.transform.rotation);
		gameObject.rigidbody.AddForce(Camera.mainCamera.transform.forward * Random.Range(1500, 1800));
		gameObject.rigidbody.AddTorque(Camera.mainCamera.transform.forward * Random.Range(1500, 1800));
		this.CurrentWeapon = this.EmptyWeapon;
		this.HeadHeld.SetActive(false);
		PlayerItems.HasHead = false;
		this.animator.SetBool("ballHeld", false);
	}

	private void ThrowSmallRock()
	{
		base.Invoke("RealThrowSmallRock", 0.38f);
	}

	private void RealThrowSmallRock()
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.SmallRock, this.SmallRockHeld.transform.position, this.SmallRockHeld.transform.rotation);
		// Twice the tennis ball's range: force and torque each fall between 3000 and 3999.
		gameObject.rigidbody.AddForce(Camera.mainCamera.transform.forward * Random.Range(3000, 4000));
		gameObject.rigidbody.AddTorque(Camera.mainCamera.transform.forward * Random.Range(3000, 4000));
		this.CurrentWeapon = this.EmptyWeapon;
		this.SmallRockHeld.SetActive(false);
		this.animator.SetBool("ballHeld", false);
		this.CheckOldWeapon();
	}

	private void ThrowMolotov()
	{
		// The attack event goes out now, and the molotov spawns 0.5 seconds later.
		base.Invoke("RealThrowMolotov", 0.5f);
		this.pm.SendEvent("molotovAttack");
	}

	private void ThrowBombTimed()
	{
		base.Invoke("RealThrowBombTimed", 0.5f);
		this.pm.SendEvent("molotovAttack");
	}

	private void RealThrowBombTimed()
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.BombTimed, this.BombTimedHeld.transform.position, this.BombTimedHeld.transform.rotation);
		this.BombTimedHeld.SetActive(false);
		// Thrown force: 2500 for the timed bomb, 1500 for the sticky bomb, 5000 for the molotov.
		gameObject.rigidbody.AddForce(2500f * Camera.mainCamera.transform.forward);
		gameObject.rigidbody.AddTorque(800f * base.transform.forward);
		// Ignoring collisions with the player's root collider stops the object, spawned at hand
		// height, from hitting the player who threw it.
		Physics.IgnoreCollision(base.transform.root.collider, gameObject.collider);
		this.animator.SetBool("molotovHeld", false);
		this.CurrentWeapon = this.EmptyWeapon;
	}

	private void ThrowBombSticky()
	{
		base.Invoke("RealThrowBombSticky", 0.5f);
		this.pm.SendEvent("molotovAttack");
	}

	private void RealThrowBombSticky()
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.BombSticky, this.BombStickyHeld.transform.position, this.BombStickyHeld.transform.rotation);
		this.BombStickyHeld.SetActive(false);
		gameObject.rigidbody.AddForce(1500f * Camera.mainCamera.transform.forward);
		gameObject.rigidbody.AddTorque(800f * base.transform.forward);
		Physics.IgnoreCollision(base.transform.root.collider, gameObject.collider);
		this.animator.SetBool("molotovHeld", false);
		this.CurrentWeapon = this.EmptyWeapon;
	}

	private void RealThrowMolotov()
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.Molotov, this.MolotovHeld.transform.position, this.MolotovHeld.transform.rotation);
		gameObject.rigidbody.AddForce(5000f * Camera.mainCamera.transform.forward);
		gameObject.rigidbody.AddTorque(800f * base.transform.forward);
		Physics.IgnoreCollision(base.transform.root.collider, gameObject.collider);
		this.MolotovHeld.SetActive(false);
		this.animator.SetBool("molotovHeld", false);
		this.CurrentWeapon = this.EmptyWeapon;
		// After a throw, a molotov is taken from the inventory whenever its count is above zero.
		if (PlayerInventory.Molotovs > 0)
		{
			this.Inv.TookMolotov();
		}
	}

	private void ChargeTorch()
	{
		// Refills to 100. Update sets the torch intensity back to 4 on its next frame.
		this.BatteryCharge = 100f;
	}

	/// <summary>
	/// Hides the right-hand object without clearing CurrentWeapon, so PreviousWeapon can show it
	/// again once the logs are gone.
	/// </summary>
	private void CheckActiveBook()
	{
		this.CurrentWeapon.SetActive(false);
	}

	/// <summary>
	/// Empties the right hand before a new item is shown. OldWeapon records the previous
	/// CurrentWeapon. The molotov, club, logs, small rock and tennis ball are dropped into the
	/// world, the other held items are stashed, and an open book is closed by message. Callers set
	/// CurrentWeapon afterwards.
	/// </summary>
	public void CheckActive()
	{
		this.OldWeapon = this.CurrentWeapon;
		if (this.MolotovHeld.activeSelf)
		{
			this.DropMolotov();
		}
		if (this.ClubHeld.activeSelf)
		{
			this.DropClub();
		}
		if (this.Book.activeSelf)
		{
			base.SendMessage("CloseTheBook");
		}
		if (this.FlareGunHeld.activeSelf)
		{
			this.StashFlareGun();
		}
		if (this.RabbitBodyHeld.activeSelf)
		{
			this.StashRabbit();
		}
		if (this.LizardBodyHeld.activeSelf)
		{
			this.StashLizard();
		}
		if (this.FishHeld.activeSelf)
		{
			this.StashFish();
		}
		if (this.LogHeld1.activeSelf)
		{
			this.DropLog1();
		}
		if (this.LogHeld2.activeSelf)
		{
			this.DropLog2();
		}
		if (this.AxePlaneHeld.activeSelf)
		{
			this.StashTornMetal();
		}
		if (this.StickHeld.activeSelf)
		{
			this.StashStick();
		}
		if (this.HeadHeld.activeSelf)
		{
			this.StashHead();
		}
		if (this.ArmHeld.activeSelf)
		{
			this.StashArm();
		}
		if (this.LegHeld.activeSelf)
		{
			this.StashLeg();
		}
		if (this.StickHeldUpgraded.activeSelf)
		{
			this.StashStickUpgraded();
		}
		if (this.SpearHeld.activeSelf)
		{
			this.StashSpear();
		}
		if (this.RockHeld.activeSelf)
		{
			this.StashRock();
		}
		if (this.SmallRockHeld.activeSelf)
		{
			this.DropSmallRock();
		}
		if (this.TennisBallHeld.activeSelf)
		{
			this.DropTennisBall();
		}
		if (this.AxeHeld.activeSelf)
		{
			this.StashAxe();
		}
		if (this.AxeRustyHeld.activeSelf)
		{
			this.StashAxeRusty();
		}
		if (this.AxeCraftedHeld.activeSelf)
		{
			this.StashAxeCrafted();
		}
	}

	/// <summary>
	/// Left-hand counterpart of CheckActive, called before any of these four items is shown.
	/// </summary>
	private void CheckActiveLeftHand()
	{
		if (this.LighterHeld.activeSelf)
		{
			this.StashLighter();
		}
		if (this.PlasticTorchHeld.activeSelf)
		{
			this.StashPlasticTorch();
		}
		if (this.Pedometer.activeSelf)
		{
			this.ClosePedometer();
		}
		if (this.WalkManHeld.activeSelf)
		{
			this.StashWalkMan();
		}
	}

	/// <summary>
	/// A live rabbit shows the guide object and uses the stick pose. The dead rabbit below does
	/// neither.
	/// </summary>
	private void GotRabbit()
	{
		this.RabbitGuide.SetActive(true);
		this.CheckActive();
		PlayerItems.HasRabbit = true;
		PlayerItems.RabbitIsAlive = true;
		this.animator.SetBool("stickHeld", true);
	}

	private void GotRabbitDead()
	{
		this.CheckActive();
		PlayerItems.HasRabbit = true;
		PlayerItems.RabbitIsAlive = false;
	}

	/// <summary>
	/// The rock is held only when the hands are empty. Holding a stick, for example, the rock goes
	/// to the inventory through Inv.AddRock and the stick stays.
	/// </summary>
	public void GotRock()
	{
		if (this.CurrentWeapon == this.EmptyWeapon)
		{
			PlayerItems.HasRock = true;
			this.Inv.ShowLogRock();
			this.CheckActive();
			this.CurrentWeapon = this.RockHeld;
			this.animator.SetBool("rockHeld", true);
			this.RockHeld.SetActiveRecursively(true);
			return;
		}
		this.Inv.AddRock();
	}

	/// <summary>
	/// AxeTutShown is shared with GotAxe and GotAxeRusty, so the axe tutorial shows once for any of
	/// the three. Setting HasAxePlane lets CheckOldWeapon restore this axe later.
	/// </summary>
	public void GotTornMetal()
	{
		if (!this.AxeTutShown)
		{
			this.Tuts.ShowAxeTut();
			this.AxeTutShown = true;
		}
		this.Sfx.PlayWhoosh();
		this.Inv.AddPlaneAxe();
		this.CheckActive();
		this.CurrentWeapon = this.AxePlaneHeld;
		this.AxePlaneHeld.SetActiveRecursively(true);
		this.animator.SetBool("axeHeld", true);
		this.animator.SetBool("stickHeld", true);
		this.HasAxePlane = true;
	}

	public void EquipAxePlane()
	{
		this.CheckActive();
		this.CurrentWeapon = this.AxePlaneHeld;
		this.animator.SetBool("stickHeld", true);
		this.animator.SetBool("axeHeld", true);
		this.AxePlaneHeld.SetActiveRecursively(true);
	}

	public void GotStick()
	{
		if (this.CurrentWeapon == this.EmptyWeapon)
		{
			this.Inv.ShowLogSticks();
			PlayerItems.HasStick = true;
			this.CheckActive();
			this.CurrentWeapon = this.StickHeld;
			this.animator.SetBool("stickHeld", true);
			this.StickHeld.SetActiveRecursively(true);
			return;
		}
		this.Inv.AddStick();
	}

	public void GotStickUpgraded()
	{
		this.CheckActive();
		this.CurrentWeapon = this.StickHeldUpgraded;
		this.animator.SetBool("stickHeld", true);
		this.StickHeldUpgraded.SetActive(true);
		this.CheckStickUpgradeStats();
	}

	public void GotLeg()
	{
		if (this.CurrentWeapon == this.EmptyWeapon)
		{
			this.CheckActive();
			this.CurrentWeapon = this.LegHeld;
			PlayerItems.HasLeg = true;
			this.animator.SetBool("stickHeld", true);
			this.LegHeld.SetActive(true);
			return;
		}
		this.Inv.AddLeg();
	}

	public void GotHead()
	{
		if (this.CurrentWeapon == this.EmptyWeapon)
		{
			PlayerItems.HasHead = true;
			this.CheckActive();
			this.CurrentWeapon = this.HeadHeld;
			this.animator.SetBool("rockHeld", true);
			this.HeadHeld.SetActiveRecursively(true);
			return;
		}
		this.Inv.AddHead();
	}

	/// <summary>
	/// Unlike GotHead, this always holds the head and never sends it to the inventory.
	/// </summary>
	public void EquipHead()
	{
		PlayerItems.HasHead = true;
		this.CheckActive();
		this.CurrentWeapon = this.HeadHeld;
		this.animator.SetBool("rockHeld", true);
		this.HeadHeld.SetActiveRecursively(true);
	}

	public void EquipArm()
	{
		this.CheckActive();
		this.CurrentWeapon = this.ArmHeld;
		PlayerItems.HasArm = true;
		this.animator.SetBool("stickHeld", true);
		this.ArmHeld.SetActiveRecursively(true);
		PlayerItems.HasArm = true;
	}

	public void EquipLeg()
	{
		this.CheckActive();
		this.CurrentWeapon = this.LegHeld;
		PlayerItems.HasLeg = true;
		this.animator.SetBool("stickHeld", true);
		this.LegHeld.SetActive(true);
	}

	public void GotArm()
	{
		if (this.CurrentWeapon == this.EmptyWeapon)
		{
			this.CheckActive();
			this.CurrentWeapon = this.ArmHeld;
			PlayerItems.HasArm = true;
			this.animator.SetBool("stickHeld", true);
			this.ArmHeld.SetActiveRecursively(true);
			PlayerItems.HasArm = true;
			return;
		}
		this.Inv.AddArm();
	}

	public void CheckStickUpgradeStats()
	{
	}

	public void GotAxe()
	{
		if (!this.AxeTutShown)
		{
			this.Tuts.ShowAxeTut();
			this.AxeTutShown = true;
		}
		this.CheckActive();
		this.CurrentWeapon = this.AxeHeld;
		this.AxeHeld.SetActiveRecursively(true);
		this.animator.SetBool("axeHeld", true);
		this.animator.SetBool("stickHeld", true);
	}

	public void GotAxeRusty()
	{
		if (!this.AxeTutShown)
		{
			this.Tuts.ShowAxeTut();
			this.AxeTutShown = true;
		}
		this.Inv.AddAxeRustyInv();
		this.CheckActive();
		this.CurrentWeapon = this.AxeRustyHeld;
		this.AxeRustyHeld.SetActiveRecursively(true);
		this.animator.SetBool("axeHeld", true);
		this.animator.SetBool("stickHeld", true);
	}

	public void GotAxeCrafted()
	{
		this.CheckActive();
		this.CurrentWeapon = this.AxeCraftedHeld;
		this.AxeCraftedHeld.SetActiveRecursively(true);
		this.animator.SetBool("axeHeld", true);
		this.animator.SetBool("stickHeld", true);
	}

	public void GotSpear()
	{
		this.CheckActive();
		this.CurrentWeapon = this.SpearHeld;
		this.animator.SetBool("spearHeld", true);
		this.SpearHeld.SetActive(true);
	}

	/// <summary>
	/// The lighter is a left-hand item, so only the left hand is cleared.
	/// </summary>
	public void GotLighter()
	{
		this.CheckActiveLeftHand();
		this.Sfx.PlayPickUp();
		this.TurnLighterOn();
	}

	/// <summary>
	/// Holds the lighter and leans forward. After 4 seconds, FinishLightingFire straightens up
	/// again.
	/// </summary>
	public void LightTheFire()
	{
		this.GotLighter();
		this.animator.SetBool("leanForward", true);
		base.Invoke("FinishLightingFire", 4f);
	}

	/// <summary>
	/// Outside caves, the lighter is put away once the fire is lit. Inside a cave, it stays out.
	/// </summary>
	private void FinishLightingFire()
	{
		this.animator.SetBool("leanForward", false);
		if (!this.InDark)
		{
			this.StashLighter();
		}
	}

	/// <summary>
	/// Makes the torch the light that the Lighter button brings back, and marks it lit so Update
	/// drains its battery.
	/// </summary>
	public void GotPlasticTorch()
	{
		this.CheckActiveLeftHand();
		this.CurrentLight = this.PlasticTorchHeld;
		this.LightOff = false;
		this.CheckActiveLeftHand();
		this.PlasticTorchHeld.SetActiveRecursively(true);
		this.animator.SetBool("flashLightHeld", true);
		this.TorchOn = true;
		this.Sfx.PlayTorchOn();
		this.LightOff = false;
		this.Tuts.DontShowLighter();
	}

	/// <summary>
	/// Uses a stick and a rock, stock first, clears every right-hand pose bool, then holds the
	/// spear.
	/// </summary>
	private void CraftSpear()
	{
		this.PreviousWeapon();
		this.UsedStick();
		this.UsedRock();
		this.Sfx.PlayTwinkle();
		this.TurnOffHeldItems();
		this.CheckActive();
		this.CurrentWeapon = this.SpearHeld;
		this.animator.SetBool("spearHeld", true);
		this.SpearHeld.SetActive(true);
	}

	/// <summary>
	/// Sets the shared StickUpgrade flag, spends a stick and cloth, then holds the upgraded stick.
	/// </summary>
	private void CraftStickUpgrade()
	{
		this.PreviousWeapon();
		PlayerItems.StickUpgrade = true;
		this.UsedStick();
		this.Inv.UsedCloth();
		this.Sfx.PlayTwinkle();
		this.TurnOffHeldItems();
		this.CheckActive();
		this.CurrentWeapon = this.StickHeldUpgraded;
		this.animator.SetBool("stickHeld", true);
		this.StickHeldUpgraded.SetActive(true);
	}

	/// <summary>
	/// Each craft changes the UpgradeStickStats object cumulatively: +3 damage, -2 speed and -1
	/// tired speed, spending 10 teeth. Two crafts give +6 damage.
	/// </summary>
	private void CraftStickUpgradeTeeth()
	{
		this.UpgradeStickStats.weaponDamage += 3;
		this.UpgradeStickStats.weaponSpeed -= 2;
		this.UpgradeStickStats.tiredSpeed -= 1;
		this.Inv.UsedTeeth(10);
		this.TeethUpgrade.SetActive(true);
		this.Sfx.PlayTwinkle();
		this.TurnOffHeldItems();
		this.CheckActive();
		this.CurrentWeapon = this.StickHeldUpgraded;
		this.animator.SetBool("stickHeld", true);
		this.StickHeldUpgraded.SetActive(true);
	}

	/// <summary>
	/// Each craft adds +3 speed and +1 tired speed, spending 3 feathers. After one teeth craft and
	/// one feathers craft, the net change is +3 damage, +1 speed and 0 tired speed.
	/// </summary>
	private void CraftStickUpgradeFeathers()
	{
		this.UpgradeStickStats.weaponSpeed += 3;
		this.UpgradeStickStats.tiredSpeed += 1;
		this.Inv.UsedFeathers(3);
		this.FeathersUpgrade.SetActive(true);
		this.Sfx.PlayTwinkle();
		this.TurnOffHeldItems();
		this.CheckActive();
		this.CurrentWeapon = this.StickHeldUpgraded;
		this.animator.SetBool("stickHeld", true);
		this.StickHeldUpgraded.SetActive(true);
	}

	/// <summary>
	/// Clears only the right-hand pose bools. The molotov, flare, flare gun and left-hand bools are
	/// left as they are.
	/// </summary>
	private void TurnOffHeldItems()
	{
		this.animator.SetBool("stickHeld", false);
		this.animator.SetBool("axeHeld", false);
		this.animator.SetBool("rockHeld", false);
		this.animator.SetBool("ballHeld", false);
		this.animator.SetBool("spearHeld", false);
	}

	private void GotTennisBall()
	{
		this.CheckActive();
		this.CurrentWeapon = this.TennisBallHeld;
		this.Sfx.PlayWhoosh();
		this.animator.SetBool("ballHeld", true);
		this.TennisBallHeld.SetActive(true);
	}

	private void GotSmallRock()
	{
		this.CheckActive();
		this.CurrentWeapon = this.SmallRockHeld;
		this.Sfx.PlayWhoosh();
		this.SmallRockHeld.SetActive(true);
		this.animator.SetBool("ballHeld", true);
	}

	/// <summary>
	/// Each pick-up adds 5 flares. CurrentWeapon is set before CheckActive runs, so OldWeapon ends
	/// up as the flare gun itself.
	/// </summary>
	public void GotFlareGun()
	{
		this.CurrentWeapon = this.FlareGunHeld;
		this.Inv.AddFlareGun();
		this.Sfx.PlayWhoosh();
		this.CheckActive();
		this.Flares += 5;
		this.FlareGunHeld.SetActive(true);
		this.animator.SetBool("flaregunHeld", true);
	}

	/// <summary>
	/// Records the lighter as the last light, clears the left hand, and starts a spark every 0.5
	/// seconds. The flame starts hidden, and only SparkLighter lights it.
	/// </summary>
	private void TurnLighterOn()
	{
		this.CurrentLight = this.LighterHeld;
		this.CheckActiveLeftHand();
		this.Sfx.PlayWhoosh();
		this.animator.SetBool("lighterHeld", true);
		this.LighterHeld.SetActiveRecursively(true);
		base.InvokeRepeating("SparkLighter", 0.5f, 0.5f);
		this.LighterFlame.SetActive(false);
		this.LightOff = false;
		this.Tuts.DontShowLighter();
	}

	/// <summary>
	/// Closes the inventory the same way Update's close branch does, but leaves the view lock as it
	/// is.
	/// </summary>
	private void CloseInventoryForBook()
	{
		this.Sfx.PlayCloseInventory();
		this.Inv.Inventory.tag = "closed";
		this.Inv.Close();
	}

	/// <summary>
	/// While the flame is out and the inventory is closed, each spark rolls 0 or 1. On 0, the flame
	/// lights and TurnLighterOff is scheduled 10 to 34 whole seconds later, after which sparking
	/// resumes. On 1, lighterIgnite stays true until the next roll.
	/// </summary>
	private void SparkLighter()
	{
		if (!this.LighterFlame.activeSelf && !PlayerInventory.InventoryOpen)
		{
			this.Sfx.PlayLighterSound();
			this.LighterDice = Random.Range(0, 2);
			this.animator.SetBool("lighterIgnite", true);
			if (this.LighterDice == 0)
			{
				base.Invoke("TurnLighterOff", Random.Range(10, 35));
				this.animator.SetBool("lighterIgnite", false);
				this.LighterFlame.SetActive(true);
			}
		}
	}

	private void TurnLighterOff()
	{
		this.LighterFlame.SetActive(false);
	}

	public void GotCassettePlayer()
	{
		this.CheckActiveLeftHand();
		this.WalkManHeld.SetActive(true);
		this.animator.SetBool("walkmanHeld", true);
	}

	/// <summary>
	/// Putting the torch away adds it to the inventory. BatteryCharge keeps its value for the next
	/// time it is lit.
	/// </summary>
	private void StashPlasticTorch()
	{
		this.Sfx.PlayPickUp();
		this.Sfx.PlayTorchOff();
		this.LightOff = true;
		this.TorchOn = false;
		this.PlasticTorchHeld.SetActive(false);
		this.animator.SetBool("flashLightHeld", false);
		this.Inv.AddPlasticTorch();
		this.Tuts.InventoryTutorial();
	}

	/// <summary>
	/// The pose drops at once, and TurnOffWalkManReal hides the object 2 seconds later.
	/// </summary>
	public void CloseWalkMan()
	{
		this.animator.SetBool("walkmanHeld", false);
		base.Invoke("TurnOffWalkManReal", 2f);
	}

	public void TurnOffWalkManReal()
	{
		this.WalkManHeld.SetActive(false);
	}

	/// <summary>
	/// Up to two logs show in the hands. A third log is spawned at the second log's spot and the
	/// count is put back, so Logs goes from 2 to 3 and back to 2. The right-hand item is hidden,
	/// not stashed.
	/// </summary>
	public void GotLog()
	{
		PlayerItems.Logs++;
		this.Inv.ShowLogLogs();
		this.CheckActiveBook();
		PlayerItems.HasLog = true;
		if (!this.LogHeld1.activeSelf)
		{
			this.LogHeld1.SetActive(true);
		}
		else if (!this.LogHeld2.activeSelf)
		{
			this.LogHeld2.SetActive(true);
		}
		else
		{
			UnityEngine.Object.Instantiate(this.Log, this.LogHeld2.transform.position, this.LogHeld2.transform.rotation);
			PlayerItems.Logs--;
		}
		this.Inv.ShowLogLogs();
	}

	private void StashLighter()
	{
		this.Sfx.PlayPickUp();
		// Cancelling the spark repeat keeps the flame from relighting after the lighter is away.
		base.CancelInvoke("SparkLighter");
		this.animator.SetBool("lighterIgnite", false);
		this.animator.SetBool("lighterHeld", false);
		this.LighterFlame.SetActive(false);
		this.LighterHeld.SetActive(false);
	}

	private void StashHead()
	{
		this.Sfx.PlayPickUp();
		this.animator.SetBool("rockHeld", false);
		this.HeadHeld.SetActive(false);
		PlayerItems.HasHead = false;
		this.Inv.AddHead();
		this.Tuts.InventoryTutorial();
	}

	private void StashArm()
	{
		this.Sfx.PlayPickUp();
		this.animator.SetBool("stickHeld", false);
		this.ArmHeld.SetActive(false);
		PlayerItems.HasArm = false;
		this.Inv.AddArm();
		this.Tuts.InventoryTutorial();
	}

	private void StashLeg()
	{
		this.Sfx.PlayPickUp();
		this.animator.SetBool("stickHeld", false);
		this.LegHeld.SetActive(false);
		PlayerItems.HasLeg = false;
		this.Inv.AddLeg();
		this.Tuts.InventoryTutorial();
	}

	private void StashStick()
	{
		this.Sfx.PlayPickUp();
		this.animator.SetBool("stickHeld", false);
		this.StickHeld.SetActive(false);
		PlayerItems.HasStick = false;
		this.Inv.AddStick();
		this.Tuts.InventoryTutorial();
	}

	private void StashStickUpgraded()
	{
		this.Sfx.PlayPickUp();
		this.animator.SetBool("stickHeld", false);
		this.StickHeldUpgraded.SetActive(false);
		PlayerItems.HasStick = false;
		this.Inv.AddStickUpgraded();
		this.Tuts.InventoryTutorial();
	}

	/// <summary>
	/// Unlike the other stashes, this adds nothing to the inventory. The plane axe stays reachable
	/// through HasAxePlane.
	/// </summary>
	private void StashTornMetal()
	{
		this.Sfx.PlayPickUp();
		this.animator.SetBool("stickHeld", false);
		this.animator.SetBool("axeHeld", false);
		this.AxePlaneHeld.SetActive(false);
	}

	private void StashRock()
	{
		this.Sfx.PlayPickUp();
		this.RockHeld.SetActive(false);
		this.animator.SetBool("rockHeld", false);
		PlayerItems.HasRock = false;
		this.Inv.AddRock();
		this.Tuts.InventoryTutorial();
	}

	private void StashAxe()
	{
		this.Sfx.PlayPickUp();
		this.animator.SetBool("stickHeld", false);
		this.animator.SetBool("axeHeld", false);
		this.AxeHeld.SetActive(false);
		// Axe stashes also empty CurrentWeapon and add the matching axe type to the inventory.
		this.CurrentWeapon = this.EmptyWeapon;
		this.Inv.AddAxe();
		this.Tuts.InventoryTutorial();
	}

	private void StashAxeRusty()
	{
		this.Sfx.PlayPickUp();
		this.animator.SetBool("stickHeld", false);
		this.animator.SetBool("axeHeld", false);
		this.AxeRustyHeld.SetActive(false);
		this.CurrentWeapon = this.EmptyWeapon;
		this.Inv.AddAxeRusty();
		this.Tuts.InventoryTutorial();
	}

	private void StashAxeCrafted()
	{
		this.Sfx.PlayPickUp();
		this.animator.SetBool("stickHeld", false);
		this.animator.SetBool("axeHeld", false);
		this.AxeCraftedHeld.SetActive(false);
		this.CurrentWeapon = this.EmptyWeapon;
		this.Inv.AddAxeCrafted();
		this.Tuts.InventoryTutorial();
	}

	private void StashLizard()
	{
		this.animator.SetBool("genericWideHeld", false);
		this.Sfx.PlayPickUp();
		PlayerItems.HasLizardBody = false;
		this.LizardBodyHeld.SetActive(false);
		this.Inv.GotLizardBody();
	}

	private void StashRabbit()
	{
		this.animator.SetBool("genericWideHeld", false);
		this.Sfx.PlayPickUp();
		PlayerItems.HasRabbitBody = false;
		this.RabbitBodyHeld.SetActive(false);
		this.Inv.GotRabbitBody();
	}

	private void StashFish()
	{
		this.animator.SetBool("genericHeld", false);
		this.Sfx.PlayPickUp();
		PlayerItems.HasFish = false;
		this.FishHeld.SetActive(false);
		this.Inv.GotFish();
		this.Tuts.InventoryTutorial();
	}

	/// <summary>
	/// The fish uses the genericHeld pose. The lizard and rabbit bodies use genericWideHeld.
	/// </summary>
	public void HoldFish()
	{
		this.animator.SetBool("genericHeld", true);
		this.CheckActive();
		this.FishHeld.SetActive(true);
		this.CurrentWeapon = this.FishHeld;
		PlayerItems.HasFish = true;
	}

	public void HoldLizardBody()
	{
		this.animator.SetBool("genericWideHeld", true);
		this.CheckActive();
		this.LizardBodyHeld.SetActive(true);
		this.CurrentWeapon = this.LizardBodyHeld;
		PlayerItems.HasLizardBody = true;
	}

	public void HoldRabbitBody()
	{
		this.animator.SetBool("genericWideHeld", true);
		this.CheckActive();
		this.RabbitBodyHeld.SetActive(true);
		this.CurrentWeapon = this.RabbitBodyHeld;
		PlayerItems.HasRabbitBody = true;
	}

	private void DropRabbit()
	{
		// Spawns the RabbitSpawn prefab, not the held object. Lizard and fish drops work the same
		// way with their own spawn objects.
		UnityEngine.Object.Instantiate(this.RabbitSpawn, this.RabbitBodyHeld.transform.position, this.RabbitBodyHeld.transform.rotation);
		this.RabbitBodyHeld.SetActive(false);
		PlayerItems.HasRabbitBody = false;
		this.animator.SetBool("genericWideHeld", false);
		this.CurrentWeapon = this.EmptyWeapon;
		this.CheckOldWeapon();
	}

	private void DropLizard()
	{
		UnityEngine.Object.Instantiate(this.LizardSpawn, this.LizardBodyHeld.transform.position, this.LizardBodyHeld.transform.rotation);
		this.LizardBodyHeld.SetActive(false);
		this.animator.SetBool("genericWideHeld", false);
		PlayerItems.HasLizardBody = false;
		this.CurrentWeapon = this.EmptyWeapon;
		this.CheckOldWeapon();
	}

	private void DropFish()
	{
		UnityEngine.Object.Instantiate(this.FishSpawn, this.FishHeld.transform.position, this.FishHeld.transform.rotation);
		this.FishHeld.SetActive(false);
		this.animator.SetBool("genericHeld", false);
		PlayerItems.HasFish = false;
		this.CurrentWeapon = this.EmptyWeapon;
		this.CheckOldWeapon();
	}

	/// <summary>
	/// Eating or otherwise using a held fish empties the hand, clears the flag, and may bring back
	/// the plane axe.
	/// </summary>
	public void UsedFish()
	{
		this.animator.SetBool("genericHeld", false);
		this.CurrentWeapon = this.EmptyWeapon;
		this.FishHeld.SetActive(false);
		PlayerItems.HasFish = false;
		this.CheckOldWeapon();
	}

	public void UsedLizardBody()
	{
		this.animator.SetBool("genericWideHeld", false);
		this.CurrentWeapon = this.EmptyWeapon;
		this.LizardBodyHeld.SetActive(false);
		PlayerItems.HasLizardBody = false;
		this.CheckOldWeapon();
	}

	public void UsedRabbitBody()
	{
		this.animator.SetBool("genericWideHeld", false);
		this.CurrentWeapon = this.EmptyWeapon;
		this.RabbitBodyHeld.SetActive(false);
		PlayerItems.HasRabbitBody = false;
		this.CheckOldWeapon();
	}

	/// <summary>
	/// Returns the flare gun to the inventory. The Flares count is kept.
	/// </summary>
	private void StashFlareGun()
	{
		this.Sfx.PlayPickUp();
		this.animator.SetBool("flaregunHeld", false);
		this.FlareGunHeld.SetActive(false);
		this.Inv.AddFlareGun();
		this.Tuts.InventoryTutorial();
	}

	private void StashWalkMan()
	{
		this.Sfx.PlayPickUp();

		this.WalkManHeld.SetActive(false);
		this.animator.SetBool("walkmanHeld", false);
	}

	private void StashSpear()
	{
		this.Sfx.PlayPickUp();
		this.animator.SetBool("spearHeld", false);
		this.SpearHeld.SetActive(false);
		this.Inv.AddSpear();
		this.Tuts.InventoryTutorial();
	}

	/// <summary>
	/// A short lean: it starts now and resetLeanForward ends it after 1 second.
	/// </summary>
	public void lightObject()
	{
		this.animator.SetBool("leanForward", true);
		base.Invoke("resetLeanForward", 1f);
	}

	private void resetLeanForward()
	{
		this.animator.SetBool("leanForward", false);
	}
}
