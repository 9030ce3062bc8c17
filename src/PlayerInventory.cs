/*
 * Tracks what the player carries and mirrors it as inventory icons: each stackable item has a
 * count, and unit n is shown by turning on slot n-1 of its icon array, while one-off items (axes,
 * spear, torch, bodies, walkman) use one icon plus a saved flag. Pickup methods raise a count and
 * turn on the next slot; Used/Took methods turn off the top slot, lower the count, often hand the
 * item to PlayerItems and then call Close. On load, OnDeserialized copies the restored counts into
 * private replay counters and clears ResetMe, so Start keeps the counts and Update re-enables one
 * icon per type each frame. Update also shows mission-log rows for Craft_Structure's build needs
 * and counts a held stick or rock into Sticks or Rocks.
 */
using UnityEngine;

/// <summary>
/// Fields marked SerializeThis hold the state that OnDeserialized reads back to rebuild the icons
/// after a load.
/// </summary>
[DoNotSerializePublic]
public class PlayerInventory : MonoBehaviour {

	/// <summary>
	/// Sibling components fetched from the same GameObject in Start; they are null until Start has
	/// run.
	/// </summary>
	private PlayerItems Items;
	private PlayerTuts Tuts;
	private PlayerSfx Sfx;
	private PlayerStats Stats;
	
	public Light Sun;
	
	public GameObject InventoryInfo;
	public UIGrid MissionLog;
	public GameObject CraftingMessage;
	
	public GameObject RocksShow;
	public GameObject SticksShow;
	public GameObject LogsShow;
	public GameObject LeavesShow;
	
	public GameObject GotRockM;
	public GameObject GotStickM;
	public GameObject GotLeavesM;
	public GameObject GotSodasM;
	public GameObject GotLizardSkinM;
	
	public TweenAlpha GotLizardSkinTween;
	public TweenAlpha GotRockTween;
	public TweenAlpha GotStickTween;
	public TweenAlpha GotLeavesTween;
	public TweenAlpha GotSodasTween;
	
	private bool InventoryTutShown;

	/// <summary>
	/// Static so other code can check it; Open and Close set it, Start clears it on a fresh game,
	/// and Update uses it to time the crafting hint.
	/// </summary>
	public static bool InventoryOpen;
	public GameObject Inventory;

	public GameObject InventoryFullLizardSkins;
	public GameObject InventoryFullSticks;
	public GameObject InventoryFullRocks;
	public GameObject InventoryFullSoda;
	public GameObject InventoryFullRawRabbits;
	public GameObject InventoryFullRawLizards;
	public GameObject InventoryFullRawFish;
	
	/// <summary>
	/// Flags for single-icon items, kept so OnDeserialized can switch the matching icon back on.
	/// </summary>
	[SerializeThis]private bool HasSpear;
	[SerializeThis]private bool HasAxe;
	[SerializeThis]private bool HasAxeRusty;
	[SerializeThis]private bool HasAxeCrafted;
	[SerializeThis]private bool HasFlareGun;
	[SerializeThis]private bool HasLizardBody;
	[SerializeThis]private bool HasRabbitBody;
	[SerializeThis]private bool HasTorch;
	
	//Add Inventory
	[SerializeThis]public static int Sticks;
	/// <summary>
	/// These counts are static, so they outlive any one instance and are reached as
	/// PlayerInventory.Rocks and so on; Start zeroes them unless a load has cleared ResetMe.
	/// </summary>
	[SerializeThis]public static int Rocks;
	[SerializeThis]public static int Ropes;
	[SerializeThis]public static int Leaves;
	[SerializeThis]public static int Teeth;
	[SerializeThis]public static int Feathers;
	[SerializeThis]public static int Seeds;
	[SerializeThis]public static int Coins;
	[SerializeThis]public static int Notes;
	[SerializeThis]public static int CBoards;
	[SerializeThis]public static int Cloth;
	[SerializeThis]public static int Fish;
	[SerializeThis]public static int Thistle;
	[SerializeThis]public static int AloeVera;
	[SerializeThis]public static int Coneflower;
	[SerializeThis]public static int Batteries;
	[SerializeThis]public static int Booze;
	[SerializeThis]public static int Meds;
	[SerializeThis]public static int Heads;
	[SerializeThis]public static int Arms;
	[SerializeThis]public static int Legs;
	/// <summary>
	/// Cassettes, Flares and ThrowFlares are instance fields rather than static, so Start's reset
	/// loop does not touch them; they begin at 0 with each new component.
	/// </summary>
	[SerializeThis]private int Cassettes;
	[SerializeThis]public static int ChocolateBars;
	[SerializeThis]private int Flares;
	[SerializeThis]public static int Molotovs;
	[SerializeThis]public static int BombTimed;
	[SerializeThis]private int ThrowFlares;
	[SerializeThis]public static int Sodas;
	[SerializeThis]public static int LizardSkins;
	
	[SerializeThis]private bool ShownAxeCraft;
	[SerializeThis]private bool ShownMolotovCraft;
	
	[SerializeThis]private bool MissionShow;

	[SerializeThis]private bool HasWalkman;
	[SerializeThis]public bool HasPedometer;

	/// <summary>
	/// Remember whether the stick or rock in hand has already been added to Sticks or Rocks, so
	/// Update adds it once when holding starts and removes it once when holding ends.
	/// </summary>
	private bool AddedExtraRock;
	private bool AddedExtraStick;

	/// <summary>
	/// OnDeserialized sets this false; when it runs before Start, Start then leaves the restored
	/// static counts alone instead of zeroing them.
	/// </summary>
	private bool ResetMe = true;
	private bool ShouldCheckArmor;
	/// <summary>
	/// Holds a 0 or 1 roll, since the integer Random.Range(0, 2) excludes its upper bound.
	/// </summary>
	private int SeedsChance;
	
	private float SticksFade;
	private Color SticksFadeColor;
	
	private float RocksFade;
	private Color RocksFadeColor;
	
	private float LeavesFade;
	private Color LeavesFadeColor;
	
	private float CashFade;
	private Color CashFadeColor;
	
	private float FeathersFade;
	private Color FeathersFadeColor;
	
	private float BoozeFade;
	private Color BoozeFadeColor;
	
	private float SodaFade;
	private Color SodaFadeColor;
	
