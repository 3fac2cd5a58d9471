using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//宝石连线等各项工作所依据的规则
public class RuleTests
{
	public RuleTests()
	{
		PlayerPrefs.DeleteAll();
		Host.Start();
	}

	static Tile Tile(int index)
	{
		return GameObject.Find("SpriteTile" + index).GetComponent<Tile>();
	}

	static bool Drawn(Tile tile, int cable)
	{
		return tile.transform.Find("PanelCable" + cable).renderer.enabled;
	}

	[Fact]
	public void DrawToLinksTheEightNeighboursEachWithItsCable()
	{
		Host.Click("ButtonStart");
		Host.Click("SpritePipe1");
		Host.Wait(0.02f);
		Tile tile = Tile(25);
		//前一颗的序号 → 连线
		int[,] neighbours = { { 31, 5 }, { 32, 4 }, { 33, 3 }, { 19, 1 }, { 18, 8 }, { 17, 7 }, { 26, 2 }, { 24, 6 } };
		for (int i = 0; i < 8; i++)
		{
			tile.InitTile(0, 25);
			Assert.True(tile.DrawTo(1, neighbours[i, 0]));
			Assert.True(Drawn(tile, neighbours[i, 1]));
			Assert.Equal("2", tile.transform.Find("LabelNumber").GetComponent<UILabel>().text);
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
}
