/*
 * Checks the rules and edge cases behind each feature: tile links and their cables, damage with
 * combo and gauge bonus, line refills, a last-move win, the chapter wrap after pipe 5, task order,
 * stamina limits and the chest timer.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

//各项工作所依据的规则与分支
public class RuleTests : Play
{
	[Fact]
	public void DrawToLinksTheEightNeighboursEachWithItsCable()
	{
		EnterLevel();
		Tile tile = At(25);
		//前一颗的序号，连线
		int[,] neighbours = { { 31, 5 }, { 32, 4 }, { 33, 3 }, { 19, 1 }, { 18, 8 }, { 17, 7 }, { 26, 2 }, { 24, 6 } };
		for (int i = 0; i < 8; i++)
		{
			// Resetting before each try keeps earlier cables off; DrawTo(1, …) makes the tile
			// second in the chain, hence 2.
			tile.InitTile(0, 25);
			Assert.True(tile.DrawTo(1, neighbours[i, 0]));
			Assert.True(Drawn(tile, neighbours[i, 1]));
			Assert.Equal("2", Number(tile));
			Assert.Equal("button_blue_icon_c", tile.GetComponent<UISprite>().spriteName);
		}
		foreach (int far in new[] { 16, 20, 23, 27, 34, 11, 39 })
		{
			tile.InitTile(0, 25);
			Assert.False(tile.DrawTo(1, far));
			Assert.False(tile.GetMove());
			for (int cable = 1; cable <= 8; cable++) Assert.False(Drawn(tile, cable));
		}
	}

	[Fact]
	public void DamageIsGemsTimes50TimesComboPlus200WhenTheGaugeReaches9()
	{
		EnterLevel();
		//两颗的连线撤回，不算一步
		Chain(0, 1, 2);
		Assert.Equal("1810/1810", Text("LabelBossHP"));
		Assert.Equal("8", Text("LabelTheyCount"));
		Assert.Equal(string.Empty, Number(At(2)));
		Assert.Equal("button_blue_icon_a", At(2).GetComponent<UISprite>().spriteName);
		// 5 × 50 × 1.2 = 300, and 1810 - 300 = 1510.
		Chain(0, 1, 2, 3, 4, 5);
		Assert.Equal("1510/1810", Text("LabelBossHP"));
		Assert.Equal("Good", Text("LabelDesc1"));
		Assert.Equal("combo 1.2", Text("LabelCombo1"));
		Assert.Equal(4 / 9f, GameObject.Find("SpriteSkillBlue").transform.Find("Sprite1").GetComponent<UISprite>().fillAmount);
		// 4 × 50 = 200, plus 200 as the blue gauge fills: 1510 - 400 = 1110.
		Chain(0, 1, 2, 3, 4);
		Assert.Equal("1110/1810", Text("LabelBossHP"));
		Assert.Equal("Kill x200", Text("LabelKill"));
		Assert.Equal(1, GameObject.Find("SpriteSkillBlue").transform.Find("Sprite1").GetComponent<UISprite>().fillAmount);
		// 9 × 50 × 1.5 = 675, plus 200 makes 875, and 1110 - 875 = 235; three counted moves leave
		// 5.
		Chain(1, 1, 2, 3, 4, 5, 6, 7, 14, 13);
		Assert.Equal("235/1810", Text("LabelBossHP"));
		Assert.Equal("Unbelievable", Text("LabelDesc2"));
		Assert.Equal("combo 1.5", Text("LabelCombo2"));
		Assert.Equal("5", Text("LabelTheyCount"));
	}

	[Fact]
	public void TheRefillKeepsEachLinesSevenIndicesInItsSlots()
	{
		EnterLevel();
		Chain(3, 1, 8, 2);
		Host.Wait(1.1f);
		for (int c = 1; c <= 7; c++)
		{
			GameObject line = GameObject.Find("PanelLine" + c);
			Tile[] tiles = line.GetComponentsInChildren<Tile>().OrderBy(tile => tile.GetIndex()).ToArray();
			Assert.Equal(Enumerable.Range(7 * c - 6, 7), tiles.Select(tile => tile.GetIndex()));
			for (int s = 1; s <= 7; s++) Assert.Equal(line.transform.Find("LabelNumber" + s).localPosition, tiles[s - 1].transform.localPosition);
		}
		Assert.Equal(string.Empty, Number(At(7)));
	}

	[Fact]
	public void WinningOnTheLastMoveStillWins()
	{
		EnterLevel();
		// Seven chains leave one of 8 moves; the full-board chain on that move must still clear
		// the level with 0 moves left.
		for (int move = 0; move < 7; move++) Chain(move % 5, 1, 2, 3);
		Chain(2, Snake());
		Host.Wait(1.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("game_over_they"));
		Assert.Equal("Clearance", PlayerPrefs.GetString("pipe_status_1"));
		Assert.Equal("0", Text("LabelThey"));
	}

	[Fact]
	public void AfterTheFifthPipeTheHeroGoesBackToPipe1()
	{
		PlayerPrefs.SetInt("game_section", 5);
		PlayerPrefs.SetString("pipe_status_5", "Unlock");
		PlayerPrefs.SetString("current_game_section_1", "SpritePipe5");
		PlayerPrefs.SetString("last_game_section", "SpritePipe4");
		Host.Click("ButtonStart");
		Host.Click("SpritePipe5");
		Host.Wait(0.02f);
		// Two full-board chains beat the 6890 HP boss; clearing pipe 5 sends current and last pipe
		// back to pipe 1 for section 6.
		Assert.Equal("6890/6890", Text("LabelBossHP"));
		Chain(0, Snake());
		Host.Wait(1.1f);
		Chain(1, Snake());
		Host.Wait(1.5f);
		Assert.Equal("SpritePipe1", PlayerPrefs.GetString("current_game_section_1"));
		Assert.Equal("SpritePipe1", PlayerPrefs.GetString("last_game_section"));
		Assert.Equal(6, PlayerPrefs.GetInt("game_section"));
		Assert.Equal("Unlock", PlayerPrefs.GetString("pipe_status_6"));
	}

	[Fact]
	public void TasksComeInOrder()
	{
		// The 600 matches three claims of 200: slot 2 once and slot 3 at 10 and 20; 25 type-0 gems
		// fall short of 30.
		for (int i = 1; i <= 5; i++) PlayerPrefs.SetString("pipe_status_" + i, "Clearance");
		PlayerPrefs.SetInt("player_gen0", 25);
		Host.Click("ButtonStart");
		Host.Click("ButtonTask");
		Assert.Equal("通关副本1", Text("LabelRewards2"));
		Host.Click("SpriteRewards2");
		Assert.Equal("通关副本2", Text("LabelRewards2"));
		Assert.Equal("image_task_unawark", Sprite("SpriteRewards2").spriteName);
		Assert.Equal("蓝色宝石累计10", Text("LabelRewards3"));
		Host.Click("SpriteRewards3");
		Assert.Equal("蓝色宝石累计20", Text("LabelRewards3"));
		Host.Click("SpriteRewards3");
		Assert.Equal("蓝色宝石累计30", Text("LabelRewards3"));
		Host.Click("SpriteRewards3");
		Assert.Equal(600, PlayerPrefs.GetInt("player_gold"));
		Assert.True(Sprite("SpriteTask").enabled);
	}

	[Fact]
	public void StaminaIsBoughtOnlyWhenNotFullWith300GoldAndALevelOnlyWith6()
	{
		// Full stamina shows the unavailable sprite and a click spends nothing; with 299 gold and
		// no stamina, pipe 1 opens the stamina panel and stays on the map.
		PlayerPrefs.SetInt("player_gold", 1000);
		Host.Click("ButtonStart");
		Host.Click("ButtonPhysical");
		Assert.Equal("image_strength_buy", Sprite("SpritePhysical").spriteName);
		Host.Click("SpritePhysical");
		Assert.Equal(1000, PlayerPrefs.GetInt("player_gold"));
		PlayerPrefs.SetInt("player_gold", 299);
		PlayerPrefs.SetInt("player_physical", 0);
		Host.Click("ButtonClose");
		Host.Click("ButtonPhysical");
		Assert.Equal("image_strength_buy", Sprite("SpritePhysical").spriteName);
		Host.Click("ButtonClosePhysical");
		Host.Click("SpritePipe1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(Vector3.zero, Position("PanelPhysical"));
		Assert.Equal(0, PlayerPrefs.GetInt("player_physical"));
		Assert.Equal("0", Text("LabelPhysical"));
	}

	[Fact]
	public void TheChestOpensAgainAfterSixHours()
	{
		// Times are whole seconds: 21600 is 6 × 3600, so 21590 seconds ago leaves 10 seconds,
		// shown as zero hours and minutes with no payout, while six hours opens the chest.
		long now = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
		PlayerPrefs.SetString("treasure_time", (now - 21590).ToString());
		Host.Click("ButtonStart");
		Host.Click("ButtonTreasure");
		Assert.StartsWith("0小时0分钟", Text("LabelTime"));
		Host.Click("SpriteTreasureRewards");
		Assert.Equal(0, PlayerPrefs.GetInt("player_gold"));
		PlayerPrefs.SetString("treasure_time", (now - 21600).ToString());
		Host.Click("ButtonClose");
		Host.Click("ButtonTreasure");
		Assert.True(Sprite("SpriteAperture").enabled);
		Host.Click("SpriteTreasureRewards");
		Assert.Equal(100, PlayerPrefs.GetInt("player_gold"));
	}
}