	private float FishFade;
	private Color FishFadeColor;
	
	private float CBoardFade;
	private Color CBoardFadeColor;
	
	private float TeethFade;
	private Color TeethFadeColor;
	
	private float RopesFade;
	private Color RopesFadeColor;
	
	private float ChocFade;
	private Color ChocFadeColor;
	
	private float ClothFade;
	private Color ClothFadeColor;
	
	public GameObject Inv_StickHeldModel;
	public GameObject Inv_RockHeldModel;
	public GameObject Inv_NotesModel;
	public GameObject Inv_CoinsModel;
	public GameObject Inv_BookModel;
	public GameObject Inv_PlaneAxe;
	public GameObject Inv_LizardModel;
	public GameObject Inv_RabbitModel;
	public GameObject Inv_SpearModel;
	public GameObject Inv_StickUpgradedModel;
	public GameObject Inv_FlareGunModel;
	public GameObject Inv_PlasticTorchModel;
	public GameObject Inv_AxeModel;
	public GameObject Inv_AxeRustyModel;
	public GameObject Inv_AxeCraftedModel;
	public GameObject Inv_Walkman;
	public GameObject Inv_Pedometer;
	
	/// <summary>
	/// Each array's length is the most units of that item the icons can show; for most types the
	/// Add/Got methods refuse pickups past it.
	/// </summary>
	public GameObject[] Inv_CBoardsModel;
	public GameObject[] Inv_MedsModel;
	
	public GameObject[] Inv_RocksModel;
	public GameObject[] Inv_RopesModel;
	public GameObject[] Inv_SticksModel;
	public GameObject[] Inv_SodasModel;
	public GameObject[] Inv_BoozeModel;
	public GameObject[] Inv_BombTimedModel;
	public GameObject[] Inv_BatteriesModel;
	public GameObject[] Inv_ChocBarsModel;
	public GameObject[] Inv_CassettesModel;
	public GameObject[] Inv_FeathersModel;
	
	public GameObject Inv_ClothModel;

	public GameObject[] Inv_TeethModel;
	public GameObject[] Inv_FishModel;
	
	public GameObject[] Inv_ThrowFlaresModel;
	public GameObject[] Inv_MolotovsModel;
	public GameObject[] Inv_LizardSkinsModel;
	
	public GameObject Inv_HeadModel;
	public GameObject[] Inv_ArmModel;
	public GameObject[] Inv_LegModel;
	public GameObject Inv_Leaves;

	/// <summary>
	/// Replay counters: loaded from the saved counts in OnDeserialized and counted down in Update,
	/// enabling one icon per type per frame.
	/// </summary>
	int SticksCount;
	int RocksCount;
	int CBoardsCount;
	int ChocCount;
	int SodaCount;
	int BoozeCount;
	int ClothCount;
	int MolotovCount;
	int BombCount;
	int LegCount;
	int ArmCount;
	int FishCount;
	int BatteryCount;
	int LizardSkinCount;
	int FlaresCount;
	int MedsCount;
	int FeathersCount;
	int ToothCount;
	int RopesCount;
	int CassettesCount;
	
	/// <summary>
	/// Copies each restored count into its replay counter rather than enabling icons here, and
	/// switches single-item icons on directly from their saved flags.
	/// </summary>
	void OnDeserialized()
	{
		ResetMe = false;
		ClothCount = Cloth;
		SticksCount = Sticks;
		RocksCount = Rocks;
		CBoardsCount = CBoards;
		BoozeCount = Booze;
		ChocCount = ChocolateBars;
		SodaCount = Sodas;
		MolotovCount = Molotovs;
		BombCount = BombTimed;
		LegCount = Legs;
		ArmCount = Arms;
		FishCount = Fish;
		BatteryCount = Batteries;
		LizardSkinCount = LizardSkins;
		FlaresCount = ThrowFlares;
		MedsCount = Meds;
		FeathersCount = Feathers;
		ToothCount = Teeth;
		RopesCount = Ropes;
		CassettesCount = Cassettes;

		// The plane axe icon is turned on for every load, with no flag checked.
		Inv_PlaneAxe.SetActive(true);
		
		if(Heads > 0)
		{
		Inv_HeadModel.SetActive(true);
		}
		
		if(HasWalkman)
		{
		Inv_Walkman.SetActive(true);
		}
		
		if(HasPedometer)
		{
		Inv_Pedometer.SetActive(true);
		}

		if(HasSpear)
		{
			Inv_SpearModel.SetActive(true);
		}
		
		if(HasAxe)
		{
			Inv_AxeModel.SetActive(true);
		}
		
		if(HasAxeRusty)
		{
		Inv_AxeRustyModel.SetActive(true);
		}
		
		if(HasAxeCrafted)
		{
		Inv_AxeCraftedModel.SetActive(true);
		}
		
		if(HasTorch)
		{
		Inv_PlasticTorchModel.SetActive(true);
		}
		
		if(HasFlareGun)
		{
		Inv_FlareGunModel.SetActive(true);
		}
		
		if(HasLizardBody)
		{
		Inv_LizardModel.SetActive(true);
		}
		
		if(HasRabbitBody)
		{
		Inv_RabbitModel.SetActive(true);
		}
	}
	
	/// <summary>
	/// On a fresh game, zeroes every static count and closes the inventory; on a load that step is
	/// skipped. Either way the four build rows are hidden, and Update shows any row whose
	/// Craft_Structure need is above zero.
	/// </summary>
	void Start () {
	
		if(ResetMe)
		{
			InventoryOpen = false;
			
			Sticks = 0;
			Rocks = 0;
			Ropes = 0;
			Leaves = 0;
			Teeth = 0;
			Feathers = 0;
			Seeds = 0;
			Coins = 0;
			Notes = 0;
			CBoards = 0;
			Cloth = 0;
			Fish = 0;
			Thistle = 0;
			AloeVera = 0;
			Coneflower = 0;
			Batteries = 0;
			Booze = 0;
			Meds = 0;
			Heads = 0;
			Arms = 0;
			Legs = 0;
			ChocolateBars = 0;
			Molotovs = 0;
			BombTimed = 0;
			Sodas = 0;
			LizardSkins = 0;
		}

		RocksShow.SetActive(false);
		SticksShow.SetActive(false);
		LeavesShow.SetActive(false);
		LogsShow.SetActive(false);
		
		Tuts = gameObject.GetComponent<PlayerTuts>();
		Items = gameObject.GetComponent<PlayerItems>();
		Sfx = gameObject.GetComponent<PlayerSfx>();
		Stats = gameObject.GetComponent<PlayerStats>();
	}
	
