// The start: it does the engine's part and no more. It registers the game's scenes, each built in code as the
// editor would hold it, loads the main menu and reads typed commands, one a line (README.md lists them).
using System;
using System.Globalization;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Seconds that each engine frame advances. "wait 1" rounds 1 / 0.1 to 10 frames: the wait loop
	/// runs frames 10 down to 2, which is nine, and the frame that follows every command makes the
	/// tenth.
	/// </summary>
	const float step = 0.1f;

	/// <summary>
	/// Makes a named object under parent, or a root object when parent is null; passing active
	/// false builds screens that stay hidden until something switches them on.
	/// </summary>
	static GameObject Go(GameObject parent, string name, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.active = active;
		return go;
	}

	/// <summary>
	/// Makes a child object named name holding one new T; the object is reached later through the
	/// component's gameObject.
	/// </summary>
	static T Add<T>(GameObject parent, string name) where T : Component, new() { return Go(parent, name).AddComponent<T>(); }

	static UILabel Label(GameObject parent, string name, string text = "") { var label = Add<UILabel>(parent, name); label.text = text; return label; }

	// A button, with what the editor wires to its click.
	static GameObject Button(GameObject parent, string name, Action onClick = null)
	{
		// The BoxCollider is what lets the click command reach a button, since Command refuses
		// objects whose collider is missing or off.
		var button = Go(parent, name);
		button.AddComponent<BoxCollider>();
		// The listener drops the clicked object and just runs the action; buttons built without
		// onClick are wired by their own component instead, as ConfirmBuyCT and NoEnergyUI do in
		// Start.
		if (onClick != null) UIEventListener.Get(button).onClick = go => onClick();
		return button;
	}

	/// <summary>
	/// Every scene built with Root gets the same three components on its root, and sceneSwitch is
	/// handed out so the caller can wire it into its own components.
	/// </summary>
	static GameObject Root(out SceneSwitch sceneSwitch)
	{
		var root = Go(null, "UI Root");
		// As NGUI's root does, one world unit is half the screen's height.
		root.transform.localScale = Vector3.one * (2f / Screen.height);
		root.AddComponent<Platform>();
		sceneSwitch = root.AddComponent<SceneSwitch>();
		root.AddComponent<Audio>();
		return root;
	}

	/// <summary>
	/// Both menus share this energy bar; it fills EnergyCT's slider, two label fields and plus
	/// button with children of its own object.
	/// </summary>
	static void EnergyBar(GameObject parent)
	{
		var energy = Add<EnergyCT>(parent, "energyBar");
		energy.energySlider = Add<UISlider>(energy.gameObject, "energySlider");
		energy.energyTimeLabel = Label(energy.gameObject, "energyTimeLabel");
		energy.energyNumLabel = Label(energy.gameObject, "energyNumLabel");
		energy.energyPlusButton = Button(energy.gameObject, "energyPlusButton");
	}

	/// <summary>
	/// A hidden store whose close button is named by replacing "UI", so "coinStoreUI" gets
	/// "coinStoreCloseButton"; the close action receives the store, so each scene decides how
	/// closing happens.
	/// </summary>
	static GameObject Store(GameObject parent, string name, Action<GameObject> close)
	{
		var store = Go(parent, name, false);
		Button(store, name.Replace("UI", "CloseButton"), () => close(store));
		return store;
	}

	static GameObject DiamondStore(GameObject parent, Action<GameObject> close)
	{
		var store = Store(parent, "diamondStoreUI", close);
		// Five children named "1" to "5", each holding a buyButton with DiamondCT; the pack number
		// exists only in the parent's name.
		for (int pack = 1; pack <= 5; pack++) Button(Go(store, pack + ""), "buyButton").AddComponent<DiamondCT>();
		return store;
	}

	/// <summary>
	/// The buttons are assigned before the dialog is switched off, because ConfirmBuyCT wires them
	/// in its Start.
	/// </summary>
	static ConfirmBuyCT ConfirmDialog(GameObject parent)
	{
		var confirm = Add<ConfirmBuyCT>(parent, "myConfirmBuyCT");
		confirm.confirmButton = Button(confirm.gameObject, "confirmButton");
		confirm.cancelButton = Button(confirm.gameObject, "cancelButton");
		confirm.gameObject.active = false;
		return confirm;
	}

	static void MainMenu()
	{
		SceneSwitch sceneSwitch;
		var root = Root(out sceneSwitch);
		var main = root.AddComponent<MainButtonClick>();
		var teach = root.AddComponent<TeachCT>();
		root.AddComponent<MoreGameCT>();
		// MainButtonClick gets the root's SceneSwitch to change screens and scenes.
		main.sceneswitch = sceneSwitch;

		var topBar = Go(root, "topBar");
		main.coinNumber = Label(topBar, "coinNumber");
		// The coin label is where coin flights land, and landing refreshes totals through
		// MainButtonClick.updateCoin_Dia; the diamond label below uses DiamondFlyAction, which has
		// its own Awake and static Instance.
		main.coinNumber.gameObject.AddComponent<MoneyFlyAction>();
		main.diamondNumber = Label(topBar, "diamondNumber");
		main.diamondNumber.gameObject.AddComponent<DiamondFlyAction>();
		main.coinPlusButton = Button(topBar, "coinPlusButton");
		main.diamondPlusButton = Button(topBar, "diamondPlusButton");
		EnergyBar(topBar);

		// The target screen lies beneath mainUI: hiding mainUI uncovers it.
		main.targetUI = Go(root, "targetUI");
		main.targetReturnButton = Button(main.targetUI, "targetReturnButton");
		var bonus = Add<DailyBonusCT>(Add<UIPanel>(main.targetUI, "dailyBonusPanel").gameObject, "dailyBonus");
		var bonusRow = Add<UIWidget>(bonus.gameObject, "bonusRow").gameObject;
		// Buttons "1" to "7" fill bonusButton[0] to [6], so day 7 sits at index 6, the same 0 to 6
		// range that Platform.GetBonusCount returns; each button gets a widgetAdapt with its place
		// in a row of seven, plus "Done" and "TodayReward" children.
		for (int day = 1; day <= 7; day++)
		{
			var dayButton = Button(bonusRow, day + "");
			dayButton.AddComponent<UISprite>();
			var adapt = dayButton.AddComponent<widgetAdapt>();
			adapt.itemNumber = day;
			adapt.lineCount = 7;
			Go(dayButton, "Done");
			Go(dayButton, "TodayReward");
			bonus.bonusButton[day - 1] = dayButton;
		}
		var tasks = Add<DailyTaskCT>(main.targetUI, "dailyTaskPanel");
		// Per UIPanel, z is the clip region's width, so this sets it to 600 while its height stays
		// the screen's.
		tasks.gameObject.AddComponent<UIPanel>().baseClipRegion.z = 600;
		tasks.myGrid = Add<UIGrid>(tasks.gameObject, "myGrid").gameObject;
		// The task row is a template kept outside the scene's roots, not a child of the grid.
		tasks.myPrefab = TaskRow();
		var video = Add<VideoAdsCT>(main.targetUI, "videoAdsButton");
		video.gameObject.AddComponent<BoxCollider>();
		video.gameObject.AddComponent<UISprite>();
		// TweenScale makes the video button pulse between scale 1 and 1.1 while it is enabled.
		video.myTween = video.gameObject.AddComponent<TweenScale>();
		video.diamondUI = main.diamondNumber.gameObject;
		video.rewardShowUI = Go(main.targetUI, "rewardShowUI", false);
		Button(video.rewardShowUI, "rewardCloseButton", video.closeRewardUI);

		main.mainUI = Go(root, "mainUI");
		main.optionButton = Button(main.mainUI, "optionButton");
		main.saleButton = Button(main.mainUI, "saleButton");
		main.moreGameButton = Button(main.mainUI, "moreGameButton");
		main.quickGameButton = Button(main.mainUI, "quickGameButton");
		main.challengeButton = Button(main.mainUI, "challengeButton");
		main.targetButton = Button(main.mainUI, "targetButton");
		main.targetPoint = Add<UISprite>(main.targetButton, "targetPoint");
		main.targetPoint.spriteName = "hongdian";
		// A sprite with enabled false is left out of look's output, so the red dot shows only once
		// something enables it.
		main.targetPoint.enabled = false;

		main.shezhiUI = Go(root, "shezhiUI", false);
		main.soundsEffect = Add<UISlider>(main.shezhiUI, "soundsEffect");
		// The slide command sets a slider's value and then calls onChange, so these handlers run
		// on each slide.
		main.soundsEffect.onChange = main.onChangeSound;
		main.musicBackground = Add<UISlider>(main.shezhiUI, "musicBackground");
		main.musicBackground.onChange = main.onChangeMusic;
		main.creditsButton = Button(main.shezhiUI, "creditsButton");
		main.optionReturnButton = Button(main.shezhiUI, "optionReturnButton");
		main.optionReturnButton.AddComponent<optionCloseButton>();
		main.creditsUI = Go(root, "creditsUI", false);
		Button(main.creditsUI, "creditsReturnButton", main.creditsReturnButton);
		main.saleUI = Go(root, "saleUI", false);
		Button(main.saleUI, "saleBuyButton", main.showWifiLessUI);
		main.tankuangUI = Go(root, "tankuangUI", false);
		main.easyButton = Button(main.tankuangUI, "easyButton1");
		main.normalButton = Button(main.tankuangUI, "normalButton2");
		main.difficultButton = Button(main.tankuangUI, "difficultButton3");
		main.legendButton = Button(main.tankuangUI, "legendButton4");
		Button(main.tankuangUI, "quickReturnButton", main.qucikButtonReturn);
		// The main menu closes its stores through MainButtonClick and ignores the store that is
		// passed in.
		main.coinStoreUI = Store(root, "coinStoreUI", store => main.coinStoreClose());
		main.diamondStoreUI = DiamondStore(root, store => main.diamondStoreClose());

		var exit = Add<ExitUICT>(root, "exitUI");
		main.exitUI = exit.gameObject;
		main.exitHasAd = Go(main.exitUI, "exitHasAd");
		main.exitNoAd = Go(main.exitUI, "exitNoAd");
		Button(main.exitUI, "exitMoreGameButton", exit.moreGameButton);
		Button(main.exitUI, "exitGameButton", exit.exitGameButton);
		Button(main.exitUI, "noExitGameButton", exit.noExitGameButton);
		main.exitUI.active = false;
		main.wifiLessUI = Go(root, "wifiLessUI", false);
		Button(main.wifiLessUI, "wifiLessReturnButton", main.wifiLessReturn);
		// NoEnergyUI's Start wires noEnergyCloseButton, so that button gets no action here.
		var noEnergy = root.AddComponent<NoEnergyUI>();
		noEnergy.noEnergyUI = Go(root, "noEnergyUI", false);
		noEnergy.closeButton = Button(noEnergy.noEnergyUI, "noEnergyCloseButton");
		main.myConfirmBuyCT = ConfirmDialog(root);

		// The guide objects are built hidden; the guide's clicks go to TeachCT.
		teach.challengeCT = Go(root, "challengeCT", false);
		teach.firstComeCT = Button(root, "firstComeCT", teach.firstComeClick);
		teach.firstComeCT.active = false;
		teach.quickGameCT = Button(root, "quickGameCT", teach.quickGameClick);
		teach.quickGameCT.active = false;
	}

	// The daily task row, an asset outside the scene.
	static GameObject TaskRow()
	{
		var row = Go(null, "dailyTaskRow");
		// Taking the row out of Engine.roots keeps it out of the scene tree, so look never prints
		// it, and it serves only as a template to be copied.
		Engine.roots.Remove(row);
		row.AddComponent<UISprite>();
		var show = row.AddComponent<DailyTaskShow>();
		show.childName = Label(row, "childName");
		show.dailyTaskShowNumber = Label(row, "dailyTaskShowNumber");
		show.rewardType = Add<UISprite>(row, "rewardType");
		show.rewardNumber = Label(row, "rewardNumber");
		show.collectButton = Button(row, "collectButton");
		return row;
	}

	static void ChooseMenu()
	{
		SceneSwitch sceneSwitch;
		var root = Root(out sceneSwitch);
		var chooseRoot = root.AddComponent<ChooseMenuRoot>();
		var topBar = root.AddComponent<MenuButtonClick>();
		var teach = root.AddComponent<TeachCT>();
		var training = root.AddComponent<TeamTraning>();
		var property = root.AddComponent<FourProperty>();
		EnergyBar(Go(root, "topBar"));

		training.myChooseMenuRoot = chooseRoot;
		training.maleTeamButton = Button(root, "maleTeamButton");
		training.chooseMaleTeam = Go(training.maleTeamButton, "chooseMaleTeam");
		training.femaleTeamButton = Button(root, "femaleTeamButton");
		training.chooseFemaleTeam = Go(training.femaleTeamButton, "chooseFemaleTeam");
		training.maleTrainButton = Button(root, "maleTrainButton");
		training.maleTrainWord = Label(training.maleTrainButton, "maleTrainWord", "Train");
		training.femaleTrainButton = Button(root, "femaleTrainButton");
		training.femaleTrainWord = Label(training.femaleTrainButton, "femaleTrainWord", "Train");
		var stats = Go(root, "fourProperty");
		// Labels 0 to 3 show the chosen team's four stats, which FourProperty.setMyValue reads
		// from stat i*2 for the male team or i*2+1 for the female team.
		for (int i = 0; i < 4; i++)
		{
			property.propertyLabel[i] = Label(stats, "propertyLabel" + i);
			property.effectLabel[i] = Label(stats, "effectLabel" + i);
		}

		// The choose menu has no MainButtonClick, so its stores close by switching themselves off
		// along with their children.
		topBar.coinStoreUI = Store(root, "coinStoreUI", store => store.SetActiveRecursively(false));
		topBar.diamondStoreUI = DiamondStore(root, store => store.SetActiveRecursively(false));
		chooseRoot.myConfirmBuyCT = ConfirmDialog(root);
		teach.chooseCountry = Button(root, "chooseCountry", teach.chooseCountryClick);
		teach.chooseCountry.active = false;
		teach.chooseCountryHand = Go(root, "chooseCountryHand", false);
	}

	// NGUI's inventory demo: a database, a hero whose items are equipped at start, and the equipment slots.
	static void Inventory()
	{
		var root = Go(null, "inventory");
		var database = Add<InvDatabase>(root, "database");
		// The slots line up with the names in order: items.Count is read before each Add, so it
		// equals the new item's index and ID. Sword and Axe are Weapon, Shield is Shield, Armor is
		// Body and Helmet is Head.
		var slots = new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Head, InvBaseItem.Slot.Weapon };
		foreach (string name in new[] { "Sword", "Shield", "Armor", "Helmet", "Axe" })
			database.items.Add(new InvBaseItem { name = name, slot = slots[database.items.Count] });
		var equipment = Add<InvEquipment>(root, "hero");
		// IDs 0, 2 and 3 equip Sword, Armor and Helmet at start.
		equipment.gameObject.AddComponent<EquipItems>().itemIDs = new[] { 0, 2, 3 };
		Button(root, "equipRandomItem").AddComponent<EquipRandomItem>().equipment = equipment;
		// Only the first four slots get a UI, Weapon, Shield, Body and Head, named "WeaponSlot"
		// and so on; the repeated Weapon at index 4 is skipped.
		for (int i = 0; i < 4; i++)
		{
			var slot = slots[i];
			var slotUI = Button(root, slot + "Slot").AddComponent<UIEquipmentSlot>();
			slotUI.equipment = equipment;
			slotUI.slot = slot;
			slotUI.label = Label(slotUI.gameObject, "label");
		}
	}

	public static void Start()
	{
		// Scenes are registered as builders keyed by name; the loading scene is just a root and a
		// label, and the root's SceneSwitch then moves on to PlayingData.toScene.
		Engine.scenes[SceneSwitch.mainMenu] = MainMenu;
		Engine.scenes[SceneSwitch.chooseMenu] = ChooseMenu;
		Engine.scenes[PlayingData.loadingScene] = () => { SceneSwitch sceneSwitch; Label(Root(out sceneSwitch), "loading", "Loading..."); };
		Engine.scenes["inventory"] = Inventory;
		Application.LoadLevel(SceneSwitch.mainMenu);
		// Frames run until the engine reports nothing more to do, which includes settling the main
		// menu load.
		while (Engine.Frame(step)) { }
	}

	/// <summary>
	/// Prints active objects depth first, indented two spaces per level, and skips inactive
	/// subtrees whole. Label text appears in quotes, named sprites that are enabled in parentheses,
	/// and slider values in brackets using the invariant culture, as in soundsEffect [0.5].
	/// </summary>
	static void Look(Transform t, string indent)
	{
		if (!t.gameObject.activeInHierarchy) return;
		string line = indent + t.name;
		foreach (Component w in t.gameObject.components)
		{
			if (w is UILabel) line += " \"" + ((UILabel)w).text + "\"";
			if (w is UISprite && ((UISprite)w).enabled && ((UISprite)w).spriteName != null) line += " (" + ((UISprite)w).spriteName + ")";
			if (w is UISlider) line += " [" + ((UISlider)w).value.ToString(CultureInfo.InvariantCulture) + "]";
		}
		Console.WriteLine(line);
		foreach (Transform child in t) Look(child, indent + "  ");
	}

	public static void Command(string line)
	{
		Console.WriteLine("> " + line);
		// Words are split on single spaces, so the path and value must not hold spaces.
		string[] words = line.Trim().Split(' ');
		// GameObject.Find matches only active objects, so a hidden screen's buttons report "no
		// active object".
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		if ((words[0] == "click" || words[0] == "slide") && target == null) Console.WriteLine("no active object " + words[1]);
		else if (words[0] == "click" && (target.collider == null || !target.collider.enabled)) Console.WriteLine(words[1] + " takes no clicks: its collider is off");
		else if (words[0] == "click") target.SendMessage("OnClick");
		else if (words[0] == "slide")
		{
			UISlider slider = target.GetComponent<UISlider>();
			slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
			// onChange is called by hand after setting the value, standing for the call a drag
			// would make.
			slider.onChange();
		}
		else if (line == "key escape") Input.keyUp = KeyCode.Escape;
		else if (words[0] == "wait") for (int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / step); frames > 1; frames--) Engine.Frame(step);
		else if (words[0] == "look") foreach (GameObject root in Engine.roots.ToArray()) Look(root.transform, "");
		else if (words[0] == "load") Application.LoadLevel(words[1]);
		else if (words[0] == "offline" || words[0] == "online") Application.internetReachability = words[0] == "online" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		else if (words[0] == "quit") Application.Quit();
		else Console.WriteLine("commands: click PATH, slide PATH VALUE, key escape, wait SECONDS, look, load SCENE, offline, online, quit");
		// A frame follows each command, and another after each scene that it loads.
		while (!Engine.quit && Engine.Frame(step)) Input.keyUp = null;
		// Clearing keyUp here also covers the case where no frame ran, so an escape press is seen
		// by one frame only.
		Input.keyUp = null;
	}

	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
		// When input ends without a quit command, quitting still happens, the same as a typed
		// quit.
		if (!Engine.quit) Application.Quit();
	}
}
