// 替身：NGUI 的控件（UISprite、UILabel、UIPanel、UIButton、UISlider）、UICamera、NGUITools 与 HUDText 插件的飘字
using System.Collections.Generic;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public float fillAmount = 1;
}

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
	public int fontSize;
}

public class UIPanel : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
	public float value = 1;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	//关卡接上的点击处理
	public System.Action onClick;

	void OnClick()
	{
		if (onClick != null) onClick();
	}
}

public static class UICamera
{
	public static GameObject hoveredObject;

	//鼠标移到物体上：有非零的碰撞体才碰得到，UISprite 关掉也碰得到
	public static void Hover(GameObject go)
	{
		BoxCollider box = go ? go.GetComponent<BoxCollider>() : null;
		bool hit = box && (box.size.x != 0 || box.size.y != 0);
		hoveredObject = hit ? go : null;
	}

	//松开时再碰一次，碰到就发 OnClick
	public static void Click()
	{
		Hover(hoveredObject);
		if (hoveredObject) hoveredObject.SendMessage("OnClick");
	}
}

public static class NGUITools
{
	//两端都含
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}

public class HUDText : MonoBehaviour
{
	public List<string> texts = new List<string>();
	List<float> _ends = new List<float>();
	float _time;

	//显示 stayDuration 秒
	public void Add(object obj, Color c, float stayDuration)
	{
		// This stub ignores the colour argument and keeps only the text string, unlike HUDText,
		// which shows the entry in that colour.
		texts.Add(obj.ToString());
		_ends.Add(_time + stayDuration);
	}

	void Update()
	{
		_time += Time.deltaTime;
		for (int i = texts.Count - 1; i >= 0; i--)
		{
			if (_ends[i] > _time) continue;
			texts.RemoveAt(i);
			_ends.RemoveAt(i);
		}
	}
}
