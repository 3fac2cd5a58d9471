/*
 * Holds the fixed game tables: monsters per stage, boss HP per stage, chapter names and
 * descriptions, clear rewards, combo multipliers, skill sprite names and blue-gem reward
 * thresholds. Awake stores the component in the static _instance and keeps its object across scene
 * loads, so the battle and home scenes read these tables through it. Every getter indexes its
 * array directly, so an index outside the table throws IndexOutOfRangeException; GetCombo is the
 * only getter that clamps.
 */
using UnityEngine;

public class GameConfig : MonoBehaviour {
    public static GameConfig _instance;
	//关卡
	int[] _levelTheyCount = new int[]{0,
		8,10,10,12,12, 15,15,18,18,19, 16,16,18,18,20, 21,20,21,22,22,  21,20,21,22,22,  21,20,21,22,22, 22,21,22,21,23,  22,21,22,21,23,  22,21,22,21,23,  22,21,22,21,23  
	};
	//BOSS的血总和
	int[] _levelBossHP = new int[]{0,
		1810,2500,3355,5136,6890,//第一章
		3768,4263,6948,8346,11690,//第二章
		5031,5655,8106,9630,14000,//第三章
		7643,7875,11008,13481,17640,//第四章
		8662,8925,12384,15067,19600,//第五章
		9681,9975,13760,16653,21560,//第六章
		11109,12023,15752,17515,24480,//第七章
		12167,13168,17184,19038,26520,//第八章
		13225,14313,18616,20561,28560,//第九章
		14283,15458,20048,22084,30600//第十章
	};
	//各章名称
	string[] _levelName = new string[]{
		string.Empty,
		"第一章（龙族发起偷袭！）",
		"第二章（公主被绑架！）",
		"第三章（拯救公主之旅，穿越寂静森林！）",
		"第四章（再战瘟疫森林！）",
		"第五章（穿越森林地带，再战深渊沙漠！）",
		"第六章（沙漠发现公主踪迹，继续前行！）",
		"第七章（激战深渊沙漠怪物！）",
		"第八章（继续前进，遭遇潜伏袭击！）",
		"第九章（逆转局势，来到金鸡湖，发现被绑公主！）",
		"第十章（击败巨龙军团，公主获救！）"
	};
	//各章描叙
	string[] _levelDesc = new string[]{
		string.Empty,
		"在和平的大地上有一个安宁的王国，也有一群邪恶的龙族。但是龙族为独占鳌头，突然有一天像“主人公”小镇发起了偷袭。",
		"小镇的英雄们发起保卫战，但是不料城堡内的公主遭到绑架！",
		"英雄们，开始了拯救公主之行，首先穿越的是这片寂静森林！",
		"穿越寂静森林后，发现后面还有一片瘟疫森林，英雄继续再战！",
		"勇士们斗穿越了森林，又来到了一片荒芜深渊沙漠！",
		"终于在沙漠中找到了公主的蛛丝马迹，公主掉落的发箍，勇士们无比振奋，努力继续前进！",
		"来到这片沙漠的中央地带，勇士们发现先有一个深渊巨坑里面有凶猛怪物，有一场战斗拉开帷幕！",
		"击退怪物后，继续前进但龙族早有预谋，已派遣兵力再次伏击！",
		"勇士们在战斗中不断磨练成长，抵抗住了龙族的伏击，并穿越沙漠来到了这片宁静的金鸡湖，终于发现了公主！",
		"在金鸡湖上勇士们与巨龙军团展开了激烈的战斗，你来我往熬战3天3夜后终于击败了巨龙加军团，并将公主顺利营救！"		
	};
	//各章名通关奖励铜钱
	int[] _levelGold = new int[]{0,
		1200,1200,1200,1200,1200,
		1300,1300,1300,1300,1300,
		1400,1400,1400,1400,1400,
		1500,1500,1500,1500,1500,
		1600,1600,1600,1600,1600,
		1700,1700,1700,1700,1700,
		1800,1800,1800,1800,1800,
		1900,1900,1900,1900,1900,
		2000,2000,2000,2000,2000,
		2100,2100,2100,2100,2100
	};
	//各章名通关每怪奖励铜钱
	int[] _levelTheyGold = new int[]{0,
		200,200,200,200,200,
		200,200,200,200,200,
		200,200,200,200,200,
		200,200,200,200,200,
		200,200,200,200,200,
		200,200,200,200,200,
		200,200,200,200,200,
		200,200,200,200,200,
		200,200,200,200,200,
		200,200,200,200,200
	};
	//战斗连击加成val
	float[] _combo = new float[]{1,1,1,1,1,1.2f,1.2f,1.2f,1.2f,1.5f};
	//技能类型
	string[] _skillType = new string[]{"SpriteSkillBlue","SpriteSkillGreen","SpriteSkillPurple","SpriteSkillRed","SpriteSkillYellow"};
	//技能发光类型
	string[] _skillHighlightType = new string[]{"SpriteHighlightBlue","SSpriteHighlightGreen","SSpriteHighlightPurple","SpriteHighlightRed","SpriteHighlightYellow"};
	//产出宝石类型
	public int[] _rewardsGen = new int[]{10,20,30,40,50,60};
    void Awake()
    {
        // The last instance to run Awake becomes the shared one.
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }
    //获取各章名称
    public string GetLevelName(int idx)
    {
        return _levelName[idx];
    }
    //获取各章描叙
    public string GetLevelDesc(int idx)
    {
        return _levelDesc[idx];
    }
    //获取每章多少个怪物
    public int GetLevelTheyCount(int idx)
    {
        return _levelTheyCount[idx];
    }
    //获取BOSS的血
    public int GetLevelBossHP(int idx)
    {
        return  _levelBossHP[idx];
    }
    //获取连击
    public float GetCombo(int idx)
    {
        // Lengths past the table reuse the last entry. For example, idx 12 returns _combo[9] =
        // 1.5.
        if (idx >= _combo.Length){
            return _combo[_combo.Length - 1];
        }
        return _combo[idx];
    }
    //获取技能类型
    public string GetSkillType(int idx)
    {
        return _skillType[idx];
    }
    //获取技能发光类型
    public string GetSkillHighlightType(int idx)
    {
        return _skillHighlightType[idx];
    }
    //获取通关奖励铜钱
    public int GetLevelGold(int idx){
        return _levelGold[idx];
    }
    //获取完成每怪奖励铜钱
    public int GetLevelTheyGold(int idx){
        return _levelTheyGold[idx];
    }
}