	/// <summary>
	/// Hides the four build rows; Update turns a row back on in the next frame if its
	/// Craft_Structure need is still above zero.
	/// </summary>
	void TurnOffBuildMissions () {
		
		MissionShow = false;
		RocksShow.SetActive(false);
		LogsShow.SetActive(false);
		LeavesShow.SetActive(false);
		SticksShow.SetActive(false);
	}
	void TurnOnBuildMissions () {
		
		MissionShow = true;
		
	}
	
	void Update () {

		// Each type enables the icon at index count-1, then steps down, so a restored count of 3
		// enables slot 2, then 1, then 0 over three frames and stops at 0.
		if(SticksCount > 0)
		{
			Inv_SticksModel[SticksCount-1].SetActive(true);
			SticksCount--;
		}
		if(RocksCount > 0)
		{
			Inv_RocksModel[RocksCount-1].SetActive(true);
			RocksCount--;
		}
		if(CBoardsCount > 0)
		{
			Inv_CBoardsModel[CBoardsCount-1].SetActive(true);
			CBoardsCount--;
		}
		if(SodaCount > 0)
		{
			Inv_SodasModel[SodaCount-1].SetActive(true);
			SodaCount--;
		}
		if(ChocCount > 0)
		{
			Inv_ChocBarsModel[ChocCount-1].SetActive(true);
			ChocCount--;
		}
		if(BoozeCount > 0)
		{
			Inv_BoozeModel[BoozeCount-1].SetActive(true);
			BoozeCount--;
		}
		if(RopesCount > 0)
		{
			Inv_RopesModel[RopesCount-1].SetActive(true);
			RopesCount--;
		}
		if(CassettesCount > 0)
		{
			Inv_CassettesModel[CassettesCount-1].SetActive(true);
			CassettesCount--;
		}
		if(MolotovCount > 0)
		{
			Inv_MolotovsModel[MolotovCount-1].SetActive(true);
			MolotovCount--;
		}
		if(BombCount > 0)
		{
			Inv_BombTimedModel[BombCount-1].SetActive(true);
			BombCount--;
		}
		if(ArmCount > 0)
		{
			Inv_ArmModel[ArmCount-1].SetActive(true);
			ArmCount--;
		}
		if(LegCount > 0)
		{
			Inv_LegModel[LegCount-1].SetActive(true);
			LegCount--;
		}
		if(FishCount > 0)
		{
			// For these types the icon is only enabled while the count is within the array length.
			// The replay count still drops every frame, so it always reaches 0 even when there are
			// more items than icons.
			if(FishCount <= Inv_FishModel.Length )
			{
			Inv_FishModel[FishCount-1].SetActive(true);
			}
			FishCount--;
		}
		
		if(BatteryCount > 0)
		{
			if(BatteryCount <= Inv_BatteriesModel.Length )
			{
			Inv_BatteriesModel[BatteryCount-1].SetActive(true);
			}
			BatteryCount--;
		}
		
		if(FlaresCount > 0)
		{
			if(FlaresCount <= Inv_ThrowFlaresModel.Length )
			{
			Inv_ThrowFlaresModel[FlaresCount-1].SetActive(true);
			}
			FlaresCount--;
		}

		if(MedsCount > 0)
		{
			if(MedsCount <= Inv_MedsModel.Length )
			{
			Inv_MedsModel[MedsCount-1].SetActive(true);
			}
			MedsCount--;
		}
		
		if(FeathersCount > 0)
		{
			if(FeathersCount <= Inv_FeathersModel.Length )
			{
			Inv_FeathersModel[FeathersCount-1].SetActive(true);
			}
			FeathersCount--;
		}
		
		if(ToothCount > 0)
		{
			if(ToothCount <= Inv_TeethModel.Length )
			{
			Inv_TeethModel[ToothCount-1].SetActive(true);
			}
			ToothCount--;
		}
		
		if(LizardSkinCount> 0)
		{
			if(LizardSkinCount <= Inv_LizardSkinsModel.Length )
			{
			Inv_LizardSkinsModel[LizardSkinCount-1].SetActive(true);
			}
			LizardSkinCount--;
		}
		
		// Set by UsedLizardSkin, so the armor check runs once, on the frame after the skin is
		// used.
		if(ShouldCheckArmor)
		{
			ShouldCheckArmor = false;
			Stats.CheckArmor();
		}
		
		// Leaves and cloth have a single icon that simply follows whether the count is above zero,
		// checked every frame.
		if(Leaves > 0)
		{
			Inv_Leaves.SetActive(true);
		}else
		{
		Inv_Leaves.SetActive(false);
		}
		
		if(Cloth > 0)
		{
			Inv_ClothModel.SetActive(true);
		}else
		{
		Inv_ClothModel.SetActive(false);
		}

		// Each build row is shown while its need is above zero and hidden at zero or below;
		// MissionLog.Reposition runs only when a row actually changes, so the grid re-lays out
		// once per toggle, not every frame.
		if(Craft_Structure.BuildNeedsRocks > 0)
		{
			if(!RocksShow.activeSelf)
			{
				RocksShow.SetActive(true);
				
				MissionLog.Reposition();
			}
		}else if(RocksShow.activeSelf)
		{
			if(Craft_Structure.BuildNeedsRocks < 1)
			{
				RocksShow.SetActive(false);
				
				MissionLog.Reposition();
			}
		}
		
		if(Craft_Structure.BuildNeedsSticks > 0)
		{
			if(!SticksShow.activeSelf)
			{
				SticksShow.SetActive(true);
				
				MissionLog.Reposition();
			}
		}else if(SticksShow.activeSelf)
		{
			if(Craft_Structure.BuildNeedsSticks < 1)
			{
				SticksShow.SetActive(false);
				
				MissionLog.Reposition();
			}
		}
		
		
		if(Craft_Structure.BuildNeedsLeaves > 0)
		{
			if(!LeavesShow.activeSelf)
			{
				LeavesShow.SetActive(true);
				
				MissionLog.Reposition();
			}
		}else if(LeavesShow.activeSelf)
		{
			if(Craft_Structure.BuildNeedsLeaves < 1)
			{
				LeavesShow.SetActive(false);
				
				MissionLog.Reposition();
			}
		}
		
		
		if(Craft_Structure.BuildNeedsLogs > 0)
		{
			if(!LogsShow.activeSelf)
			{
				LogsShow.SetActive(true);
				MissionLog.Reposition();
			}
		}else if(LogsShow.activeSelf)
		{
			if(Craft_Structure.BuildNeedsLogs < 1)
			{
				LogsShow.SetActive(false);
				MissionLog.Reposition();
			}
		}
		
		// While a stick is held it is counted into Sticks with no icon slot of its own: with 2 in
		// the bag, holding one makes Sticks 3, and letting go brings it back to 2.
		if(PlayerItems.HasStick)
		{
			if(!AddedExtraStick)
			{
				AddedExtraStick = true;
				Sticks++;
			}
			Inv_StickHeldModel.SetActive(true);
		}else{
			if(AddedExtraStick)
			{
				AddedExtraStick = false;
				Sticks--;
			}
			Inv_StickHeldModel.SetActive(false);
		}
		
		if(PlayerItems.HasRock)
		{
			Inv_RockHeldModel.SetActive(true);
			if(!AddedExtraRock)
			{
				AddedExtraRock = true;
				Rocks++;
			}
		}else{
			Inv_RockHeldModel.SetActive(false);
			
			if(AddedExtraRock)
			{
				AddedExtraRock = false;
				Rocks--;
			}
		}
		
		
		// A one-time hint: once there is at least one booze and one cloth and the inventory is
		// open, it shows the crafting tutorial and message and hides the message after 5 seconds.
		// ShownMolotovCraft is saved, so the hint does not come back after a load.
		if(!ShownMolotovCraft)
		{
			if(Booze > 0)
			{
				if(Cloth > 0)
				{
					if(InventoryOpen)
					{
						ShownMolotovCraft = true;
						Tuts.CraftingTut();
						CraftingMessage.SetActive(true);
						Invoke("TurnOffCraftingMessage", 5f);
					}
				}
			}
		}
		
		if(InventoryOpen)
		{
			Tuts.CloseCraftingTut();
		}
	}
	
