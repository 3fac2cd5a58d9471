// 宿主的场景：五个关卡在代码里摆放物体、挂组件、接上按钮和补间动画的结束处理，代替没有写出的 .unity 场景
using System;
using UnityEngine;

/// <summary>
/// Each method builds one level in code and is run by Application.Play while Awake is held back, so
/// every field wired here is set before any new component's Awake runs.
/// </summary>
public static class Levels
{
	/// <summary>
	/// The object joins the list GameObject.Find searches as soon as it is constructed; the
	/// position is set after parenting, so it is relative to the parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static T Make<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : Component, new()
	{
		return Make(name, parent, x, y).AddComponent<T>();
	}

	//能点的图片：碰撞体加按钮
	static UISprite Button(string name, GameObject parent, Action onClick, float x = 0, float y = 0)
	{
		UISprite sprite = Make<UISprite>(name, parent, x, y);
		sprite.gameObject.AddComponent<BoxCollider>().size = new Vector3(78, 42, 0);
		sprite.gameObject.AddComponent<UIButton>().onClick = onClick;
		return sprite;
	}

	/// <summary>
	/// Names count up from first: Labels("LabelGen", 0, 5) gives LabelGen0 to LabelGen4, and
	/// Labels("LabelRewards", 1, 3) gives LabelRewards1 to LabelRewards3.
	/// </summary>
	static UILabel[] Labels(string name, int first, int count, GameObject parent = null)
	{
		UILabel[] labels = new UILabel[count];
		for (int i = 0; i < count; i++) labels[i] = Make<UILabel>(name + (first + i), parent);
		return labels;
	}

	//第 0 关：主菜单
	public static void Menu()
	{
		Make<GameConfig>("GameConfig");
		GameObject root = Make("Main");
		Main main = root.AddComponent<Main>();
		ListeningMain listening = root.AddComponent<ListeningMain>();
		main._producers = Make<Producers>("Producers", root);
		main._producers._hudText = new HUDText[4];
		for (int i = 0; i < 4; i++) main._producers._hudText[i] = Make<HUDText>("HUDText" + (i + 1), main._producers.gameObject);
		main._producersBG = Make<UISprite>("SpriteProducersBG", root, 200, 2000);
		Button("ButtonStart", root, main.StartGame);
		Button("ButtonProducers", root, main.ProducerList);
		Button("ButtonProducersClose", main._producersBG.gameObject, main.EndProducerList);
		Button("ButtonPipe", root, listening.OnPipe);
	}

