/*
 * Drives the stage HUD and its overlays. Start builds six single-item gold payment lists, caches
 * the main-loop components, then hides every HUD group. GreeWidgetScreenPlacement shifts five
 * screen placements down when the payment service is authorized, choosing the offset from the
 * camera's shape. DisplayWaveString runs as a coroutine that shows a banner until it times out or
 * CancelWaveString clears the shared waveStringActive flag. The weapon-slot and HUD toggles read
 * per-player flags and per-slot dropped flags that are set elsewhere. Start must run first,
 * because every other method writes through references it caches.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public partial class fc_ui : MonoBehaviour
{
	public GameObject UIManagerGO;  //reference to UIManager attached on top bar
 
	//WAVE STRING STUFF
	public GameObject waveStringRootGameObject;
	/// <summary>
	/// Holds the banner text. Its SpriteText is cached into waveStringScript in Start, and
	/// DisplayWaveString writes each message through that cache.
	/// </summary>
	public GameObject waveStringGameObject; 
	private SpriteText waveStringScript; 
	/// <summary>
	/// The background, cancel X and exclamation parts have their renderers toggled one by one, so
	/// activating the root alone does not make them visible.
	/// </summary>
	public GameObject waveStringBGCenterGameObject;
	public GameObject waveStringBGLeftGameObject;
	public GameObject waveStringBGRightGameObject;
	public GameObject waveStringXGameObject;
	public GameObject waveStringExclGameObject;
	public GameObject menuButtonGO;
	
	
	//GOLD STRING STUFF
	public GameObject goldStringGameObject; 
	/// <summary>
	/// Cached in Start from goldStringGameObject. UpdateGoldString writes through it, so calling
	/// that method before Start hits a null reference.
	/// </summary>
	private SpriteText goldStringScript; 
	//SCORE STRING STUFF
	public GameObject scoreStringGameObject; 
	/// <summary>
	/// Cached in Start from scoreStringGameObject. UpdateScoreString depends on it in the same way
	/// UpdateGoldString depends on goldStringScript.
	/// </summary>
	private SpriteText scoreStringScript; 
	
	/// <summary>
	/// Comes from the MainLoop-tagged object. It supplies the score Start shows and the totals
	/// InGameHUD_On shows after a refresh.
	/// </summary>
	protected fc_statTracker statTracker; 

	/// <summary>
	/// Both BuildPanel_UpdateGold overloads write here: one from the saved preference, one from a
	/// value the caller passes.
	/// </summary>
	public SpriteText totalGoldString;
	public GameObject hudPowerupAttackGO;
	public GameObject hudPowerupCoinBoostGO;
	public GameObject hudPowerupCooldownGO;
	public SpriteText hudPowerupSplashSpriteText; 	
	public GameObject hudPowerupSplashSpriteGO;
	public fc_ui_sprite_control hudPowerupSplashSpriteControl;
	//INTERNAL comp refs
	private GameObject mainloop;
	/// <summary>
	/// Found in Start on the MainLoop-tagged object. Every UI sound in this class plays through it.
	/// </summary>
	internal fc_mainloop mainloopScript;
	private fc_oneshotmanager oneshotManager;

	public GameObject	buildPanelManager;

	///BUILD PANEL 
	
	public GameObject storeBackgrond;
	
	///drop down weapon panel
	public GameObject weaponDropP1GO;
	public GameObject weaponDropP2GO;	
	public GameObject weaponDroppedInP101GO;
	public GameObject weaponDroppedInP102GO;
	public GameObject weaponDroppedInP201GO;
	public GameObject weaponDroppedInP202GO;
	public GameObject weaponSelectInP101GO;
	public GameObject weaponSelectInP102GO;
	public GameObject weaponSelectInP201GO;
	public GameObject weaponSelectInP202GO;
	/// <summary>
	/// Each flag gates one in-game slot in InGameWeaponSlots_On. A slot whose flag is false is left
	/// in whatever state it already had.
	/// </summary>
	internal bool weaponDroppedInP101;
	internal bool weaponDroppedInP102;
	internal bool weaponDroppedInP201;
	internal bool weaponDroppedInP202;
	internal string weaponDroppedInP101Mtx;
	internal string weaponDroppedInP102Mtx;
	internal string weaponDroppedInP201Mtx;
	internal string weaponDroppedInP202Mtx;
	
	//active tab index, 1=store, 2=coin, 3=characters
	private int activeTab = 1;
	
	///bottom tab buttons
	public GameObject button01GO;
	public UIButton button01UIButtonScript;
	public SpriteText button01SpriteTextScript;
	public GameObject button02GO;
	public UIButton button02UIButtonScript;
	public SpriteText button02SpriteTextScript;
	public GameObject button03GO;
	public UIButton button03UIButtonScript;
	public SpriteText button03SpriteTextScript;
	public GameObject button04GO;
	public UIButton button04UIButtonScript;
	public SpriteText button04SpriteTextScript;

	///scroll list GO's
	public UIScrollList scrollList01;
	public UIScrollList scrollList02;
	public UIScrollList scrollList03;
	public UIScrollList scrollList04;
	public GameObject arrowRightGO;
	public GameObject arrowLeftGO;

	///those variables are for the moving list tricks
	bool scrollListActive01 = false;
	bool scrollListActive02 = false;
	bool scrollListActive03 = false;
	bool scrollListActive04 = false;
	int activeScrollList01Item = 1;
	int activeScrollList02Item = 1;
	int activeScrollList03Item = 1;
	int activeScrollList04Item = 1;
	UIListItem snappedListItem01;
	UIListItem snappedListItem02;
	UIListItem snappedListItem03;
	UIListItem snappedListItem04;

	
	///store item desc
	public GameObject storeItemDescGO;
	public SpriteText storeItemDescTitleText;
	public SpriteText storeItemDescText;
	public SpriteText storeItemDescCurrentText; //not sure if this is needed
	public SpriteText storeItemDescUpgradeText; //not sure if this is needed
	public GameObject storeItemDescButtonGO;
	public GameObject storeItemDescButtonUpgradeGO;
	public SpriteText storeItemDescButtonText;
	public SpriteText storeItemDescCost;
	
	//UI SWITCHING STUFF FOR C1/C2
	public UIButton[] storeItemDescVersionUIButton;
	
	//positions for weapon icons on StoreItemDesc Panel
	public GameObject storeItemDescIconPositionOffscreen;
	public GameObject storeItemDescIconPosition01;
	public GameObject storeItemDescIconPosition02;
	public GameObject storeItemDescIconPosition03;
	public GameObject storeItemDescIconPosition04;
	public GameObject storeItemDescIconUpgradePosition01;
	public GameObject storeItemDescIconUpgradePosition02;
	public GameObject storeItemDescIconUpgradePosition03;
	public GameObject storeItemDescIconUpgradePosition04;
	
	//dsec icons
	public GameObject storeItemDescIconAoeGO;
	public SpriteText storeItemDescIconAoeText;
	public GameObject storeItemDescIconAttackGO;
	public SpriteText storeItemDescIconAttackText;
	public GameObject storeItemDescIconAttackMultiGO;
	public SpriteText storeItemDescIconAttackMultiText;
	public GameObject storeItemDescIconFearGO;
	public SpriteText storeItemDescIconFearText;
	public GameObject storeItemDescIconFreezeGO;
	public SpriteText storeItemDescIconFreezeText;
	public GameObject storeItemDescIconHealthGO;
	public SpriteText storeItemDescIconHealthText;
	public GameObject storeItemDescIconKnockbackGO;
	public SpriteText storeItemDescIconKnockbackText;
	public GameObject storeItemDescIconReloadSpeedGO;
	public SpriteText storeItemDescIconReloadSpeedText;
	public GameObject storeItemDescIconSlowGO;
	public SpriteText storeItemDescIconSlowText;
	public GameObject storeItemDescIconUpAoeGO;
	public SpriteText storeItemDescIconUpAoeText;
	public GameObject storeItemDescIconUpAoeArrowGO;
	public GameObject storeItemDescIconUpAttackGO;
	public SpriteText storeItemDescIconUpAttackText;
	public GameObject storeItemDescIconUpAttackArrowGO;
	public GameObject storeItemDescIconUpAttackMultiGO;
	public SpriteText storeItemDescIconUpAttackMultiText;
	public GameObject storeItemDescIconUpAttackMultiArrowGO;
	public GameObject storeItemDescIconUpFearGO;
	public SpriteText storeItemDescIconUpFearText;
	public GameObject storeItemDescIconUpFearArrowGO;
	public GameObject storeItemDescIconUpFreezeGO;
	public SpriteText storeItemDescIconUpFreezeText;
	public GameObject storeItemDescIconUpFreezeArrowGO;
	public GameObject storeItemDescIconUpHealthGO;
	public SpriteText storeItemDescIconUpHealthText;
	public GameObject storeItemDescIconUpHealthArrowGO;
	public GameObject storeItemDescIconUpKnockbackGO;
	public SpriteText storeItemDescIconUpKnockbackText;
	public GameObject storeItemDescIconUpKnockbackArrowGO;
	public GameObject storeItemDescIconUpReloadSpeedGO;
	public SpriteText storeItemDescIconUpReloadSpeedText;
	public GameObject storeItemDescIconUpReloadSpeedArrowGO;
	public GameObject storeItemDescIconUpSlowGO;
	public SpriteText storeItemDescIconUpSlowText;
	public GameObject storeItemDescIconUpSlowArrowGO;
	
	//store super store item tab
	public GameObject storeItemSuperGO; 
	public SpriteText superTitleText;
	public SpriteText superDescText;
	public SpriteText superCurrentDescText;
	public SpriteText superUpgradeDescText;
	
	//store ammo store item tab
	public GameObject storeItemAmmoGO; 
	public GameObject ammoBuyOneGO;
	public GameObject ammoBuyFullGO;
	public SpriteText ammoTitleText;
	public SpriteText ammoInfoText;
	public SpriteText ammoOneDescText;
	public SpriteText ammoOneCostText;
	public SpriteText ammoFullDescText;
	public SpriteText ammoFullCostText;
	
	//store powerup
	public GameObject storeItemPowerupGO;
	public SpriteText powerupTitleText;
	public SpriteText powerupDescText;
	public SpriteText powerupCountText; 
	public SpriteText powerupOneDescText;
	public SpriteText powerupOneCostText;
	public GameObject powerupOneButton;
	public SpriteText powerupThreeDescText;
	public SpriteText powerupThreeCostText;
	public GameObject powerupThreeButton;		

	
	///store character item desc
	public GameObject characterItemDescGO;
	public SpriteText characterItemDescTitleText;
	public SpriteText characterItemDescText;
	public GameObject characterItemDescButton01GO;
	public SpriteText characterItemDescButton01Text;
	public GameObject characterItemDescButton02GO;
	public SpriteText characterItemDescButton02Text;
	public SpriteText characterItemDescCostText;		
	public GameObject characterItemDescImageGO;		
	public GameObject characterItemDescPlayerGO; 		
	public Animation characterItemDescPlayerAnim; 		
	
	///store gold tab
	public GameObject storeGoldGO; 		
	public SpriteText goldTitleText;		
	public SpriteText goldPurchaseDollarText01;		
	public SpriteText goldPurchaseGoldText01;		
	public SpriteText goldPurchaseDollarText02;		
	public SpriteText goldPurchaseGoldText02;		
	public SpriteText goldPurchaseDollarText03;		
	public SpriteText goldPurchaseGoldText03;		
	public SpriteText goldPurchaseDollarText04;		
	public SpriteText goldPurchaseGoldText04;		
	public SpriteText goldPurchaseDollarText05;		
	public SpriteText goldPurchaseGoldText05;		
	public SpriteText goldPurchaseDollarText06;		
	public SpriteText goldPurchaseGoldText06;		
	
	
	///variables about the really stored item (the one spawned into the hud)
	private String selectedStoreItem;
	private GameObject selectedStoreItemGO;
	private int selectedStoreItem_currentAmmo;
	private int selectedStoreItem_maxAmmo;
	private int selectedStoreItem_ammoCost;
	private int selectedStoreItem_ammoCostFull;
	int selectedStoreItem_cost;
	private fc_ui_icon_prefab selectedStoreItem_source;
	
	//prefabs for highlighing the selected item of the weapon panel
	public GameObject highlightbuttonGO;
	public GameObject highlightC1Slots;
	public GameObject highlightC2Slots;
	
	
	///INGAME HUD
	public GameObject playGameGO;
	//INGAME HUD overall parent 	
	public GameObject inGameHud;
	//component roo GO
	public GameObject inGameWeaponSlotsP1;
	/// <summary>
	/// Parent groups that InGameWeaponSlots_Off and InGameWeaponSlots_Update deactivate as a whole.
	/// The On method activates only the individual slots below them.
	/// </summary>
	public GameObject inGameWeaponSlotsP2;
	//individual holder GO
	public GameObject inGameWeaponSlotP101;
	/// <summary>
	/// Individual slot holders, activated one at a time by InGameWeaponSlots_On according to the
	/// matching weaponDroppedIn flag.
	/// </summary>
	public GameObject inGameWeaponSlotP102;
	public GameObject inGameWeaponSlotP201;
	public GameObject inGameWeaponSlotP202;
	//ammo count refs
	public SpriteText inGameWeaponSlotP201Ammo;
	public SpriteText inGameWeaponSlotP202Ammo;
	//super
	public UIButton inGameWeaponSlotSuper;
	public UIButton inGameWeaponSlotSuperFGGO;
	public SpriteText inGameWeaponSlotSuperText;
	public UIButton inGameWeaponSlotSuperGreen;
	public UIButton inGameWeaponSlotSuperOrange;
	public UIButton inGameWeaponSlotSuperRed;
	//oneShots
	public GameObject oneshotBaseGO;
	public GameObject oneshotGuardian;
	public SpriteText oneshotGuardianQuantity;
	public GameObject oneshotDefense;
	public SpriteText oneshotDefenseQuantity;
	public GameObject oneshotExtra;
	public SpriteText oneshotExtraQuantity;
	
	//flag to cancel the texton command
	bool waveStringActive = false;	
	
	

	

	///fort guardian info box
	public GameObject	fortGuardianGO;
	
	///need quick global flags for hud on and off
	public bool player2HudActive = true;
	/// <summary>
	/// Per-player switches read by InGameWeaponSlots_On and InGameWeaponSlots_Update. Only player
	/// 1's switch also controls the super UI.
	/// </summary>
	public bool player1HudActive = true;
		

	internal bool stageSuccess;
	
	///stage over screen
	public GameObject stageOverGO;
	public GameObject soBGGO;
	public GameObject soDarkGO;
	public GameObject soMoveRoot;
	public SpriteText sotitleText;
	public SpriteText soStageScoreTitleText; 					//     "Score"
	public SpriteText soStageScoreBestText;					//	14210
	public SpriteText soStageScoreCurrentText;					//		x15
	public SpriteText soStageGoldTitleText;					//     "Gold"
	public SpriteText soStageGoldBestText;						//	 2,343
	public SpriteText soStageGoldCurrentText;					//		x15	
	public SpriteText soTimeBonusTitleText;					//     "Time Bonus"
	public SpriteText soTimeBonusTimeText;						//		1:19:24
	public SpriteText soTimeBonusTimeToBeatText;				//       07:40:30
	public SpriteText soTimeBonusBonusText;					//		x50	
	public SpriteText soFortBonusTitleText;					//     "Fort Bonus"
	public SpriteText soFortHealthRemainingText;				//		91%
	public SpriteText soFortBonusBonusText;					//		x50
	public SpriteText soPerfectFortBonusTitleText;				//	"Perfect Fort Bonus"
	public soIconType soPerfectFortWon;						//	soIconType.NONE OR OTHER 
	public UIButton soPerfectFortWonIcon;						//	PerfectFort Icon
	public UIButton soPerfectFortWonIconLg;						//	PerfectFort Icon
	public fc_ui_sprite_control soPerfectFortWonIconLgSP;		//	PerfectFort Sprite Ref
	public UIButton soPerfectFortWonIconLgBg;
	public SpriteText soPerfectFortBonusBonusText;
	public SpriteText soBossBonusTitleText;					//	"Boss Bonus"
	public soIconType soBossWon;								//	soIconType.NONE OR OTHER 
	public UIButton soBossWonIcon;								//	Boss Icon
	public SpriteText soBossBonusBonusText;
	public SpriteText soTotalBonusTitleText;					//	"Total Bonus"
	public SpriteText soTotalBonusBonusText;
	
		
		
	
	///build panel equip buttons
	public GameObject equipButtonLeftGO;
	public GameObject equipButtonRightGO;
	
	///default weapon
	public fc_ui_icon_prefab defautWeaponPlayer1;
	public fc_ui_icon_prefab defautWeaponPlayer2;
	
	
	//actual weapon lists
	public fc_ui_icon_prefab[] player1WeaponList;
	public fc_ui_icon_prefab[] player2WeaponList;	
	

	internal int activeStoreItemSlot;

	public GameObject characterDropP1QuestionGO;
	public GameObject characterDropP2QuestionGO;
	
	
	///woot, arrow pointer stuff.
	public GameObject arrowPointerGO;
	public GameObject arrowPointerTapGO;
	public GameObject[] arrowPointerHPGO;
	
	public arrowPointerEnum arrowSelectedType;
	
	public Animation resultSlideAnim;
	public Animation resultPerfectFortAnim;

	//WAVE COMPLETION PAGE STUFF	
	public GameObject resultContinueButton;

	public GameObject resultRetryButton;

	public GameObject resultExitButton;

	public GameObject resultLeaderboardButton;



	public fc_ui_sprite_control result00a;
	public fc_ui_sprite_control result00aScore;
	public fc_ui_sprite_control result00b;
	public fc_ui_sprite_control result00bGold;
	public fc_ui_sprite_control result01;
	public fc_ui_sprite_control result01Gold;
	public fc_ui_sprite_control result02;
	public fc_ui_sprite_control result02Gold;
	public fc_ui_sprite_control result03;
	public fc_ui_sprite_control result03Gold;
	public fc_ui_sprite_control result03b;
	public fc_ui_sprite_control result03bGold;
	public fc_ui_sprite_control result04;
	public fc_ui_sprite_control result04Gold;
	public fc_ui_sprite_control result05;
	public fc_ui_sprite_control result05Gold;
	
	public ParticleSystem result05Particles;
	
	public ParticleSystem resultPerfectStarParticles;
	public AudioSource resultPerfectStarAudioFall;
	public AudioSource resultPerfectStarAudioExplosion;
	
	public fc_progressBar stageProgressBar;
	
	internal string _success;
    internal string _result;
    internal string _lastPaymentId;
    /// <summary>
    /// Each list is rebuilt in Start and holds exactly one payment item, pairing the matching
    /// coinValue and greeCoin numbers.
    /// </summary>
    internal List<Gree.PaymentItem> _itemList01=new List<Gree.PaymentItem>();
    internal List<Gree.PaymentItem> _itemList02=new List<Gree.PaymentItem>();
    internal List<Gree.PaymentItem> _itemList03=new List<Gree.PaymentItem>();
    internal List<Gree.PaymentItem> _itemList04=new List<Gree.PaymentItem>();
    internal List<Gree.PaymentItem> _itemList05=new List<Gree.PaymentItem>();
    internal List<Gree.PaymentItem> _itemList06=new List<Gree.PaymentItem>();
	
	///greee prices 
	internal int greeCoin01=80;
	/// <summary>
	/// The numeric value passed to each payment item just after its display name, one per list in
	/// the same order.
	/// </summary>
	internal int greeCoin02=400;
	internal int greeCoin03=800;
	internal int greeCoin04=1600;
	internal int greeCoin05=2400;
	internal int greeCoin06=4000;
	
	/// <summary>
	/// Moved by GreeWidgetScreenPlacement: down 20 or 30 pixels when the widget is shown, or back
	/// to zero when it is not.
	/// </summary>
	public EZScreenPlacement greePlacementInGameHudLeft;
	public EZScreenPlacement greePlacementInGameHudRight;
	public EZScreenPlacement greePlacementStoreHudLeft;
	public EZScreenPlacement greePlacementStoreHudRight;
	public EZScreenPlacement greePlacementStorePlay;
	
	/// game coin values
	internal int coinValue_01 = 3000;
	/// <summary>
	/// Gold amounts that only feed the payment item names in Start. For example, coinValue_01 of
	/// 3000 becomes the name "3000 Gold".
	/// </summary>
	internal int coinValue_02 = 17000;
	internal int coinValue_03 = 42000;
	internal int coinValue_04 = 100000;
	internal int coinValue_05 = 165000;
	internal int coinValue_06 = 335000;
	
	/// store pop to hide buildPanel to show results
	public bool cancelBuildPanelEffects;
	internal bool continueToStage;
	internal locationProgression stageJustCompleted;
	
	public bool greeOpened = false;

	//new debug options
	internal int debugTabStart = 999;
    internal int equipLeft;
    internal int equipRight;
	public bool continueButtonLock;	
	
	public bool hudBonusMessageOverride;

	/// <summary>
	/// Builds the payment lists, resolves the shared components, caches the text scripts and then
	/// hides every HUD group. The lookups must come before UpdateScoreString, which reads
	/// statTracker.
	/// </summary>
	virtual public void Start()
	{
		// Both payment result strings start out empty, so later reads never see null.
		_result = string.Empty;
		
		_lastPaymentId = string.Empty;

		// The list is reassigned here, replacing the field initializer, so the list always has
		// exactly one entry after Start.
		_itemList01=new List<Gree.PaymentItem>();
		// The item name joins the gold amount with " Gold", e.g. 3000 gives "3000 Gold". It is
		// priced with greeCoin01; the other five lists follow the same pattern with their own
		// pair.
		Gree.PaymentItem item01 = new Gree.PaymentItem("Gold01", coinValue_01.ToString() + " Gold", greeCoin01, 1, "http://www.studio.example/fc/FCCoinPurchaseIcon_48.png", "Use Fort Courage gold to unlock weapons, powerups, skins, and more!");
		_itemList01.Add(item01);		

		_itemList02=new List<Gree.PaymentItem>();
		Gree.PaymentItem item02 = new Gree.PaymentItem("Gold02", coinValue_02.ToString() + " Gold", greeCoin02, 1, "http://www.studio.example/fc/FCCoinPurchaseIcon_48.png", "Use Fort Courage gold to unlock weapons, powerups, skins, and more!");
		_itemList02.Add(item02);
		
		_itemList03=new List<Gree.PaymentItem>();
		Gree.PaymentItem item03 = new Gree.PaymentItem("Gold03", coinValue_03.ToString() + " Gold", greeCoin03, 1, "http://www.studio.example/fc/FCCoinPurchaseIcon_48.png", "Use Fort Courage gold to unlock weapons, powerups, skins, and more!");
		_itemList03.Add(item03);

		_itemList04=new List<Gree.PaymentItem>();
		Gree.PaymentItem item04 = new Gree.PaymentItem("Gold04", coinValue_04.ToString() + " Gold", greeCoin04, 1, "http://www.studio.example/fc/FCCoinPurchaseIcon_48.png", "Use Fort Courage gold to unlock weapons, powerups, skins, and more!");
		_itemList04.Add(item04);
		
		_itemList05=new List<Gree.PaymentItem>();
		Gree.PaymentItem item05 = new Gree.PaymentItem("Gold05", coinValue_05.ToString() + " Gold", greeCoin05, 1, "http://www.studio.example/fc/FCCoinPurchaseIcon_48.png", "Use Fort Courage gold to unlock weapons, powerups, skins, and more!");
		_itemList05.Add(item05);
		
		_itemList06=new List<Gree.PaymentItem>();
		Gree.PaymentItem item06 = new Gree.PaymentItem("Gold06", coinValue_06.ToString() + " Gold", greeCoin06, 1, "http://www.studio.example/fc/FCCoinPurchaseIcon_48.png", "Use Fort Courage gold to unlock weapons, powerups, skins, and more!");
		_itemList06.Add(item06);
		
		
		
		
		//STANDARD INIT
		mainloop = GameObject.FindWithTag("MainLoop");
		// A MainLoop-tagged object must exist in the scene when Start runs, or mainloop is null
		// and this GetComponent call throws.
		mainloopScript = (fc_mainloop)mainloop.GetComponent("fc_mainloop");
		
		Component buildPanelComp = buildPanelManager.GetComponent("UIPanelManager");
	
		// The one-shot manager and the stat tracker sit on the same MainLoop object as the main
		// loop script.
		oneshotManager = (fc_oneshotmanager)mainloop.GetComponent("fc_oneshotmanager");
		
		statTracker = (fc_statTracker)mainloop.GetComponent("fc_statTracker");
		
		
		// The banner parts are hidden one renderer at a time. DisplayWaveString later re-enables
		// only the parts a given message needs.
		waveStringGameObject.renderer.enabled = false;
		waveStringBGCenterGameObject.renderer.enabled = false;
		waveStringXGameObject.renderer.enabled = false;
		waveStringExclGameObject.renderer.enabled = false;
		
		waveStringScript = (SpriteText)waveStringGameObject.GetComponent(typeof(SpriteText));
		
		// The banner root stays inactive until DisplayWaveString activates it.
		waveStringRootGameObject.SetActiveRecursively(false);
		
		
		goldStringScript = (SpriteText)goldStringGameObject.GetComponent(typeof(SpriteText));
		// Gold starts at 0, while score is read from the stat tracker fetched above; moving this
		// call above that lookup would break it.
		UpdateGoldString(0);
		scoreStringScript = (SpriteText)scoreStringGameObject.GetComponent(typeof(SpriteText));
		UpdateScoreString(statTracker.GetCurrentScore());
		
		// Every HUD group starts hidden. The stage view only appears when the matching _On methods
		// are called later.
		InGameHUD_Off();
		InGameWeaponSlots_Off();
		InGameMenuButton_Off();
		StageOverScreen_Off();
		FortGuardianUI_Off();
		HudPowerupText_Off();
		HudArrow_Off();
	}



	/// <summary>
	/// Positions the widget and the five HUD placements. When authorized, it shows the widget at
	/// the top left and pushes each placement down 20 or 30 pixels depending on the screen's shape.
	/// Otherwise it resets the offsets to zero. In every branch the store play placement keeps a z
	/// of 10.
	/// </summary>
	virtual public void GreeWidgetScreenPlacement()
	{
		if (Gree.Authorizer.IsAuthorized())
		{

			// Looks the camera up by its object name, so an object named "Camera Main" must exist
			// or the aspect reads fail.
			GameObject mainCamera = GameObject.Find("Camera Main");
			// Unity's aspect is width over height, so 1.0 or more means a square or landscape
			// screen; the inner test then uses height over width.
			if(mainCamera.camera.aspect >= 1.0f)
			{
				// Height over width, divided as floats: 640 / 1136 gives 0.56 (30 pixels), 640 / 960
				// gives 0.67 (20 pixels).
				if((float)mainCamera.camera.pixelHeight / mainCamera.camera.pixelWidth <= 0.6f)
				{
					Gree.Widget.Show(Gree.WidgetPosition.TOP_LEFT, true, false);
					greePlacementInGameHudLeft.PositionOnScreen(new Vector3(0f,30f,0f));
					greePlacementInGameHudRight.PositionOnScreen(new Vector3(0f,30f,0f));
					greePlacementStoreHudLeft.PositionOnScreen(new Vector3(0f,30f,0f));
					greePlacementStoreHudRight.PositionOnScreen(new Vector3(0f,30f,0f));
					greePlacementStorePlay.PositionOnScreen(new Vector3(0f,30f,10f));
				}
				else
				{
					Gree.Widget.Show(Gree.WidgetPosition.TOP_LEFT, true, false);
					greePlacementInGameHudLeft.PositionOnScreen(new Vector3(0f,20f,0f));
					greePlacementInGameHudRight.PositionOnScreen(new Vector3(0f,20f,0f));
					greePlacementStoreHudLeft.PositionOnScreen(new Vector3(0f,20f,0f));
					greePlacementStoreHudRight.PositionOnScreen(new Vector3(0f,20f,0f));
					greePlacementStorePlay.PositionOnScreen(new Vector3(0f,20f,10f));
				}
			}
			else if(mainCamera.camera.aspect <= 0.6f)
			{
				// Portrait screens with an aspect of at most 0.6 get the 30-pixel offset, e.g. 640
				// wide by 1136 high gives 0.56. Squarer portraits such as 768 by 1024 give 0.75
				// and fall through to the 20-pixel branch.
				Gree.Widget.Show(Gree.WidgetPosition.TOP_LEFT, true, false);
				greePlacementInGameHudLeft.PositionOnScreen(new Vector3(0f,30f,0f));
				greePlacementInGameHudRight.PositionOnScreen(new Vector3(0f,30f,0f));
				greePlacementStoreHudLeft.PositionOnScreen(new Vector3(0f,30f,0f));
				greePlacementStoreHudRight.PositionOnScreen(new Vector3(0f,30f,0f));
				greePlacementStorePlay.PositionOnScreen(new Vector3(0f,30f,10f));
			}
			else
			{
				Gree.Widget.Show(Gree.WidgetPosition.TOP_LEFT, true, false);
				greePlacementInGameHudLeft.PositionOnScreen(new Vector3(0f,20f,0f));
				greePlacementInGameHudRight.PositionOnScreen(new Vector3(0f,20f,0f));
				greePlacementStoreHudLeft.PositionOnScreen(new Vector3(0f,20f,0f));
				greePlacementStoreHudRight.PositionOnScreen(new Vector3(0f,20f,0f));
				greePlacementStorePlay.PositionOnScreen(new Vector3(0f,20f,10f));
			}


		}
		else
		{
			// Without authorization the widget is not shown, and every placement returns to its
			// unshifted position.
			greePlacementInGameHudLeft.PositionOnScreen(new Vector3(0f,0f,0f));
			greePlacementInGameHudRight.PositionOnScreen(new Vector3(0f,0f,0f));
			greePlacementStoreHudLeft.PositionOnScreen(new Vector3(0f,0f,0f));
			greePlacementStoreHudRight.PositionOnScreen(new Vector3(0f,0f,0f));
			greePlacementStorePlay.PositionOnScreen(new Vector3(0f,0f,10f));
		}
		
	}
	
	
	
	
	
	

	////stage live hud update methods
	virtual public void UpdateGoldString(int newGold)
	{
		// Shows the plain decimal value, e.g. 2343 displays as "2343" with no separators.
		goldStringScript.Text = newGold.ToString();
	}
	
	
	virtual public void UpdateScoreString(int newScore)
	{
		scoreStringScript.Text = newScore.ToString();
	}
	
	
	
	////wave named/text display manager methods
	
	/// cancels the wave text
	virtual public void CancelWaveString()
	{
		// Clearing the flag makes DisplayWaveString leave its wait loop on the next frame and hide
		// the banner. The select sound plays even when no banner is showing.
		waveStringActive = false;
		mainloopScript.PlayUISound(uiSound.SELECT);
	}
	
	
	
	/// sets up the wave thread
	virtual public IEnumerator DisplayWaveString(string waveString, float stringDisplayTime, string excel, bool canCancel)
	{
		// Must be started as a coroutine. It shows the message, waits until stringDisplayTime
		// seconds pass or waveStringActive is cleared, then hides every part again. An empty excel
		// means no exclamation mark, and canCancel controls the X.
		@global.DebugLog("kickoff display wave string",4);
		mainloopScript.PlayUISound(uiSound.MENU_POPUP);

		// Activating the root recursively turns the children back on, so their renderers are
		// hidden again before the new text is set.
		waveStringRootGameObject.SetActiveRecursively(true);
		
		waveStringGameObject.renderer.enabled = false;
		waveStringBGCenterGameObject.renderer.enabled = false;
		waveStringXGameObject.renderer.enabled = false;
		waveStringExclGameObject.renderer.enabled = false;



		waveStringScript.Text = waveString;
		Vector3 waveStringPosition = waveStringGameObject.transform.localPosition;
		// With an exclamation mark the text moves 50 local units right, otherwise it returns to 0.
		// This way an offset from an earlier message never carries over.
		if(!string.IsNullOrEmpty(excel))
		{
			waveStringPosition.x = 50f;
		}
		else
		{
			waveStringPosition.x = 0f;
		}
		waveStringGameObject.transform.localPosition = waveStringPosition;
		
		
		
		waveStringGameObject.renderer.enabled = true;
		waveStringBGCenterGameObject.renderer.enabled = true;
		if(canCancel)waveStringXGameObject.renderer.enabled = true;
		
		if(!string.IsNullOrEmpty(excel))
		{
			
			waveStringExclGameObject.renderer.enabled = true;
			
			// Only "gold", "red" and "blue" recolour the mark. Any other non-empty value shows the
			// mark in whatever colour it last had.
			UIButton waveStringExclGameObjectScript = (UIButton)waveStringExclGameObject.GetComponent(typeof(UIButton));
			
			switch(excel)
			{
			case "gold":
				waveStringExclGameObjectScript.SetColor(new Color(1f,0.83f,0f));
				break;
			case "red":
				waveStringExclGameObjectScript.SetColor(new Color(1f,0.25f,0.25f));
				break;
			case "blue":
				waveStringExclGameObjectScript.SetColor(new Color(0.25f,0.25f,1f));
				break;
			}
		}
				
		@global.DebugLog("waiting for timeout " + stringDisplayTime,4);
		// The deadline is measured from now: a start at 12.0 with stringDisplayTime 3 waits until
		// timeSinceLevelLoad reaches 15.0, unless cancelled sooner.
		float waveTime = Time.timeSinceLevelLoad;
		waveStringActive = true;
		
		// Yields once per frame, so the timeout is checked at frame granularity.
		while(Time.timeSinceLevelLoad < waveTime + stringDisplayTime && waveStringActive)
		{
			yield return null;
		}
		// The flag is cleared on both exits, timeout and cancel, so the next call starts clean.
		waveStringActive = false;
		
		waveStringScript.Text = string.Empty;
		
		// Hides exactly the parts that were enabled above, using the same canCancel and excel
		// conditions.
		waveStringGameObject.renderer.enabled = false;
		waveStringBGCenterGameObject.renderer.enabled = false;
		if(canCancel)waveStringXGameObject.renderer.enabled = false;
		if(!string.IsNullOrEmpty(excel))waveStringExclGameObject.renderer.enabled = false;
		
		waveStringRootGameObject.SetActiveRecursively(false);
	}


	
	////Hud Control methods
	
	virtual public void InGameWeaponSlots_On()
	{
		// Activates only the slots whose weaponDroppedIn flag is set for a player whose HUD switch
		// is on. The super UI comes on only with player 1's HUD.
		if(player1HudActive)
		{
			if(weaponDroppedInP101)inGameWeaponSlotP101.SetActiveRecursively(true);
			if(weaponDroppedInP102)inGameWeaponSlotP102.SetActiveRecursively(true);
			
			SuperUI_On();
		}
		if(player2HudActive)
		{
			if(weaponDroppedInP201)inGameWeaponSlotP201.SetActiveRecursively(true);
			if(weaponDroppedInP202)inGameWeaponSlotP202.SetActiveRecursively(true);
		}
	}
	
	
	
	virtual public void InGameWeaponSlots_Off()
	{
		// Turns off both whole slot groups and the super UI, regardless of the per-player
		// switches.
		inGameWeaponSlotsP1.SetActiveRecursively(false);
		inGameWeaponSlotsP2.SetActiveRecursively(false);
		
		SuperUI_Off();
	}



	virtual public void InGameWeaponSlots_Update()
	{
		// Only ever hides: a player whose switch is off loses the slot group, and nothing is
		// turned back on here.
		if(!player1HudActive)inGameWeaponSlotsP1.SetActiveRecursively(false);
		if(!player2HudActive)inGameWeaponSlotsP2.SetActiveRecursively(false);
	}
	
	
	
	virtual public void InGameHUD_On()
	{
		// The stat tracker is refreshed before totals are read, so the gold and score shown
		// include any changes from the store. Then all three powerup indicators are cleared.
		inGameHud.SetActiveRecursively(true);
		statTracker.RefreshOnStoreExit();
		UpdateGoldString(statTracker.GetTotalGold());
		UpdateScoreString(statTracker.GetTotalScore());
		HudPowerup_Off(PowerupType.ATTACKBOOST);
		HudPowerup_Off(PowerupType.COINBOOST);
		HudPowerup_Off(PowerupType.COOLDOWNBOOST);
	}



	virtual public void InGameHUD_Off()
	{
		inGameHud.SetActiveRecursively(false);
	}
	
	
	virtual public void BuildPanel_UpdateGold()
	{
		// Reads the saved "total_gold" preference, which PlayerPrefs returns as 0 when the key has
		// never been set.
		totalGoldString.Text = PlayerPrefs.GetInt("total_gold").ToString();
	}
	
	
	virtual public void BuildPanel_UpdateGold(int newGold)
	{
		// Shows the passed value directly, without reading or writing the saved preference.
		totalGoldString.Text = newGold.ToString();
	}
	
	
}
