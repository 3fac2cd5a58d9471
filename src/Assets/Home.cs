/*
 * Builds the home map from PlayerPrefs: gold and stamina labels, the current chapter's name and
 * description, and the five stage pipes of that chapter. It also tweens the hero between the last
 * and current map markers and shows gem counts. Start then runs InitTask, which fills three reward
 * slots and shows an alert sprite when any of them can be claimed.
 */
using UnityEngine;

public class Home : MonoBehaviour 
{
	public UISprite[] _SpritePipe;
	public UILabel _labelLevelName,_labelLevelDesc;
	public UISprite _hero;
	public Pipe[] _pipes;
    //大关 小关
	private int  _chapter,_section;
	public UILabel _labelGold,_labelPhysical;
    //各类型宝石数量
	public UILabel[] _player_gen;
    //额外奖励
	public Rewards[] _rewards;
	public UISprite _SpriteTask;
	
	void Awake() {
        //初始化金币和消磨好
		_labelGold.text = string.Empty+PlayerPrefs.GetInt("player_gold");
		_labelPhysical.text = string.Empty+PlayerPrefs.GetInt("player_physical");
	    
		_section = PlayerPrefs.GetInt("game_section");
		// Rounds the stage up to its chapter: 5 gives 1 and 6 gives 2. A stored section of 0 gives
		// chapter 0, which reads the empty slot 0 entries.
		_chapter = (_section + 4)/5;
		print("_section:"+_section+",_chapter:"+_chapter);
        
		string levelName = GameConfig._instance.GetLevelName(_chapter);
		string levelDesc = GameConfig._instance.GetLevelDesc(_chapter);
		_labelLevelName.text = levelName;
		_labelLevelDesc.text = levelDesc;
        //当前关卡动画
		string current_game_section = PlayerPrefs.GetString("current_game_section_1");
		string last_game_section = PlayerPrefs.GetString("last_game_section");
		TweenPosition tweenPosition = GameObject.Find("SpriteHero").GetComponent<TweenPosition>();
		// Both markers must exist as scene objects, since GameObject.Find returns null otherwise
		// and .transform would throw.
		tweenPosition.from = GameObject.Find(last_game_section).transform.localPosition;
		tweenPosition.to = GameObject.Find(current_game_section).transform.localPosition;
		tweenPosition.ResetToBeginning();
		tweenPosition.Play();
		print("current:"+current_game_section +",last:"+last_game_section);
        
		for(int i = 0;i < 5;i++)
		{
			// Gives the chapter's stage numbers; chapter 2 yields 6 to 10.
			int index = ((_chapter - 1) * 5) + (i+1);
			//每关初始化关卡信息
			_pipes[i].InitPipe(index,_section);
			_SpritePipe[i].transform.Find("LabelPipeNumber").GetComponent<UILabel>().text = index.ToString();
		}
        //初始化5中类型骗石
		for(int i = 0;i <= 4;i++)
		{
			int player_gen = PlayerPrefs.GetInt("player_gen"+i);
			_player_gen[i].text = string.Empty+player_gen;
		}
	}
	//执行每日任务处理，优先处理第一个切换任务
	public void InitTask(){
		_SpriteTask.enabled = false;
		bool isTask = false;
		//完成副本任务
		_rewards[0].InitRewards("完成副本");
		// Picks the first stage whose task flag is still 0. It is claimable only if that stage is
		// cleared; stage 7, for example, is labelled with "2-7".
		for(var i = 1;i <= 50;i++)
		{
			string task_ordinary_status = "task_ordinary_status_"+i;
			int task_ordinary_value = PlayerPrefs.GetInt(task_ordinary_status);
			if (task_ordinary_value == 0){
				int chapter = ((i + 4) / 5);
				string status = PlayerPrefs.GetString("pipe_status_"+i);
				if(status == "Clearance"){
					_rewards[0].InitRewards(0,task_ordinary_status,"完成副本"+chapter+"-"+i);
					isTask = true;
				}else{
					_rewards[0].InitRewards("完成副本"+chapter+"-"+i);
				}
				// Only one task per slot is shown, so the loop stops at the first unclaimed one
				// whether or not it is ready.
				break;
			}
		}
		//通关副本任务奖励
		_rewards[1].InitRewards("通关副本");
		for(var i = 1;i <= 50;i++)
		{
			// This task covers only the last stage of each chapter, so stage 10 stands for chapter
			// 2.
			if (i % 5 == 0){
				string task_customs_status = "task_customs_status_"+i;
				int task_customs_value = PlayerPrefs.GetInt(task_customs_status);
				if (task_customs_value == 0){
					int chapter = ((i + 4) / 5);
					string status = PlayerPrefs.GetString("pipe_status_"+i);
					if(status == "Clearance"){
						_rewards[1].InitRewards(1,task_customs_status,"通关副本"+chapter);
						isTask = true;
					}else{
						_rewards[1].InitRewards("通关副本"+chapter);
					}
					break;
				}
			}
		}
		//累计宝石任务奖励
		_rewards[2].InitRewards("蓝色宝石累计");
		// Only the blue gem count, type 0, is checked against the thresholds.
		int player_gen = PlayerPrefs.GetInt("player_gen0");

		for(int i = 0;i < GameConfig._instance._rewardsGen.Length;i++)
		{
			string task_gen_status = "task_gen_status_"+i;
			int task_gen_value = PlayerPrefs.GetInt(task_gen_status);
			if(task_gen_value == 0){
				// With 25 blue gems and threshold 10 unclaimed, the task is claimable. With 60
				// unclaimed and 25 gems, only the label is set.
				if (GameConfig._instance._rewardsGen[i] <= player_gen){
					_rewards[2].InitRewards(2,task_gen_status,"蓝色宝石累计"+GameConfig._instance._rewardsGen[i]);
					isTask = true;
				}else{
					_rewards[2].InitRewards("蓝色宝石累计"+GameConfig._instance._rewardsGen[i]);
				}
				break;
			}
		}
		//控制感叹号显示
		if (isTask){
			_SpriteTask.enabled = true;
		}else{
			_SpriteTask.enabled = false;
		}
	}
	
	void Start () {
		InitTask();
	}
	void Update () {
	
	}
}