	void TurnOffCraftingMessage () {
		
		CraftingMessage.SetActive(false);
	}
	
	/// <summary>
	/// There is one carcass slot: if the icon is already on, the flag stays set, the second body is
	/// not stored, and a full notice shows for 5 seconds.
	/// </summary>
	public void GotLizardBody () {
		
		HasLizardBody = true;
		
		if(!Inv_LizardModel.activeSelf)
		{
		Inv_LizardModel.SetActive(true);
		}else
		{
			InventoryFullRawLizards.SetActive(true);
			MissionLog.Reposition();
			Invoke("CloseInventoryFullLizards", 5f);
		}
	}
	
	void CloseInventoryFullLizards () {
		
		InventoryFullRawLizards.SetActive(false);
		MissionLog.Reposition();
	}
	
	public void GotRabbitBody () {
		
		HasRabbitBody = true;
		
		if(!Inv_RabbitModel.activeSelf)
		{
		Inv_RabbitModel.SetActive(true);
		}else
		{
			InventoryFullRawRabbits.SetActive(true);
			MissionLog.Reposition();
			Invoke("CloseInventoryFullRabbits", 5f);
		}
	}
	
	void CloseInventoryFullRabbits () {
		
		InventoryFullRawRabbits.SetActive(false);
		MissionLog.Reposition();
	}
	
	/// <summary>
	/// When every slot is full, the pickup is ignored with no sound or message.
	/// </summary>
	void GotLizardSkin () {
		if(LizardSkins < Inv_LizardSkinsModel.Length)
		{
			Sfx.PlayWhoosh();
			LizardSkins++;
			Inv_LizardSkinsModel[LizardSkins-1].SetActive(true);
			
			
			
			// If the message is already up, the pending hide is cancelled and the message is
			// switched off and on again, so the 2-second timer restarts from this pickup. Sticks,
			// rocks, sodas and leaves use the same pattern.
			if(!GotLizardSkinM.activeSelf)
			{
				GotLizardSkinM.SetActive(true);
				MissionLog.Reposition();
				
				GotLizardSkinTween.enabled = true;
				Invoke("GotLizardSkinMessageOff", 2f);
			}else{
				CancelInvoke("GotLizardSkinMessageOff");
				GotLizardSkinM.SetActive(false);
				MissionLog.Reposition();
				GotLizardSkinM.SetActive(true);
				
				
				MissionLog.Reposition();
				GotLizardSkinTween.enabled = true;
				Invoke("GotLizardSkinMessageOff", 2f);
			}
		}
	}
	
	/// <summary>
	/// Adds 20 armor, turns off the top skin icon (index LizardSkins-1) and defers the armor check
	/// to the next Update.
	/// </summary>
	public void UsedLizardSkin () {
		
		Stats.Armor += 20;
		
		Sfx.PlayTwinkle();
		Inv_LizardSkinsModel[LizardSkins-1].SetActive(false);
		LizardSkins--;
		ShouldCheckArmor = true;
	}
	
	void GotLizardSkinMessageOff () {
		
		GotLizardSkinM.SetActive(false);
	}
	
	//Inventory Stuff
	
	public void ShowLogRock () {
		
		// These four helpers only re-lay out the mission log; Update is what shows and hides the
		// rows themselves.
		MissionLog.Reposition();
	}
	
	public void ShowLogLogs () {
		
		MissionLog.Reposition();
	}
	
	public void ShowLogLeaves () {
		
		MissionLog.Reposition();
	}
	
	public void ShowLogSticks () {
		
		MissionLog.Reposition();
	}

