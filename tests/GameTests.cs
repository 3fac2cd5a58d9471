/*
 * Plays the game end to end, one test per feature, each starting from the empty save and scene 0
 * that Play prepares. Tests pass through the menu (0), map (1), level (2), result screen (3) and
 * inventory example (4) using Host clicks, drags and waits. They then check labels, sprite names,
 * panel positions and saved PlayerPrefs keys; an open panel sits at the origin.
 */
using System.Linq;
using UnityEngine;
using Xunit;

//每项工作一个测试，从第 0 关开始
public class GameTests : Play
{
	[Fact]
	public void FirstLaunchSetsUpANewPlayerAndALaterOneKeepsTheSave()
	{
		Assert.Equal("Unlock", PlayerPrefs.GetString("pipe_status_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("game_section"));
		Assert.Equal("SpritePipe1", PlayerPrefs.GetString("current_game_section_1"));
		Assert.Equal("SpritePipe1", PlayerPrefs.GetString("last_game_section"));
		Assert.Equal(60, PlayerPrefs.GetInt("player_physical"));
		Assert.Equal("0", PlayerPrefs.GetString("treasure_time"));
		// A second Host.Start must leave the saved 30 in place instead of resetting stamina to 60.
		PlayerPrefs.SetInt("player_physical", 30);
		Host.Start();
		Assert.Equal(30, PlayerPrefs.GetInt("player_physical"));
	}

	[Fact]
	public void StartAndPipeOpenTheMap()
	{
		Host.Click("ButtonStart");
		Assert.Equal(1, Application.loadedLevel);
		Host.Load(0);
		Host.Click("ButtonPipe");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ProducersGreetInTurnUntilClosed()
	{
		Host.Click("ButtonProducers");
		Assert.Equal(Vector3.zero, Position("SpriteProducersBG"));
		Assert.Equal(new[] { "恭喜发财" }, GameObject.Find("HUDText1").GetComponent<HUDText>().texts);
		// After 3.2 seconds the first text has expired and the greeting has moved on to HUDText2,
		// then to HUDText3.
		Host.Wait(3.2f);
		Assert.Empty(GameObject.Find("HUDText1").GetComponent<HUDText>().texts);
		Assert.Equal(new[] { "恭喜发财" }, GameObject.Find("HUDText2").GetComponent<HUDText>().texts);
		Host.Wait(4);
		Assert.Equal(new[] { "别摸我，我的绷带两千多！" }, GameObject.Find("HUDText3").GetComponent<HUDText>().texts);
		Host.Click("ButtonProducersClose");
		Assert.Equal(new Vector3(200, 2000, 0), Position("SpriteProducersBG"));
		// Closing moves the panel off; five seconds later HUDText3 and HUDText4 are empty, so no
		// greeting follows the close.
		Host.Wait(5);
		Assert.Empty(GameObject.Find("HUDText3").GetComponent<HUDText>().texts);
		Assert.Empty(GameObject.Find("HUDText4").GetComponent<HUDText>().texts);
	}

	[Fact]
	public void MapShowsTheChapterItsPipesTheGemsAndMovesTheHero()
	{
		// Section 7 places the map on chapter 2, whose pipe 1 is section 6: cleared section 6
		// shows icon 1, unlocked section 7 icon 2 and unset section 8 icon 3.
		PlayerPrefs.SetInt("game_section", 7);
		PlayerPrefs.SetString("pipe_status_6", "Clearance");
		PlayerPrefs.SetString("pipe_status_7", "Unlock");
		PlayerPrefs.SetString("current_game_section_1", "SpritePipe2");
		PlayerPrefs.SetInt("player_gold", 500);
		PlayerPrefs.SetInt("player_gen3", 12);
		Host.Click("ButtonStart");
		Assert.Equal("500", Text("LabelGold"));
		Assert.Equal("60", Text("LabelPhysical"));
		Assert.Equal("第二章（公主被绑架！）", Text("LabelLevelName"));
		Assert.StartsWith("小镇的英雄们", Text("LabelLevelDesc"));
		Assert.Equal("12", Text("LabelGen3"));
		Assert.Equal("6", GameObject.Find("SpritePipe1").transform.Find("LabelPipeNumber").GetComponent<UILabel>().text);
		Assert.Equal("button_chapter_icon_1", Sprite("SpritePipe1").spriteName);
		Assert.Equal("button_chapter_icon_2", Sprite("SpritePipe2").spriteName);
		Assert.Equal("button_chapter_icon_3", Sprite("SpritePipe3").spriteName);
		// Locked pipe 3 keeps the map loaded; after 1.1 seconds the hero stands on the saved
		// current pipe 2.
		Host.Click("SpritePipe3");
		Assert.Equal(1, Application.loadedLevel);
		Host.Wait(1.1f);
		Assert.Equal(Position("SpritePipe2"), Position("SpriteHero"));
	}

	[Fact]
	public void ADoneTaskIsClaimedFor200GoldAndTheNextShows()
	{
		// Clearing pipe 1 makes the first task claimable; claiming adds 200 gold, shows the next
		// task as not yet claimable and turns the SpriteTask marker off.
		PlayerPrefs.SetString("pipe_status_1", "Clearance");
		Host.Click("ButtonStart");
		Host.Click("ButtonTask");
		Assert.True(Sprite("SpriteTask").enabled);
		Assert.Equal("完成副本1-1", Text("LabelRewards1"));
		Assert.Equal("buton_task_awark", Sprite("SpriteRewards1").spriteName);
		Host.Click("SpriteRewards1");
		Assert.Equal("200", Text("LabelGold"));
		Assert.Equal(200, PlayerPrefs.GetInt("player_gold"));
		Assert.Equal("完成副本1-2", Text("LabelRewards1"));
		Assert.Equal("image_task_unawark", Sprite("SpriteRewards1").spriteName);
		Assert.False(Sprite("SpriteTask").enabled);
	}

	[Fact]
	public void EnteringALevelCostsSixStamina()
	{
		Host.Click("ButtonStart");
		// Entering pipe 1 loads scene 2 and spends 6 stamina, 60 - 6 = 54, without advancing
		// game_section.
		Host.Click("SpritePipe1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(54, PlayerPrefs.GetInt("player_physical"));
		Assert.Equal(1, PlayerPrefs.GetInt("game_section"));
	}

	[Fact]
	public void BuyingStaminaCosts300GoldAndRefills()
	{
		// Half stamina with 350 gold shows the buy sprite as available; buying refills to 60 and
		// leaves 350 - 300 = 50.
		PlayerPrefs.SetInt("player_physical", 30);
		PlayerPrefs.SetInt("player_gold", 350);
		Host.Click("ButtonStart");
		Host.Click("ButtonPhysical");
		Assert.Equal(Vector3.zero, Position("PanelPhysical"));
		Assert.Equal("button_strength_buy", Sprite("SpritePhysical").spriteName);
		Host.Click("SpritePhysical");
		Assert.Equal("60", Text("LabelPhysical"));
		Assert.Equal(60, PlayerPrefs.GetInt("player_physical"));
		Assert.Equal("50", Text("LabelGold"));
		Assert.Equal(50, PlayerPrefs.GetInt("player_gold"));
		Host.Click("ButtonClosePhysical");
		Assert.Equal(new Vector3(2000, 0, 0), Position("PanelPhysical"));
	}

	[Fact]
	public void TheChestGives100GoldThenCountsDown()
	{
		// A new save's chest time "0" makes the chest ready at once; it pays 100 gold, and a frame
		// later the reward and aperture hide and the countdown text shows.
		Host.Click("ButtonStart");
		Host.Click("ButtonTreasure");
		Assert.True(Sprite("SpriteAperture").enabled);
		Host.Click("SpriteTreasureRewards");
		Assert.Equal("100", Text("LabelGold"));
		Assert.Equal(100, PlayerPrefs.GetInt("player_gold"));
		Assert.Equal("获得金币 100", Text("LabelTreasureGold"));
		Host.Wait(0.02f);
		Assert.False(Sprite("SpriteTreasureRewards").enabled);
		Assert.False(Sprite("SpriteAperture").enabled);
		Assert.EndsWith("每个6小时，可以领取一次", Text("LabelTime"));
	}

	[Fact]
	public void PanelsOpenOverTheBackgroundAndTheMapReloads()
	{
		PlayerPrefs.SetString("current_game_section_1", "SpritePipe2");
		Host.Click("ButtonStart");
		// Each panel opens at the origin with the transparent background, and its own close button
		// moves both to (2000, 0, 0).
		foreach (string panel in new[] { "Skill", "Task", "Treasure", "Store", "IAP" })
		{
			Host.Click("Button" + panel);
			Assert.Equal(Vector3.zero, Position("Panel" + panel));
			Assert.Equal(Vector3.zero, Position("SpriteTransparentBG"));
			Host.Click("ButtonClose" + panel);
			Assert.Equal(new Vector3(2000, 0, 0), Position("Panel" + panel));
			Assert.Equal(new Vector3(2000, 0, 0), Position("SpriteTransparentBG"));
		}
		Host.Click("ButtonTask");
		Host.Click("ButtonClose");
		Assert.Equal(new Vector3(2000, 0, 0), Position("PanelTask"));
		SkeletonAnimation hero = GameObject.Find("SpriteHero").GetComponent<SkeletonAnimation>();
		// With pipe 2 current, clicking pipe 1 loops the Lee_Cong animation and records pipe 2 as
		// last_game_section.
		Host.Click("SpritePipe1");
		Assert.Equal("Lee_Cong", hero.AnimationName);
		Assert.True(hero.loop);
		Assert.Equal("SpritePipe2", PlayerPrefs.GetString("last_game_section"));
	}

	[Fact]
	public void TheBoardHas49GemsAndTheLevelsMovesAndHP()
	{
		EnterLevel();
		// Tiles are found by index 1 to 49; each shows its atlas sprite for its gem type, and the
		// board must hold more than one type.
		Tile[] tiles = Enumerable.Range(1, 49).Select(At).ToArray();
		Assert.All(tiles, tile => Assert.Equal(tile._atlasName[tile.GetGemType()], tile.GetComponent<UISprite>().spriteName));
		Assert.True(tiles.Select(tile => tile.GetGemType()).Distinct().Count() > 1);
		Assert.Equal("8", Text("LabelTheyCount"));
		Assert.Equal("1810/1810", Text("LabelBossHP"));
	}

	[Fact]
	public void DraggingLinksNeighboursOfOneColourAndDimsTheOthers()
	{
		EnterLevel();
		// Only tiles 1, 2 and 20 are type 0. Dragging 1 onto 2 numbers both and draws tile 2's
		// cable 6, the one for a previous tile one index lower; other-type tile 3 fades to 0.648
		// alpha while tile 20 stays at 1.
		for (int i = 1; i <= 49; i++) At(i).InitTile(i == 1 || i == 2 || i == 20 ? 0 : 1, i);
		Host.Press("SpriteTile1");
		Host.Move("SpriteTile2");
		Assert.Equal("1", Number(At(1)));
		Assert.Equal("2", Number(At(2)));
		Assert.Equal("button_blue_icon_c", Sprite("SpriteTile2").spriteName);
		Assert.True(Drawn(At(2), 6));
		Assert.Equal(0.648f, At(3).GetComponent<TweenAlpha>().to);
		Assert.Equal(1, At(20).GetComponent<TweenAlpha>().to);
		// Tile 20 is not next to tile 2, so it is not linked; moving back onto tile 1 unlinks tile
		// 2, clearing its cable and sprite.
		Host.Move("SpriteTile20");
		Assert.False(At(20).GetMove());
		Host.Move("SpriteTile1");
		Assert.False(At(2).GetMove());
		Assert.False(Drawn(At(2), 6));
		Assert.Equal("button_blue_icon_a", Sprite("SpriteTile2").spriteName);
		Host.Release();
	}

	[Fact]
	public void AChainOfThreeStrikesTheBoss()
	{
		EnterLevel();
		// Three type-0 gems deal 3 × 50 = 150, so 1810 drops to 1660 and one of the 8 moves is
		// used.
		Chain(0, 1, 2, 3);
		Assert.Equal("1660/1810", Text("LabelBossHP"));
		Assert.Equal(1660f / 1810, GameObject.Find("SpriteBossHP").GetComponent<UISlider>().value);
		Assert.Equal("7", Text("LabelTheyCount"));
		Assert.Equal(6 / 9f, GameObject.Find("SpriteSkillBlue").transform.Find("Sprite1").GetComponent<UISprite>().fillAmount);
		SkeletonAnimation hero = GameObject.Find("SpriteHero").GetComponent<SkeletonAnimation>();
		Assert.Equal("Lee_Atk", hero.AnimationName);
		// The damage text and the moved hit sprite appear within 0.7 seconds; 1.5 seconds later
		// the hero is idle and both are reset.
		Host.Wait(0.7f);
		Assert.Equal("-150", Text("LabelBossDamage"));
		Assert.NotEqual(new Vector3(372, 424, 0), Position("SpriteBossHitted"));
		Host.Wait(1.5f);
		Assert.Equal("Lee_Idle", hero.AnimationName);
		Assert.Equal(string.Empty, Text("LabelBossDamage"));
		Assert.Equal(new Vector3(372, 424, 0), Position("SpriteBossHitted"));
	}

	[Fact]
	public void BeatingTheBossClearsTheLevelAndSavesTheRewards()
	{
		EnterLevel();
		// One move over all 49 type-2 gems beats the boss: pipe 1 is cleared, pipe 2 becomes
		// unlocked and current, and 49 type-2 gems, 100 gold and 7 of 8 moves are recorded.
		Chain(2, Snake());
		Host.Wait(1.5f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal("Clearance", PlayerPrefs.GetString("pipe_status_1"));
		Assert.Equal("Unlock", PlayerPrefs.GetString("pipe_status_2"));
		Assert.Equal(2, PlayerPrefs.GetInt("game_section"));
		Assert.Equal("SpritePipe2", PlayerPrefs.GetString("current_game_section_1"));
		Assert.Equal(49, PlayerPrefs.GetInt("player_gen2"));
		Assert.Equal(100, PlayerPrefs.GetInt("player_gold"));
		Assert.Equal("7", Text("LabelThey"));
		Host.Click("ButtonReturn");
		Host.Wait(1.1f);
		Assert.Equal("100", Text("LabelGold"));
		Assert.Equal("49", Text("LabelGen2"));
		Assert.Equal("button_chapter_icon_1", Sprite("SpritePipe1").spriteName);
		Assert.Equal(Position("SpritePipe2"), Position("SpriteHero"));
	}

	[Fact]
	public void PauseContinuesOrExitsToTheMap()
	{
		EnterLevel();
		Host.Click("SpriteClose");
		Assert.Equal(Vector3.zero, Position("PanelSuspended"));
		Host.Click("SpriteContinue");
		Assert.Equal(new Vector3(2000, 1000, 0), Position("PanelSuspended"));
		Host.Click("SpriteClose");
		Host.Click("SpriteExit");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void RunningOutOfMovesShowsTheLoseResult()
	{
		EnterLevel();
		// Eight three-gem chains with types 0 to 4, then 0 to 2, use every move: types 0 and 2
		// collect 6 gems each and type 4 collects 3. The loss still pays 100 gold and saves gem
		// counts but leaves pipe 1 unlocked.
		for (int move = 0; move < 8; move++) Chain(move % 5, 1, 2, 3);
		Host.Wait(1.5f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal("Unlock", PlayerPrefs.GetString("pipe_status_1"));
		Assert.Equal(100, PlayerPrefs.GetInt("player_gold"));
		Assert.Equal(6, PlayerPrefs.GetInt("player_gen0"));
		Assert.Equal("imgae_success_bg1", Sprite("SpriteBG").spriteName);
		Assert.Equal("image_reward_bg2", Sprite("SpriteReward").spriteName);
		Assert.Equal(new Vector3(1000, 1000, 0), Position("SpriteGold"));
		Assert.False(GameObject.Find("LabelThey").GetComponent<UILabel>().enabled);
		Assert.False(Sprite("SpriteAperture").enabled);
		Assert.Equal("x6", Text("LabelGen2"));
		Assert.Equal("x3", Text("LabelGen4"));
		Host.Click("ButtonRewards");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TheInventoryExampleEquipsItems()
	{
		// Scene 4 equips items 1 and 2 within a frame and no EquipItems remains on Hero;
		// ButtonEquip adds a third item.
		Host.Load(4);
		Host.Wait(0.02f);
		InvEquipment equipment = GameObject.Find("Hero").GetComponent<InvEquipment>();
		Assert.Equal(new[] { 1, 2 }, equipment.equipped.Select(item => item.id));
		Assert.InRange(equipment.equipped[1].itemLevel, 5, 15);
		Assert.Null(GameObject.Find("Hero").GetComponent<EquipItems>());
		Host.Click("ButtonEquip");
		Assert.Equal(3, equipment.equipped.Count);
	}
}
