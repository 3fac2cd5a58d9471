/*
 * Test base: the constructor wipes PlayerPrefs and starts the game, so each test begins at scene 0
 * with a new save, while static helpers read objects by name and drive levels through Host.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//每个测试从空存档、第 0 关开始，像玩家那样点、拖、等
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Host.Start();
	}

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	protected static UISprite Sprite(string name)
	{
		return GameObject.Find(name).GetComponent<UISprite>();
	}

	protected static Vector3 Position(string name)
	{
		return GameObject.Find(name).transform.localPosition;
	}

	//从主菜单进地图，再进第 1 关
	protected static void EnterLevel()
	{
		Host.Click("ButtonStart");
		Host.Click("SpritePipe1");
		Host.Wait(0.02f);
	}

	//序号为 index 的宝石：补充之后名字不再对应序号
	protected static Tile At(int index)
	{
		return Array.Find(GameObject.Find("PanelGrid").GetComponentsInChildren<Tile>(), tile => tile.GetIndex() == index);
	}

	protected static string Number(Tile tile)
	{
		return tile.transform.Find("LabelNumber").GetComponent<UILabel>().text;
	}

	protected static bool Drawn(Tile tile, int cable)
	{
		return tile.transform.Find("PanelCable" + cable).renderer.enabled;
	}

	//把这些宝石设成同一颜色，拖过它们，等它们飞到技能、补充完
	protected static void Chain(int type, params int[] indices)
	{
		Host.Drag(Array.ConvertAll(indices, index =>
		{
			// Each tile is given the chain's type before its name is taken, so the drag links gems
			// of one colour.
			At(index).InitTile(type, index);
			return At(index).name;
		}));
		Host.Wait(0.4f);
	}

	//蛇形走过整个棋盘的 49 颗
	protected static int[] Snake()
	{
		int[] indices = new int[49];
		// Even groups of seven run up, odd ones run down: i = 7 gives 7 + 7 = 14 and i = 13 gives
		// 7 + 1 = 8.
		for (int i = 0; i < 49; i++) indices[i] = i / 7 * 7 + (i / 7 % 2 == 0 ? i % 7 + 1 : 7 - i % 7);
		return indices;
	}
}