	/// <summary>
	/// The Inventory object's tag follows the open state, becoming "open" here and "closed" in
	/// Close.
	/// </summary>
	public void Open() {
		
		Inventory.tag = "open";
		
		InventoryOpen = true;
		
		InventoryInfo.SetActive(true);
		// If the crafting message is already showing, another hide is scheduled 5 seconds from
		// this open.
		if(CraftingMessage.activeSelf)
		{
			Invoke("TurnOffCraftingMessage", 5f);
		}
		
		Inventory.SetActive(true);
		Inventory.SendMessage("CutteyCut");
		
		// Coin and note icons are refreshed only here and in UsedCoins, because GotCoins and
		// GotCash change the counts without touching the icons.
		if(Coins > 0)
		{
			Inv_CoinsModel.SetActive(true);
		}else
		{
			Inv_CoinsModel.SetActive(false);
		}
		
		if(Notes > 0)
		{
			Inv_NotesModel.SetActive(true);
		}else
		{
			Inv_NotesModel.SetActive(false);
		}
	}
	
	/// <summary>
	/// Hides the crafting message at once and tells PlayerItems that the inventory closed; the Took
	/// and Got…Inventory methods finish by calling this.
	/// </summary>
	public void Close () {
		
		Inventory.tag = "closed";
		InventoryOpen = false;
		
		InventoryInfo.SetActive(false);
		TurnOffCraftingMessage();
		
		Inventory.SetActive(false);

		Items.ClosedInventory();
	}

	public void AddPlaneAxe ()
	{
		Inv_PlaneAxe.SetActive(true);
	}
	
	/// <summary>
	/// The pickup message shows even when the bag is full.
	/// </summary>
	public void AddStick () {
		//Gets Material And Decides If I Already Have Some 
		//Then Adds To Inventory
		
		if(!GotStickM.activeSelf)
		{
			GotStickM.SetActive(true);
			MissionLog.Reposition();
			
			GotStickTween.enabled = true;
			Invoke("GotStickMessageOff", 2f);
		}else{
			CancelInvoke("GotStickMessageOff");
			GotStickM.SetActive(false);
			MissionLog.Reposition();
			GotStickM.SetActive(true);
		
		
			MissionLog.Reposition();
			GotStickTween.enabled = true;
			Invoke("GotStickMessageOff", 2f);
		}

		// Capacity is the icon array length, and Sticks already includes a held stick: with 5
		// slots, 4 in the bag and one in hand, Sticks is 5, so the new stick is dropped and a full
		// notice shows.
		if(Sticks < Inv_SticksModel.Length)
		{

		Sticks++;
		
		Inv_SticksModel[Sticks-1].SetActive(true);
		
		}else{
			ShowInventoryFullSticks();
			Items.DropStick();
		}
	}
	
	void GotStickMessageOff () {
		
		GotStickM.SetActive(false);
	}
	
	/// <summary>
	/// When every slot is full nothing happens: no sound, no drop.
	/// </summary>
	public void AddBombTimed () {
		if(BombTimed < Inv_BombTimedModel.Length)
		{
			Sfx.PlayWhoosh();
			BombTimed++;
			Inv_BombTimedModel[BombTimed-1].SetActive(true);
		}else{
		}
	}
	
	/// <summary>
	/// Only acts when at least one bomb is carried; the item goes to PlayerItems and the inventory
	/// closes.
	/// </summary>
	public void TookBombTimed () {
		if(BombTimed > 0)
		{
			Sfx.PlayWhoosh();
			Items.CraftBombTimed();
			Inv_BombTimedModel[BombTimed-1].SetActive(false);
			BombTimed--;
			Close();
		}
		
		
	}
	
	public void AddRock () {
		//Gets Material And Decides If I Already Have Some 
		//Then Adds To Inventory
		if(!GotRockM.activeSelf)
		{
			GotRockM.SetActive(true);
			MissionLog.Reposition();
			
			GotRockTween.enabled = true;
			
			Invoke("GotRockMessageOff", 2f);
		}else{
			CancelInvoke("GotRockMessageOff");
			GotRockM.SetActive(false);
			MissionLog.Reposition();
			GotRockM.SetActive(true);
		
		
			MissionLog.Reposition();
			GotRockTween.enabled = true;
			
			Invoke("GotRockMessageOff", 2f);
		}
		if(Rocks < Inv_RocksModel.Length)
		{
			Rocks++;
			Inv_RocksModel[Rocks-1].SetActive(true);
			ShowLogRock();
		}else{
			ShowInventoryFullRocks();
			Items.DropRock();
		}
	}
	
	void GotRockMessageOff () {
		
		GotRockM.SetActive(false);
	}
	
	/// <summary>
	/// Single-slot items follow one rule: an active icon means one is already carried, so the new
	/// one is dropped through PlayerItems. The spear and both axe variants use it too.
	/// </summary>
	public void AddAxe () {
		if(!Inv_AxeModel.activeSelf)
		{
			HasAxe = true;
			Inv_AxeModel.SetActive(true);
		}else{
			Items.DropAxe();
		}
	}
	
	/// <summary>
	/// Sets the flag and icon without the duplicate check that AddAxeRusty makes.
	/// </summary>
	public void AddAxeRustyInv () {
		
		HasAxeRusty = true;
		Inv_AxeRustyModel.SetActive(true);
		
	}
	
	public void AddAxeRusty () 
	{
		if(!Inv_AxeRustyModel.activeSelf)
		{
			HasAxeRusty = true;
			
			Inv_AxeRustyModel.SetActive(true);
		}else{
			Items.DropAxeRusty();
		}
	}
	
	public void AddStickUpgraded()
	{
		Inv_StickUpgradedModel.SetActive(true);
	}
	
	public void AddFlareGun () 
	{
		if(!Inv_FlareGunModel.activeSelf)
		{
			HasFlareGun = true;
			
			Inv_FlareGunModel.SetActive(true);
		}
	}
	
	public void AddAxeCrafted () {

		if(!Inv_AxeCraftedModel.activeSelf)
		{
			HasAxeCrafted = true;
			Inv_AxeCraftedModel.SetActive(true);
		}else{
			Items.DropAxeCrafted();
		}
	}

	/// <summary>
	/// A second torch is not stored; it becomes a battery through GotBattery. HasTorch is set
	/// either way.
	/// </summary>
	public void AddPlasticTorch () {
		
		HasTorch = true;
		if(!Inv_PlasticTorchModel.activeSelf)
		{
			Inv_PlasticTorchModel.SetActive(true);
		}else{
			//Add Batteries
			GotBattery();
		}
		
	}

	public void AddSpear () {
		
		if(!Inv_SpearModel.activeSelf)
		{
			HasSpear = true;
			Inv_SpearModel.SetActive(true);
		}else{
			Items.DropSpear();
		}
	}