	//第 1 关：地图
	public static void Home()
	{
		Home home = Make<Home>("Home");
		GameObject root = Make("Listening");
		ListeningControl listening = root.AddComponent<ListeningControl>();
		// Home and ListeningControl hold the same label objects, so a change made through either
		// shows in both.
		home._labelGold = listening._labelGold = Make<UILabel>("LabelGold");
		home._labelPhysical = listening._labelPhysical = Make<UILabel>("LabelPhysical");
		home._labelLevelName = Make<UILabel>("LabelLevelName");
		home._labelLevelDesc = Make<UILabel>("LabelLevelDesc");
		home._player_gen = Labels("LabelGen", 0, 5);
		home._SpriteTask = Make<UISprite>("SpriteTask");
		home._hero = Make<UISprite>("SpriteHero");
		home._hero.gameObject.AddComponent<SkeletonAnimation>();
		// The hero's position tween calls ListeningControl.TweenTest when it ends; like every
		// tween here it stays still until played.
		home._hero.gameObject.AddComponent<TweenPosition>().onFinished = listening.TweenTest;
		Make<UISprite>("Sprite1", null, 0, -300).gameObject.AddComponent<TweenPosition>().to = new Vector3(0, -250, 0);
		listening._SpriteTransparentBG = Make<UISprite>("SpriteTransparentBG", root, 2000);
		//各面板与打开、关闭的按钮
		string[] names = { "Skill", "Task", "Treasure", "Store", "IAP", "Physical" };
		// Names, open handlers and close handlers match by index, and the panel fields below take
		// panels in the same order, so all four must change together.
		Action[] opens = { listening.OnSkill, listening.OnTask, listening.OnTreasure, listening.OnStore, listening.OnIAP, listening.OnPhysical };
		Action[] closes = { listening.OnCloseSkill, listening.OnCloseTask, listening.OnCloseTreasure, listening.OnCloseStore, listening.OnCloseIAP, listening.OnClosePhysical };
		UIPanel[] panels = new UIPanel[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// Panels sit under Listening at x 2000; each close button is a child of its panel,
			// while the open buttons are root objects.
			panels[i] = Make<UIPanel>("Panel" + names[i], root, 2000);
			Button("Button" + names[i], null, opens[i]);
			Button("ButtonClose" + names[i], panels[i].gameObject, closes[i]);
		}
		listening._PanelSkill = panels[0];
		listening._PanelTask = panels[1];
		listening._PanelTreasure = panels[2];
		listening._PanelStore = panels[3];
		listening._PanelIAP = panels[4];
		listening._PanelPhysical = panels[5];
		listening._SpritePhysical = Button("SpritePhysical", panels[5].gameObject, listening.OnAddPhysical);
		//购买按钮打开面板时才决定能不能点
		listening._SpritePhysical.GetComponent<BoxCollider>().size = Vector3.zero;
		// A root button of its own; Find matches exact names, so it never returns ButtonCloseSkill
		// and the like.
		Button("ButtonClose", null, listening.OnClose);
		//五个关卡入口
		home._SpritePipe = new UISprite[5];
		home._pipes = new Pipe[5];
		for (int i = 0; i < 5; i++)
		{
			// x = -300 + 150i and y alternates 0 and 100: SpritePipe1 at (-300, 0), SpritePipe2 at
			// (-150, 100), up to SpritePipe5 at (300, 0); all five share OnStartGame.
			UISprite sprite = home._SpritePipe[i] = Button("SpritePipe" + (i + 1), null, listening.OnStartGame, -300 + 150 * i, 100 * (i % 2));
			// All five children are named LabelPipeNumber, so of these Find reaches the one under
			// SpritePipe1 first.
			Make<UILabel>("LabelPipeNumber", sprite.gameObject);
			// Every Pipe shares the hero, the physical panel, its buy button and the physical
			// label, the same objects Home and ListeningControl hold.
			Pipe pipe = home._pipes[i] = sprite.gameObject.AddComponent<Pipe>();
			pipe._sprite = sprite;
			pipe._boxCollider = sprite.GetComponent<BoxCollider>();
			pipe._hero = home._hero;
			pipe._SpritePhysical = listening._SpritePhysical;
			pipe._labelPhysical = home._labelPhysical;
			pipe._PanelPhysical = listening._PanelPhysical;
		}
		//任务
		UILabel[] rewardLabels = Labels("LabelRewards", 1, 3, panels[1].gameObject);
		home._rewards = new Rewards[3];
		for (int i = 0; i < 3; i++)
		{
			UISprite sprite = Button("SpriteRewards" + (i + 1), panels[1].gameObject, null);
			Rewards rewards = home._rewards[i] = sprite.gameObject.AddComponent<Rewards>();
			rewards._SpriteRewards = sprite;
			rewards._LabelRewards = rewardLabels[i];
			rewards._home = home;
			rewards._labelGold = home._labelGold;
		}
		//宝箱
		UISprite chest = Button("SpriteTreasureRewards", panels[2].gameObject, null);
		Treasure treasure = chest.gameObject.AddComponent<Treasure>();
		treasure._SpriteRewards = chest;
		treasure._SpriteAperture = Make<UISprite>("SpriteAperture", chest.gameObject);
		treasure._SpriteTreasure = Make<UISprite>("SpriteTreasure", chest.gameObject);
		treasure._LabelTime = Make<UILabel>("LabelTime", chest.gameObject);
		treasure._LabelGold = Make<UILabel>("LabelTreasureGold", chest.gameObject);
		treasure._labelGold = home._labelGold;
	}

