// 宿主：登记五个关卡，把命令变成鼠标输入和帧，显示物体
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Runs the game from standard input: each command becomes mouse flags plus whole calls of
/// Application.Frame, or a text dump of objects.
/// </summary>
public static class Host
{
	//游戏开始：载入第 0 关
	public static void Start()
	{
		// Play indexes this dictionary directly, so loading an unregistered level throws; Load(0)
		// then builds the menu at once.
		Application.levels[0] = Levels.Menu;
		Application.levels[1] = Levels.Home;
		Application.levels[2] = Levels.Game;
		Application.levels[3] = Levels.GameOver;
		Application.levels[4] = Levels.Equip;
		Load(0);
	}

	//像编辑器那样播放某一关
	public static void Load(int level)
	{
		// Immediate, unlike LoadLevel, which waits for the end of a frame.
		Application.Play(level);
	}

	//悬停、按下的一帧、松开的一帧，能点到就 OnClick
	public static void Click(string name)
	{
		Press(name);
		// Frame clears both flags at its end, so down and up each last one frame: Press ran the
		// down frame, this sets up the up frame.
		Input.mouseUp = true;
		UICamera.Click();
		Application.Frame();
	}

	//在第一个上按下，逐个移过，在最后一个上松开
	public static void Drag(params string[] names)
	{
		Press(names[0]);
		for (int i = 1; i < names.Length; i++) Move(names[i]);
		Release();
	}

	public static void Press(string name)
	{
		UICamera.Hover(GameObject.Find(name));
		Input.mouseDown = true;
		Application.Frame();
	}

	public static void Move(string name)
	{
		UICamera.Hover(GameObject.Find(name));
		Application.Frame();
	}

	public static void Release()
	{
		Input.mouseUp = true;
		Application.Frame();
	}

	public static void Wait(float seconds)
	{
		// Frames = seconds / 0.02 rounded: 0.5 gives 25 frames, while a negative time or one under
		// half a frame runs none.
		for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Application.Frame();
	}

	//物体及其下所有物体在屏幕上的样子
	public static string Show(string name)
	{
		StringBuilder text = new StringBuilder();
		Describe(GameObject.Find(name).transform, string.Empty, text);
		return text.ToString();
	}

	/// <summary>
	/// Depth first, one line per object, children indented two more spaces in the order they were
	/// parented; each test uses Object's bool conversion, so a missing or destroyed component adds
	/// nothing.
	/// </summary>
	static void Describe(Transform transform, string indent, StringBuilder text)
	{
		text.Append(indent + transform.name + " " + transform.localPosition);
		UILabel label = transform.GetComponent<UILabel>();
		if (label) text.Append(" text=\"" + label.text + "\"" + (label.enabled ? string.Empty : " hidden"));
		UISprite sprite = transform.GetComponent<UISprite>();
		if (sprite) text.Append(" sprite=" + sprite.spriteName + (sprite.enabled ? string.Empty : " hidden") + " fill=" + sprite.fillAmount);
		TweenAlpha alpha = transform.GetComponent<TweenAlpha>();
		if (alpha) text.Append(" alpha=" + alpha.value);
		BoxCollider box = transform.GetComponent<BoxCollider>();
		if (box) text.Append(" collider=" + box.size);
		Renderer renderer = transform.GetComponent<Renderer>();
		if (renderer && renderer.enabled) text.Append(" drawn");
		UISlider slider = transform.GetComponent<UISlider>();
		if (slider) text.Append(" slider=" + slider.value);
		HUDText hud = transform.GetComponent<HUDText>();
		if (hud) text.Append(" hud=[" + string.Join(", ", hud.texts) + "]");
		SkeletonAnimation skeleton = transform.GetComponent<SkeletonAnimation>();
		if (skeleton) text.Append(" animation=" + skeleton.AnimationName + (skeleton.loop ? " loop" : string.Empty));
		InvEquipment equipment = transform.GetComponent<InvEquipment>();
		if (equipment)
		{
			foreach (InvGameItem item in equipment.equipped) text.Append(" [" + item.baseItem.name + " " + item.quality + " lv" + item.itemLevel + "]");
		}
		text.AppendLine();
		foreach (Transform child in transform) Describe(child, indent + "  ", text);
	}

	//每行一条命令：click、drag、wait、show、load
	static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Lines with no argument, including a lone command, are ignored.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length < 2) continue;
			string[] names = words[1..];
			// wait and load take numbers, so only other commands check names; the first name with
			// no object is reported and the line skipped.
			string missing = words[0] == "wait" || words[0] == "load" ? null : Array.Find(names, found => !GameObject.Find(found));
			if (missing != null)
			{
				Console.WriteLine("no object " + missing);
				continue;
			}
			// Bad numbers, unknown levels and script exceptions, which Call passes on unwrapped,
			// are printed and reading goes on.
			try
			{
				switch (words[0])
				{
					case "click": Click(names[0]); break;
					case "drag": Drag(names); break;
					case "wait": Wait(float.Parse(names[0])); break;
					case "show": Console.Write(Show(names[0])); break;
					case "load": Load(int.Parse(names[0])); break;
					default: Console.WriteLine("unknown command " + words[0]); break;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
			}
		}
	}
}