	/// <summary>
	/// Ropes, flares, molotovs, teeth, booze, meds and chocolate stop at their array length and are
	/// ignored past it.
	/// </summary>
	void GotRope () {
		if(Ropes < Inv_RopesModel.Length)
		{
			Sfx.PlayWhoosh();
			Ropes++;
			Inv_RopesModel[Ropes - 1].SetActive(true);
		}
	}
	
	void GotFlare () {
		if(ThrowFlares < Inv_ThrowFlaresModel.Length)
		{
			Sfx.PlayWhoosh();
			ThrowFlares++;
			Inv_ThrowFlaresModel[ThrowFlares - 1].SetActive(true);
		}
	}
	
	/// <summary>
	/// Removes the top flare icon, hands the flare to PlayerItems and closes the inventory.
	/// </summary>
	public void EqippedFlare () {
		
		Inv_ThrowFlaresModel[ThrowFlares-1].SetActive(false);
		ThrowFlares--;
		Items.TookFlare();
		Close();
	}
	
	public void GotMolotov () {
		if(Molotovs < Inv_MolotovsModel.Length)
		{
			Sfx.PlayWhoosh();
			Molotovs++;
			Inv_MolotovsModel[Molotovs - 1].SetActive(true);
		}
	}
	
	public void TookMolotov () {
		
		Items.CraftMolotov();
		Inv_MolotovsModel[Molotovs - 1].SetActive(false);
		Molotovs--;
		Close();
	}
	
	void GotBombs () {
		
	}

	/// <summary>
	/// Heads has one icon, so this path keeps at most one head and drops any extra through
	/// PlayerItems.
	/// </summary>
	public void AddHead () {
		if(!Inv_HeadModel.activeSelf)
		{
			Sfx.PlayWhoosh();
			Heads++;
			Inv_HeadModel.SetActive(true);
		}else{
			Items.DropHead();
		}
	}

	public void AddArm () {
		if(Arms < Inv_ArmModel.Length)
		{
			Sfx.PlayWhoosh();
			Arms++;
			Inv_ArmModel[Arms-1].SetActive(true);
		}else{
			Items.DropArm();
		}
	}

	public void AddLeg () {
		if(Legs < Inv_LegModel.Length)
		{
			Sfx.PlayWhoosh();
			Legs++;
			Inv_LegModel[Legs-1].SetActive(true);
		}else{
			Items.DropLeg();
		}
	}
	
	/// <summary>
	/// Sets a saved flag so OnDeserialized can restore the icon after a load.
	/// </summary>
	void GotWalkman () {
		
		HasWalkman = true;
		Sfx.PlayPickUp();
		Inv_Walkman.SetActive(true);
	}
	
	void GotPedometer () {
		
		HasPedometer = true;
		Sfx.PlayPickUp();
		Inv_Pedometer.SetActive(true);
		
		Items.OpenPedometer();
	}
	
	/// <summary>
	/// Each cassette turns on the next slot, index Cassettes-1.
	/// </summary>
	void GotCassette () {

			Sfx.PlayPickUp();
			Cassettes++;
			Inv_CassettesModel[Cassettes-1].SetActive(true);

	}
	
	/// <summary>
	/// When full, a notice shows for 5 seconds and the fish is neither stored nor dropped.
	/// </summary>
	public void GotFish () {
		if(Fish < Inv_FishModel.Length)
		{
			Fish++;
			
			Inv_FishModel[Fish-1].SetActive(true);
		}else{
			InventoryFullRawFish.SetActive(true);
			MissionLog.Reposition();
			Invoke("CloseInventoryFullFish", 5f);
		}
	}
	
	void CloseInventoryFullFish () {
		InventoryFullRawFish.SetActive(false);
		MissionLog.Reposition();
	}
	
	/// <summary>
	/// Turns off the top fish icon, hands the fish to PlayerItems and closes the inventory.
	/// </summary>
	public void TookFish () {
		
		Inv_FishModel[Fish-1].SetActive(false);
		Items.HoldFish();

		Fish--;
		Close();
	}
	
	public void TookLizardBody () {
		
		HasLizardBody = false;
		
		Inv_LizardModel.SetActive(false);
		Items.HoldLizardBody();
		Close();
	}
	
	public void TookRabbitBody () {
		
		HasRabbitBody = false;
		
		Inv_RabbitModel.SetActive(false);
		Items.HoldRabbitBody();
		Close();
	}
	
	/// <summary>
	/// The pickup sound plays even when every slot is full.
	/// </summary>
	void GotChocolateBar () {

		Sfx.PlayWhoosh();
		if(ChocolateBars < Inv_ChocBarsModel.Length)
		{
			ChocolateBars++;
			Inv_ChocBarsModel[ChocolateBars-1].SetActive(true);
		}
	}
	
	/// <summary>
	/// The feather count is raised before the slot check, so Feathers keeps growing even when there
	/// is no icon left to show it. Batteries work the same way.
	/// </summary>
	void GotFeather () {
		
		Sfx.PlayWhoosh();
		Feathers++;
		if(Feathers <= Inv_FeathersModel.Length)
		{
			Inv_FeathersModel[Feathers-1].SetActive(true);
		}
	}
	
	void GotBattery () {

		Sfx.PlayWhoosh();
		Batteries++;
		if(Batteries <= Inv_BatteriesModel.Length)
		{
			Inv_BatteriesModel[Batteries-1].SetActive(true);
		}
	}
	
	void GotSeeds () {
		
		// Integer Random.Range excludes the upper bound, so this adds 1 or 2 seeds.
		Seeds += Random.Range(1, 3);
	}
	
	/// <summary>
	/// Adds 5 to 49 notes; the notes icon updates on the next Open.
	/// </summary>
	void GotCash () {
		
		Sfx.PlayWhoosh();
		Notes += Random.Range(5, 50);

	}
	