	//第 2 关：对战
	public static void Game()
	{
		GameObject grid = Make("PanelGrid");
		GameControl control = grid.AddComponent<GameControl>();
		GameListening listening = Make<GameListening>("GameListening");
		//七条线，每条七颗宝石的位置 LabelNumber1-7，上方 LabelNumber8 是补充宝石出生处
		for (int c = 1; c <= 7; c++)
		{
			GameObject line = Make("PanelLine" + c, grid);
			float x = -300 + 100 * (c - 1);
			// Columns are 100 apart, from x -300 to 300; LabelNumber1 to 7 share the tile
			// positions (y -300 to 300), and LabelNumber8 sits one step above at y 400.
			for (int s = 1; s <= 8; s++) Make<UILabel>("LabelNumber" + s, line, x, -300 + 100 * (s - 1));
			for (int s = 1; s <= 7; s++)
			{
				// Tiles are numbered column by column: column 2, row 3 gives 7 * 1 + 3 =
				// SpriteTile10, and the last is SpriteTile49.
				GameObject tile = Make<UISprite>("SpriteTile" + (7 * (c - 1) + s), line, x, -300 + 100 * (s - 1)).gameObject;
				tile.AddComponent<BoxCollider>().size = new Vector3(90, 90, 0);
				tile.AddComponent<Tile>();
				tile.AddComponent<TweenPosition>();
				tile.AddComponent<TweenAlpha>();
				// TweenTransform's from and to are left unset here, and its OnPlay reads from, so
				// both must be given before the tween is played.
				tile.AddComponent<TweenTransform>().onFinished = listening.OnSpriteButton;
				Make<UILabel>("LabelNumber", tile);
				// Eight PanelCable children per tile, each with a Renderer that starts enabled, so
				// Show lists them as drawn until one is turned off.
				for (int i = 1; i <= 8; i++) Make<UIPanel>("PanelCable" + i, tile).gameObject.AddComponent<Renderer>();
			}
		}
		Make<UILabel>("LabelTheyCount");
		foreach (string skill in new[] { "SpriteSkillBlue", "SpriteSkillGreen", "SpriteSkillPurple", "SpriteSkillRed", "SpriteSkillYellow" })
		{
			// All five skill sprites start at (-300, -500) with children Sprite1 and Sprite2; of
			// these, Find("Sprite1") reaches the blue one's first.
			GameObject sprite = Make<UISprite>(skill, null, -300, -500).gameObject;
			Make<UISprite>("Sprite1", sprite);
			Make<UISprite>("Sprite2", sprite);
		}
		Make<UISprite>("SpriteClose").gameObject.AddComponent<BoxCollider>().size = new Vector3(60, 60, 0);
		// The pause panel's three sprites, like SpriteClose, get colliders but no UIButton.
		control._panelSuspended = Make<UIPanel>("PanelSuspended", null, 2000, 1000);
		foreach (string name in new[] { "SpriteContinue", "SpriteExit", "SpriteSuspendedBG" })
		{
			Make<UISprite>(name, control._panelSuspended.gameObject).gameObject.AddComponent<BoxCollider>().size = new Vector3(78, 42, 0);
		}
		//对战：提示文字各有缩放动画，结束时清空
		MatchControl match = control._matchControl = Make<MatchControl>("MatchControl");
		UILabel[] labels = new UILabel[6];
		string[] names = { "LabelBossDamage", "LabelDesc1", "LabelCombo1", "LabelDesc2", "LabelCombo2", "LabelKill" };
		// Label names and end handlers pair by index; each label's TweenScale calls the matching
		// GameListening handler when it finishes.
		Action[] ends = { listening.TweenLabelBossDamage, listening.TweenLabelDesc1, listening.TweenLabelCombo1, listening.TweenLabelDesc2, listening.TweenLabelCombo2, listening.TweenLabelKill };
		for (int i = 0; i < 6; i++)
		{
			labels[i] = Make<UILabel>(names[i], match.gameObject);
			labels[i].gameObject.AddComponent<TweenScale>().onFinished = ends[i];
		}
		match._bossDamage = listening._LabelBossDamage = labels[0];
		match._desc1 = listening._LabelDesc1 = labels[1];
		match._combo1 = listening._LabelCombo1 = control._combo1 = labels[2];
		match._desc2 = listening._LabelDesc2 = labels[3];
		match._combo2 = listening._LabelCombo2 = control._combo2 = labels[4];
		match._kill = listening._LabelKill = labels[5];
		match._uiLabelBossHP = Make<UILabel>("LabelBossHP", match.gameObject);
		match._uiSpriteBossHP = Make<UISprite>("SpriteBossHP", match.gameObject);
		match._uiSpriteBossHP.gameObject.AddComponent<UISlider>();
		//英雄与 BOSS
		GameObject hero = Make("SpriteHero");
		hero.AddComponent<SkeletonAnimation>();
		HeroControl heroControl = match._heroControl = hero.AddComponent<HeroControl>();
		heroControl._boss = Make<UIPanel>("PanelBoss");
		// BossControl sits on PanelBoss and points back to MatchControl, which also holds it and
		// the hero control.
		BossControl boss = match._bossControl = heroControl._boss.gameObject.AddComponent<BossControl>();
		boss._matchControl = match;
		boss._bossHitted = listening._bossHitted = Make<UISprite>("SpriteBossHitted", null, 372, 424);
		TweenPosition hitted = boss._bossHitted.gameObject.AddComponent<TweenPosition>();
		hitted.from = new Vector3(372, 424, 0);
		hitted.to = new Vector3(392, 424, 0);
		// With the fixed 0.02 s frame and starting from 0, 0.33 s takes 17 Updates: after 16 the
		// factor is about 0.97, and the 17th clamps it to 1 and calls TweenHitted.
		hitted.duration = 0.33f;
		hitted.onFinished = listening.TweenHitted;
	}

