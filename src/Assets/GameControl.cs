/*
 * Runs one battle on a 7×7 board of 49 tiles. Update checks win and loss first, then turns mouse
 * input into a chain of same-type tiles in _index, and CalculateDamage previews the damage each
 * time the chain changes. On release, DoneDrag removes the chain. When GameListening has counted
 * one callback per chained tile, DoneDragEnd slides every column down, refills the emptied slots
 * and calls CalculateHP. CalculateHP applies the damage and decrements the monster countdown.
 * GameOver saves the results and loads scene 3.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameControl : MonoBehaviour {
	//血总和
	private int _they_count,_boss_hp;
	//当前几关
	private int _section;
    //手滑动的宝石Index列表
    private List<Tile> _index = null;
    //剩余总共血
    private int _remainingHP;
    //攻击力
    private int _damage;
    //杀死怪物 怪物0血数
    private int _kill;
    //战斗连击加成val
    private float _combo_coefficient;
    //每种类型宝石攻击总值
    private int[] _energyCount = new int[5];
    //每种类型宝石攻击总合计值
    private int[] _energySumCount = new int[5];
    //战斗连击发光处理UI
    public UISprite[] _spriteHighlight;
    //怪物部分对战处理
    public MatchControl _matchControl;
    //暂停界面层
	public UIPanel _panelSuspended;
    //战斗提示信息
	public UILabel _combo1,_combo2;
    //判断手滑动方式
	private bool isDrag;
	//当前手接下宝石锁代表类型
	private int _type = -1;
	//界面宝石个数
	private int _gen_count = 49;

    //获取存储数据和怪物总量和怪物总血量
	void Awake () {
		_section = PlayerPrefs.GetInt("game_section");
		_they_count = GameConfig._instance.GetLevelTheyCount(_section);
		_boss_hp = GameConfig._instance.GetLevelBossHP(_section);
	}
	//初始化界面信息
	void Start () {
		_index = new List<Tile>();
		for(int i = 0;i < _gen_count;i++){
			Tile tile = GameObject.Find("SpriteTile"+(i+1)).GetComponent<Tile>();
			// Random.Range with int bounds excludes the maximum, so the type is 0 to 4 and the % 5
			// leaves it unchanged. Tile indexes run 1 to 49.
			tile.InitTile(Random.Range(0,5)%5,i+1);
		}
		UILabel labelTheyCount = GameObject.Find("LabelTheyCount").GetComponent<UILabel>();
		labelTheyCount.text = string.Empty+_they_count;
		_matchControl.InitLabelBossHP(_boss_hp);
		_remainingHP = _boss_hp;
	}
    //获取手滑动宝石Index列表长度
    public int GetIndex()
    {
		return _index.Count;
	}
    //计算攻击力
	public void CalculateDamage(){
		_combo_coefficient = 1;
		// Counts above 10 use entry 9. A count of exactly 10 reaches GetCombo(10), which clamps to
		// entry 9 as well, so both give 1.5.
		if (GetIndex() > 10){
			_combo_coefficient = GameConfig._instance.GetCombo(9);
		}else{
			_combo_coefficient = GameConfig._instance.GetCombo(GetIndex());
		}
        //连击提示
		if (_combo_coefficient >= 1.5f) {
			_combo1.text = string.Empty;
			_combo2.text = "combo "+_combo_coefficient;
			_combo2.transform.localScale = new Vector3(0.01f,0.01f,0);
		}else if(_combo_coefficient >= 1.2f){
			_combo1.text = "combo "+_combo_coefficient;
			_combo1.transform.localScale = new Vector3(0.01f,0.01f,0);
		}
        //杀死怪物提示
		_kill = 0;
		// A 200 bonus is added when this chain would bring the type's charge to 9. For example, a
		// stored charge of 4 plus a 6-tile chain makes 10.
		if(_energyCount[_type] + _index.Count >= 9)
		{
			_kill = 200;
		}
        
		//计算攻击力
		_damage = (int)(GetIndex() * 50 * _combo_coefficient)+_kill;
		//攻击值显示
		UISprite energySprite = GameObject.Find(GameConfig._instance.GetSkillType(_type)).transform.Find("Sprite1").GetComponent<UISprite>();
		if(_energyCount[_type] + _index.Count >= 9)
		{
			energySprite.fillAmount = 0;
		}else{
			// Previews the remaining charge. With 2 already stored and 3 chained, the fill is (9 −
			// 2 − 3) / 9 ≈ 0.44.
			energySprite.fillAmount = (9 - _energyCount[_type] - _index.Count)/9F;
		}
	}
    //计算剩余总共血，附加怪物死亡或者血变化效果
	void CalculateHP(){
		//宝石达到9的倍数显示填充
		SpriteFilled();
        //剩余总共血附值
		_remainingHP = _remainingHP - _damage;
		print("_remainingHP:"+_remainingHP+",_damage:"+_damage);
        //怪物部分对战处理+连击显示
		_matchControl.InitMatch(_damage,_remainingHP,_boss_hp,_combo_coefficient,_kill);
        //重置类型显示消灭个数
		UILabel labelTheyCount = GameObject.Find("LabelTheyCount").GetComponent<UILabel>();
        //减去怪物
		var they = int.Parse(labelTheyCount.text) - 1;
        //判断总个数是否小于0
		if (they <= 0){
			they = 0;
		}
		labelTheyCount.text = string.Empty+they;
		// Ends the chain so that the next press starts a new one.
		_type = -1;
	}
    //游戏结束数据存储
	public void GameOver(string text,int they){
		for(int i = 0;i <= 4;i++)
		{
			// This value is overwritten per battle so the result scene can show it, while
			// player_gen accumulates across battles.
			PlayerPrefs.SetInt("energy_sum_count_"+i,_energySumCount[i]);
            //累加宝石数量
			int player_gen = PlayerPrefs.GetInt("player_gen"+i);
            PlayerPrefs.SetInt("player_gen"+i,player_gen+_energySumCount[i]);
		}
		//增加铜钱
        int player_gold = PlayerPrefs.GetInt("player_gold");
        player_gold += 100;
        PlayerPrefs.SetInt("player_gold",player_gold);
        
		PlayerPrefs.SetInt("game_over_they",they);
		// The result scene reads game_over_they; a value of -1 marks a loss there.
		Application.LoadLevel(3);
		print(text);
	}
    //游戏清理处理开始
	public void DoneDragEnd(){
		int index = 0;
		print("DoneDragEnd");
		// index runs 1 to 49 across the columns in order, so each column receives a consecutive
		// range of new indexes.
		for(int c = 1;c <= 7;c++){
			List<int> list = new List<int>();
			UISprite[] sprites = GameObject.Find("PanelLine"+c).GetComponentsInChildren<UISprite>();
			foreach (UISprite sprite in sprites)
			{
				Tile tile = sprite.GetComponent<Tile>();
				list.Add(tile.GetIndex());
			}
			// After sorting, tiles keep their vertical order. Tiles marked with index 100 sort
			// last, so they fill the top slots of the column.
			list.Sort();
			for(var i = 0;i < 7;i++)
			{
				index++;
				UISprite[] sprites1 = GameObject.Find("PanelLine"+c).GetComponentsInChildren<UISprite>();
				foreach (UISprite sprite in sprites1)
				{
					Tile tile = sprite.GetComponent<Tile>();
					if (list[i] == tile.GetIndex()){
						// A tile marked 100 is placed at the LabelNumber8 spot first, so it tweens
						// in from there to its slot and gets a fresh random type.
						if(list[i] == 100){

							tile.transform.localPosition = GameObject.Find("PanelLine"+c).transform.Find("LabelNumber8").GetComponent<UILabel>().transform.localPosition;
							
							//执行动态效果
							TweenPosition tweenPosition = tile.GetComponent<TweenPosition>();
							tweenPosition.from = tile.transform.localPosition;
							tweenPosition.to = GameObject.Find("PanelLine"+c).transform.Find("LabelNumber"+(i+1)).GetComponent<UILabel>().transform.localPosition;
							
							tweenPosition.ResetToBeginning();
							tweenPosition.Play(true);
							
							tile.InitTile(Random.Range(0,5)%5,index);
						}else{
							TweenPosition tweenPosition = tile.GetComponent<TweenPosition>();
							tweenPosition.from = tile.transform.localPosition;
							tweenPosition.to = GameObject.Find("PanelLine"+c).transform.Find("LabelNumber"+(i+1)).GetComponent<UILabel>().transform.localPosition;
							
							tweenPosition.ResetToBeginning();
							tweenPosition.Play(true);
							
							tile.SetIndex(index);
						}
						break;
					}
				}
			}
		}
		CalculateHP();
	}
	private void DoneDrag(){
		print("DoneDrag");
		// A release with no chain in progress does nothing.
		if (_type == -1)
		{
			return;
		}
        //进行宝石数量判断
		if (_index.Count <= 2)
		{
			SpriteFilled();
			_type = -1;
		}else{
			_energyCount[_type] += _index.Count;
		}
		float scaleTime= 0.3F;
		UISprite[] sprites = GameObject.Find("PanelGrid").GetComponentsInChildren<UISprite>();
		foreach (UISprite sprite in sprites)
		{
			Tile tile = sprite.GetComponent<Tile>();
			if (_index.Count <= 2)
				tile.ResetMove();
			else{
				// Only tiles whose GetMove returns true are removed, and each one adds to the
				// type's battle total.
				if (tile.GetMove())
				{
					_energySumCount[_type] ++;
					tile.Remove(scaleTime);
				}
			}
			tile.ResetColor();
		}
	}
	//宝石达到9的倍数显示填充
	void SpriteFilled(){
		GameObject energyGameObject = GameObject.Find(GameConfig._instance.GetSkillType(_type));
		UISprite energySprite1 = energyGameObject.transform.Find("Sprite1").GetComponent<UISprite>();
		UISprite energySprite2 = energyGameObject.transform.Find("Sprite2").GetComponent<UISprite>();
		// A full charge shows both bars full and restarts the count at 0. Otherwise both bars show
		// the charge still missing, as a fraction of 9.
		if(_energyCount[_type] >= 9)
		{
			energySprite1.fillAmount = 1;
			energySprite2.fillAmount = 1;
			_energyCount[_type] = 0;
		}else{
			energySprite1.fillAmount = (9 - _energyCount[_type])/9F;
			energySprite2.fillAmount = (9 - _energyCount[_type])/9F;
		}
	}
    //游戏清理处理结束
	//暂停按钮处理
    private bool OnButtonDown()
    {
		print("OnButton");
        GameObject go = UICamera.hoveredObject;
        if (go)
        {
            string name = go.name;
            if (name == "SpriteClose")
            {
				// The pause panel is shown by moving it to the origin and hidden by moving it to
				// (2000, 1000).
				_panelSuspended.transform.localPosition = Vector3.zero;
				return true;
            }
            if (name == "SpriteContinue")
            {
				return true;
            }
			if (name == "SpriteExit")
            {
				Application.LoadLevel(1);
				return true;
            }
			if (name == "SpriteSuspendedBG")
            {
				return true;
            }
        }
		// A true result means the press hit a pause control, so Update skips starting or ending a
		// drag.
		return false;
	}
    
    //暂停按钮处理
    private bool OnButtonUp()
    {
		print("OnButton");
        GameObject go = UICamera.hoveredObject;
        if (go)
        {
            string name = go.name;
            if (name == "SpriteClose")
            {
				
				_panelSuspended.transform.localPosition = Vector3.zero;
				return true;
            }
            if (name == "SpriteContinue")
            {
				
				// Continue hides the panel only on release; the press is merely consumed.
				_panelSuspended.transform.localPosition = new Vector3(2000,1000,0F);
				return true;
            }
			if (name == "SpriteExit")
            {
				Application.LoadLevel(1);
                return true;
            }
			if (name == "SpriteSuspendedBG")
            {
				return true;
            }
        }
		return false;
	}
	
	//判断是谁赢，谁输；  游戏处理主程序，通过点击模式动作实现游戏动作
	void Update () {
		UILabel labelTheyCount = GameObject.Find("LabelTheyCount").GetComponent<UILabel>();
		int they = int.Parse(labelTheyCount.text);

        //判断成功
		if (they >= 0 && _remainingHP <= 0)
		{
            //等待英雄与怪物战斗动画
			if(!_matchControl.GetIsAnimation()){
				return;
			}
            //存储关卡信息
			string status = PlayerPrefs.GetString("pipe_status_"+_section);
			// Only the first clear of a stage unlocks the next one and advances the map marker. A
			// replay just keeps game_section.
			if(status != "Clearance"){
				PlayerPrefs.SetString("pipe_status_"+_section,"Clearance");
				PlayerPrefs.SetString("pipe_status_"+(_section+1),"Unlock");
				PlayerPrefs.SetInt("game_section",_section+1);
				string current_game_section = PlayerPrefs.GetString("current_game_section_1");
				string last_game_section = PlayerPrefs.GetString("last_game_section");
				// Substring(10) drops the ten characters of "SpritePipe", so "SpritePipe3" yields
				// 3.
				int current = int.Parse(current_game_section.Substring(10));
				int last = int.Parse(last_game_section.Substring(10));
                print("SpritePipe"+last);
				// Past the fifth marker, both current and last wrap to marker 1. Otherwise the
				// current marker advances only beyond last; with current 3 and last 3 it becomes
				// SpritePipe4.
				if (current + 1 > 5){
					PlayerPrefs.SetString("current_game_section_1","SpritePipe1");
					PlayerPrefs.SetString("last_game_section","SpritePipe1");
				}else if(current + 1 > last){
					PlayerPrefs.SetString("current_game_section_1","SpritePipe"+(current + 1));
				}
			}else{
				PlayerPrefs.SetInt("game_section",_section);
			}
            //游戏结束处理
            GameOver("Win",they);
        }else if (they <= 0)//判断失败
		{
            //等待英雄与怪物战斗动画
            if(!_matchControl.GetIsAnimation()){
				return;
			}
            //游戏结束处理
			GameOver("Lose",-1);
        }
        if (Input.GetMouseButtonDown(0))
        {
			print("GetMouseButtonDown");
            if (OnButtonDown()){
				return;
			}
			isDrag = true;			
        }
        if (Input.GetMouseButtonUp(0))
        {
			print("GetMouseButtonUp");
			if (OnButtonUp()){
				return;
			}
			DoneDrag();
            isDrag = false;
        }

        if (isDrag && UICamera.hoveredObject)
        {
            Tile tile = UICamera.hoveredObject.GetComponent<Tile>();
            if (tile) 
			{
				//设置手第一次点的类型
				if(_type == -1)
				{
					// Starting a chain fixes its type and dims every tile of another type.
					_index.Clear();
					tile.DrawTo(_index.Count,-1);
					_type = tile.GetGemType();
					_index.Add(tile);
					CalculateDamage();
					for(int i = 0;i < _gen_count;i++){
						Tile tile1 = GameObject.Find("SpriteTile"+(i+1)).GetComponent<Tile>();
						if(tile1.GetGemType() != _type){
							tile1.SetColor();
						}
					}
				}else{
					//判断手第一次点的类型是否和第二次点击类一样
					if (_type == tile.GetGemType())
					{
                        //判断是否存在重复点击
						if(_index.Contains(tile))
						{
                            //判断是否为前一次点击物体
							if (_index.Count >= 2 && _index[_index.Count - 2] == tile)
							{
								_index[_index.Count - 1].Draw2To();
								_index.Remove(_index[_index.Count - 1]);
								CalculateDamage();
							}
						}
						else
						{
							// A tile joins only if DrawTo accepts it, given the chain end's index.
							if (tile.DrawTo(_index.Count,_index[_index.Count - 1].GetIndex()))
							{
								_index.Add(tile);
								CalculateDamage();
							}
						}
					}
				}
            }
        }
		
	}
}