	void GotSoda () {
		
		if(!GotSodasM.activeSelf)
		{
			GotSodasM.SetActive(true);
			MissionLog.Reposition();
			
			GotSodasTween.enabled = true;
			Invoke("GotSodasMessageOff", 2f);
		}else{
			CancelInvoke("GotSodasMessageOff");
			GotSodasM.SetActive(false);
			MissionLog.Reposition();
			GotSodasM.SetActive(true);
		
		
			MissionLog.Reposition();
			GotSodasTween.enabled = true;
			Invoke("GotSodasMessageOff", 2f);
		}
		
		Sfx.PlayWhoosh();
		if(Sodas < Inv_SodasModel.Length)
		{
			Sodas++;
			Inv_SodasModel[Sodas-1].SetActive(true);
		}
	}
	
	void GotSodasMessageOff () {
		
		GotSodasM.SetActive(false);
		MissionLog.Reposition();
	}
	
	/// <summary>
	/// Cloth has no cap and no slot array; Update shows its single icon while the count is above
	/// zero.
	/// </summary>
	public void GotCloth () {
		
		Sfx.PlayWhoosh();
		Cloth++;
	}
	
	public void UsedCloth () {
		
		Cloth--;
	}

	void GotCoins () {
		
		Sfx.PlayWhoosh();
		// Adds 1 to 9 coins.
		Coins += Random.Range(1, 10);
		Sfx.PlayCoinsSfx();
	}
	
	public void GotCoinsAmount (int CointAmount) {
		
		Sfx.PlayWhoosh();
		Coins += CointAmount;
		Sfx.PlayCoinsSfx();
	}
	
	/// <summary>
	/// Removes one coin and refreshes the coin icon at once.
	/// </summary>
	public void UsedCoins () {
		
		Coins--;
		if(Coins > 0)
		{
			Inv_CoinsModel.SetActive(true);
		}else{
			Inv_CoinsModel.SetActive(false);
		}
	}
	
	
	public void GotCBoard () {
		if(CBoards < Inv_CBoardsModel.Length)
		{
			Sfx.PlayWhoosh();
			CBoards++;
			Inv_CBoardsModel[CBoards - 1].SetActive(true);
		}else{

		}
	 
	}
	
	/// <summary>
	/// Adds 1 or 2 leaves, with no cap; Update handles the leaves icon.
	/// </summary>
	public void GotLeaf () {
		
		if(!GotLeavesM.activeSelf)
		{
			GotLeavesM.SetActive(true);
			MissionLog.Reposition();
			
			GotLeavesTween.enabled = true;
			Invoke("GotLeavesMessageOff", 2f);
		}else{
			CancelInvoke("GotLeavesMessageOff");
			GotLeavesM.SetActive(false);
			MissionLog.Reposition();
			GotLeavesM.SetActive(true);
		
		
			MissionLog.Reposition();
			GotLeavesTween.enabled = true;
			Invoke("GotLeavesMessageOff", 2f);
		}
		
		Sfx.PlayWhoosh();
		Leaves += Random.Range(1, 3);
		ShowLogLeaves();
	}
	
	void GotLeavesMessageOff () {
		
		GotLeavesM.SetActive(false);
		MissionLog.Reposition();
	}
	
	void GotTooth () {
		Sfx.PlayWhoosh();
		if(Teeth < Inv_TeethModel.Length)
		{
			Teeth++;
			Inv_TeethModel[Teeth-1].SetActive(true);
		}
	}
	
	public void GotBooze () {
		Sfx.PlayWhoosh();
		if(Booze < Inv_BoozeModel.Length)
		{
			Booze++;
			Inv_BoozeModel[Booze-1].SetActive(true);
		}
	}

	/// <summary>
	/// Thistle, coneflower and aloe vera each have a 1-in-2 chance to also give 1 or 2 seeds.
	/// </summary>
	void GotThistle () {
		Thistle++;
		
		SeedsChance = Random.Range(0,2);
		if(SeedsChance == 1){
			GotSeeds();
		}
	}
	
	void GotConeFlower () {
		Coneflower++;
		
		SeedsChance = Random.Range(0,2);
		if(SeedsChance == 1){
			GotSeeds();
		}
	}
	
	void GotAloeVera () {
		AloeVera++;
		
		SeedsChance = Random.Range(0,2);
		if(SeedsChance == 1){
			GotSeeds();
		}
	}

	void UsedRope () {
		Inv_RopesModel[Ropes-1].SetActive(false);
		Ropes--;
	}
	
	/// <summary>
	/// Using seeds uses all of them.
	/// </summary>
	void UsedSeeds () {
		Seeds = 0;
	}
	
	void UsedLeaf () {
		Leaves--;
	}
	
	public void UsedCboard () {
		Inv_CBoardsModel[CBoards-1].SetActive(false);
		CBoards--;
	}
	
	/// <summary>
	/// UsedFeathers and UsedTeeth change only the counts; they turn off no icons.
	/// </summary>
	public void UsedFeathers (int Amount) {
		Feathers -= Amount;
	}
	
	public void UsedTeeth (int Amount) {
		Teeth -= Amount;
	}
	
	/// <summary>
	/// If the only stick counted is the one in hand (AddedExtraStick with Sticks == 1), the use
	/// goes to PlayerItems.UsedStickCraft. Otherwise the top bag icon is removed: with 2 in the
	/// bag, slot 1 turns off and Sticks drops to 1.
	/// </summary>
	public void UsedStickInventory () {
		//Used When I Use It
		if(AddedExtraStick && Sticks == 1)
		{
			Items.UsedStickCraft();
		}else if(Sticks > 0)
		{
			Inv_SticksModel[Sticks-1].SetActive(false);
			Sticks--;
		}
	}

	public void UsedArmInventory () {
		//Used When I Use It
		Inv_ArmModel[Arms-1].SetActive(false);
		Arms--;
	}
	
	public void UsedHeadInventory () {
		//Used When I Use It
		Inv_HeadModel.SetActive(false);
		Heads--;
	}
	
	public void UsedLegInventory () {
		//Used When I Use It
		Inv_LegModel[Legs-1].SetActive(false);
		Legs--;
	}

	/// <summary>
	/// Same rule as UsedStickInventory: a lone held rock is used through PlayerItems, otherwise the
	/// top bag rock is removed.
	/// </summary>
	public void UsedRockInventory () {
		//Used When I Use It
		if(AddedExtraRock && Rocks == 1)
		{
			Items.UsedRockCraft();
		}else if(Rocks > 0)
		{
			Inv_RocksModel[Rocks-1].SetActive(false);
			Rocks--;
		}
	}