	//第 3 关：结算
	public static void GameOver()
	{
		GameObject root = Make("GameOver");
		GameOver over = root.AddComponent<GameOver>();
		over._spriteBG = Make<UISprite>("SpriteBG", root);
		over._spriteReward = Make<UISprite>("SpriteReward", root);
		over._spriteGold = Make<UISprite>("SpriteGold", root);
		over._SpriteAperture = Make<UISprite>("SpriteAperture", root);
		over._labelThey = Make<UILabel>("LabelThey", root);
		over._gen = Labels("LabelGen", 0, 5, root);
		Button("ButtonReturn", root, over.OnReturn);
		Button("ButtonRewards", root, over.OnRewards);
	}

	//第 4 关：NGUI 的装备示例
	public static void Equip()
	{
		// Items are added before the deferred Awake runs, and that Awake puts the database into
		// InvDatabase.list, where FindByID looks.
		InvDatabase database = Make<InvDatabase>("Database");
		database.items.Add(new InvBaseItem { id = 1, name = "Sword", minItemLevel = 1, maxItemLevel = 10 });
		database.items.Add(new InvBaseItem { id = 2, name = "Shield", minItemLevel = 5, maxItemLevel = 15 });
		database.items.Add(new InvBaseItem { id = 3, name = "Helmet", minItemLevel = 10, maxItemLevel = 20 });
		GameObject hero = Make("Hero");
		InvEquipment equipment = hero.AddComponent<InvEquipment>();
		// IDs 1 and 2 are the Sword and Shield added above; the Helmet, ID 3, is in the database
		// but not listed.
		hero.AddComponent<EquipItems>().itemIDs = new[] { 1, 2 };
		GameObject button = Make("ButtonEquip");
		button.AddComponent<BoxCollider>().size = new Vector3(78, 42, 0);
		button.AddComponent<EquipRandomItem>().equipment = equipment;
	}
}