	/// <summary>
	/// Only when no stick is already held does this take one from the bag and equip it; the
	/// inventory closes in every case.
	/// </summary>
	public void GotStickInventory () {
		
		if(!Inv_StickHeldModel.activeSelf)
		{
			UsedStickInventory();
			Items.EquipStick();
			
		}
		
		Close();
	}
	
	public void GotTornMetalInventory () {
		
		Items.EquipAxePlane();
		Close();
	}
	
	public void GotRockInventory () {

		if(!Inv_RockHeldModel.activeSelf)
		{
			UsedRockInventory();
			Items.EquipRock();
		}
		
		Close();
	}

	/// <summary>
	/// The head, leg and arm methods remove the top icon and lower the count before equipping, then
	/// close the inventory.
	/// </summary>
	public void GotHeadInventory () {
		Inv_HeadModel.SetActive(false);
		Heads--;
		Items.EquipHead();
		Close();
	}

	public void GotLegInventory () {
		Inv_LegModel[Legs-1].SetActive(false);
		Legs--;
		Items.EquipLeg();
		Close();
	}
	
	public void GotArmInventory () {
		Inv_ArmModel[Arms-1].SetActive(false);
		Arms--;
		Items.EquipArm();
		Close();
	}
	
	public void GotSpearInventory () {
		Inv_SpearModel.SetActive(false);
		Items.GotSpear();
		Close();
	}
	
	public void GotStickUpgradedInventory () {
		Inv_StickUpgradedModel.SetActive(false);
		Items.GotStickUpgraded();
		Close();
	}
	
	public void GotAxeCraftedInventory () {
		Inv_AxeCraftedModel.SetActive(false);
		Items.GotAxeCrafted();
		Close();
	}
	
	public void GotFlareGunInventory () {
		Items.GotFlareGun();
		Close();
	}
	
	/// <summary>
	/// Clears only the icon; HasFlareGun is left as it is.
	/// </summary>
	public void DroppedHeldFlareGun () {
		
		Inv_FlareGunModel.SetActive(false);
	}
	
	public void GotLighterInventory () {
		Items.GotLighter();
		Close();
	}
	
	public void GotPlasticTorchInventory () {
		Items.GotPlasticTorch();
		Close();
	}
	
	public void GotAxeInventory () {
		Items.GotAxe();
		Close();
	}
	
	public void GotAxePlaneInventory () {
		
		Items.EquipAxePlane();
		Close();
	}
	
	public void GotAxeRustyInventory () {
		Items.GotAxeRusty();
		Close();
	}

	void ShowInventoryFullSticks () {
		InventoryFullSticks.SetActive(true);
		MissionLog.Reposition();
		Invoke("CloseInventoryFullSticks", 5f);
	}
	
	void CloseInventoryFullSticks () {
		InventoryFullSticks.SetActive(false);
		MissionLog.Reposition();
	}
	
	void ShowInventoryFullRocks () {
		InventoryFullRocks.SetActive(true);
		MissionLog.Reposition();
		Invoke("CloseInventoryFullRocks", 5f);
	}
	
	void CloseInventoryFullRocks () {
		InventoryFullRocks.SetActive(false);
		MissionLog.Reposition();
	}
	
	/// <summary>
	/// Only re-lays out the mission log now and again 5 seconds later; it shows no notice object.
	/// </summary>
	void ShowInventoryFull () {
		
		MissionLog.Reposition();
		Invoke("CloseInventoryFull", 5f);
	}
	
	void CloseInventoryFull () {
		
		MissionLog.Reposition();
	}

	public void GotFishInventory () {

	}

	/// <summary>
	/// Closes at once; 3 seconds later PlayMusicTrack runs, and 3 seconds after that CloseWM hands
	/// back to PlayerItems.
	/// </summary>
	public void GrabbedCassettePlayer () {
		Items.GotCassettePlayer();
		Invoke("PlayMusicTrack", 3f);
		Close();
	}
	
	
	/// <summary>
	/// Toggles the music: if nothing is playing it starts the track and adds 100 energy, otherwise
	/// it stops the music.
	/// </summary>
	public void PlayMusicTrack () {
		
		if(!PlayerSfx.MusicPlaying)
		{
			Stats.Energy += 100;
			Sfx.PlayMusicTrack();
		}else{
			Sfx.StopMusic();
		}
		Invoke("CloseWM", 3f);
	}
	
	public void CloseWM () {
		
		Items.CloseWalkMan();
	}
	
	/// <summary>
	/// Applies the drink to PlayerStats, then turns off the top soda icon and lowers the count.
	/// </summary>
	public void DrinkSoda () {
		
		Stats.Drink();
		Inv_SodasModel[Sodas-1].SetActive(false);
		Sodas--;
	}
	
	public void AteChocBar () {
		
		Stats.AteChocBar();
		Inv_ChocBarsModel[ChocolateBars-1].SetActive(false);
		ChocolateBars--;
	}
	
	/// <summary>
	/// Closes first, then sends OpenBook to the components on this GameObject.
	/// </summary>
	public void Book () {
		
		Close();
		SendMessage("OpenBook");
	}
	
	public void ShowPed () {
		
		Close();
		
		
		
		Items.OpenPedometer();
	}
	
	public void DrankBooze () {
		
		Inv_BoozeModel[Booze-1].SetActive(false);
		Booze--;
		
		Stats.DrinkBooze();
	}
	
	/// <summary>
	/// Removes a bottle for crafting explosives without DrankBooze's stat effect.
	/// </summary>
	public void UsedBottle () {
		//Explosives
		Inv_BoozeModel[Booze-1].SetActive(false);
		Booze--;
	}
	
	/// <summary>
	/// The sound plays even when every slot is full and the meds are not added.
	/// </summary>
	public void AddedMeds () {
		Sfx.PlayWhoosh();
		if(Meds < Inv_MedsModel.Length)
		{

			Meds++;
			Inv_MedsModel[Meds-1].SetActive(true);
		}
	}
	
	public void TookMeds () {
		
		Inv_MedsModel[Meds-1].SetActive(false);
		Meds--;
		Stats.AteMeds();
	}
	
	/// <summary>
	/// Only turns the icon on; no saved flag is set, so OnDeserialized does not restore it.
	/// </summary>
	public void GotBook () {

		Inv_BookModel.SetActive(true);

	}
}
