/*
 * Runs a phone "dragon search" scene in which a fireball falls through rows of colliders toward
 * one of five slots whose prize labels are reshuffled on each visit. Awake finds the panels,
 * buttons and scene objects and wires the click handlers. Start resets audio, the route table, the
 * ball and the labels. A begin tap or Enter sends message "103", and OnExtensionResponse reads the
 * reply, picks the target slot and sets issearchBegin. Update then builds a random path and wakes
 * the ball, while NextFloor steers it by collider name and, at the bottom, shows the win and
 * schedules the clearing panel. State is shared through searchClass and static GlobalClass fields.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
public class SearchPanelController_Phone : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake, so it points at whichever instance woke last.
	/// </summary>
	public static SearchPanelController_Phone searchpanelcontroller;
	//-----------------ui控制面板属性--------------------
	/// <summary>
	/// 第一层扫光时的清算界面
	/// </summary>
	public UIElement_Phone.ClearingElement ClearingUI=new UIElement_Phone.ClearingElement();
	
	/// <summary>
	/// 提示界面
	/// </summary>
	public UIElement_Phone.TipsElement TipsUI=new UIElement_Phone.TipsElement();

	/// <summary>
	/// 寻龙界面接口
	/// </summary>
	public UIElement_Phone.SearchElement SearchUI=new UIElement_Phone.SearchElement();
	
	/// <summary>
	/// 寻龙数据类
	/// </summary>
	public GlobalClass .SearchClass searchClass=new GlobalClass.SearchClass();
	//--------------------------------------------------
	//---------------内部数据结构-----------------------
	/// <summary>
	/// 面板的容器
	/// </summary>
	private System.Collections .Generic .List <GameObject >PanelList=new System .Collections .Generic .List <GameObject >();

	/// <summary>
	/// 音量列表
	/// </summary>
	private System .Collections .Generic .List<UIPlaySound>SoundVolumeList=new System .Collections .Generic .List <UIPlaySound>();
	//--------------------------------------------------
	
	#region Unity运行周期
	
	void Awake () {
		
		// The three calls below must keep this order: the sound list in Search_Init and the click
		// wiring both read buttons that SearchScene_InitUI finds, and Start later uses the objects
		// Search_Init finds.
		searchpanelcontroller=this;
		//初始化ui
		SearchScene_InitUI();
		//添加事件
		Search_AddButtonEnvent();
		//初始化所有对象
		Search_Init();
	}
	
	
	void Start (){

		//统计数据
		PluginsSDK.StartLevel ("Search_Phone");
		//-----音量设置
		GlobalClass.MusicInfo.IsHaveBackMusic=false;
		// Removes the music object held in GlobalClass.MusicInfo before this scene applies its own
		// volume settings.
		Destroy(GlobalClass.MusicInfo.Go_Clone_lhdb);
		// An empty preference leaves the AudioSource volume as set in the scene; otherwise
		// bool.Parse accepts only "True" or "False" text and throws on anything else.
		if(PlayerPrefs .GetString ("Toggle_Music")!=string .Empty )
		{
			if(bool .Parse (PlayerPrefs .GetString ("Toggle_Music")))
			{
				this .gameObject .GetComponent <AudioSource>().volume=1;
			}
			else
			{

				this.gameObject.GetComponent <AudioSource>().volume=0;
			}
		}
		SoundVolumeEvent.SetMusicVolume (new GameObject[]{GlobalClass.MusicInfo.Go_Radio_DragonBallTo});
		// Each button click sound registered in Search_Init takes the shared
		// SoundVolumeEvent.f_Sound level.
		foreach(UIPlaySound temp_sound in SoundVolumeList)
		{
			temp_sound.volume=SoundVolumeEvent.f_Sound;
		}
		//------
		//初始化为false
		SearchUI.Go_Sprite_win .SetActive (false);
		searchClass.Go_longzhu .SetActive (false);
		//初始化寻龙信息(各种路线，玩家的投掷点)
		
		searchClass.str_available=new string[5] [][];

		/*第一层的路线*/
		searchClass.str_available[0]=new string[3][]{new string[]{"10"},new string[]{"20"},new string[]{"30"}};
		/*第二层的路线*/
		searchClass.str_available[1]=new string[3][]{new string[]{"10","11"},new string[]{"20","21"},new string[]{"30","31"}};
		/*第三层的路线*/
		searchClass.str_available[2]=new string[3][]{new string[]{"10","11"},new string[]{"20","21","22"},new string[]{"31","32"}};
		/*第四层的路线*/
		searchClass.str_available[3]=new string[3][]{new string[]{"10","11"},new string[]{"21","22"},new string[]{"32","33"}};
		/*第五层的路线*/
		searchClass.str_available[4]=new string[3][]{new string[]{"11"},new string[]{"22"},new string[]{"33"}};

		//初始化数据
		GlobalClass.SearchClass.str_colliderName=string.Empty;
		// Kept false so Update does not launch the ball until a "103" reply sets it.
		searchClass.issearchBegin = false;
		//设置初始位置
		searchClass.Go_fireBall .rigidbody.velocity=new Vector3(0f,0f,0f);
		// The ball is parked at a fixed start point and put to sleep so physics leaves it still
		// until Update calls WakeUp.
		searchClass.Go_fireBall.transform .localPosition =new Vector3(1.6f,2.5f,2f);
		searchClass.Go_fireBall .rigidbody.Sleep ();

		//随机化选项
		System .Random random=new System .Random();
		byte[]sortKeys=new byte[5];
		random.NextBytes(sortKeys);
		// Array.Sort with random byte keys reorders the five prize options by those keys, a
		// shuffle; the slot labels then show the options in their new order, and
		// OnExtensionResponse matches replies against this same order.
		System .Array .Sort (sortKeys,GlobalClass.SearchClass.str_dragonOption);
		//为页面赋值
		SearchUI.Label_winSlot0 .text=GlobalClass.SearchClass.str_dragonOption[0];
		SearchUI.Label_winSlot1 .text=GlobalClass.SearchClass.str_dragonOption[1];
		SearchUI.Label_winSlot2 .text=GlobalClass.SearchClass.str_dragonOption[2];
		SearchUI.Label_winSlot3 .text=GlobalClass.SearchClass.str_dragonOption[3];
		SearchUI.Label_winSlot4 .text=GlobalClass.SearchClass.str_dragonOption[4];
		//播放所有圆珠旋转动画
		foreach(Transform temp_transform in searchClass.Go_Jewel_Objs.transform)
		{
			
			temp_transform.gameObject.SendMessage("StartRotate");
		}


		//播放可以监听更新事件
		searchClass.isbeginListen=true;

		//设置不显示提示
		searchClass.isshowTip=false;
		//设置不立即退出
		GlobalClass.GameClass.isquitAtOnce=false;
		//设置数据
		SearchUI.Label_Slot .text=GlobalClass.UserInfo.str_Search_lastSlotScore;
		// These labels show the last stored scores; NextFloor copies the current scores into them
		// on a win.
		SearchUI.Label_TodayScore .text=GlobalClass.UserInfo.str_Search_lastTodayScore;
		SearchUI.Label_TotalScore .text=GlobalClass.UserInfo.str_Search_lastTotalScore;

	}

	#endregion

	#region 初始化数据
	
	/// <summary>
	/// GameObject.Find returns only active objects, so the panels are found first and hidden at the
	/// end; children are looked up with transform.Find, which also sees inactive ones.
	/// </summary>
	private void SearchScene_InitUI()
	{
		ClearingUI.Go_ClearingPanel=GameObject.Find ("ClearingPanel");
		SearchUI.Go_SearchPanel =GameObject .Find ("SearchPanel");
		TipsUI.Go_TipsPanel =GameObject.Find("TipsPanel");
		
		//放进容器
		PanelList.Add (TipsUI.Go_TipsPanel );
		PanelList.Add (ClearingUI.Go_ClearingPanel );
		

		//-----ui拿到
		SearchUI.Label_Slot =SearchUI.Go_SearchPanel.transform .Find("Label_Slot").GetComponent <UILabel >();
		SearchUI.Label_TodayScore =SearchUI.Go_SearchPanel.transform .Find("Label_TodayScore").GetComponent <UILabel >();
		SearchUI.Label_TotalScore =SearchUI.Go_SearchPanel.transform .Find("Label_TotalScore").GetComponent <UILabel >();

		GameObject go_BtnBeginPanel=GameObject.Find ("BtnBeginPanel");
		SearchUI.Btn_BeginSearch =go_BtnBeginPanel .transform .Find ("Btn_BeginSearch").gameObject;

		SearchUI.Go_Sprite_win =go_BtnBeginPanel .transform .Find ("Sprite_win").gameObject ;
		SearchUI.Label_winSlot0 =go_BtnBeginPanel .transform.Find("Label_winSlot0").GetComponent <UILabel>();
		SearchUI.Label_winSlot1 =go_BtnBeginPanel .transform.Find("Label_winSlot1").GetComponent <UILabel>();
		SearchUI.Label_winSlot2 =go_BtnBeginPanel .transform.Find("Label_winSlot2").GetComponent <UILabel>();
		SearchUI.Label_winSlot3 =go_BtnBeginPanel .transform.Find("Label_winSlot3").GetComponent <UILabel>();
		SearchUI.Label_winSlot4 =go_BtnBeginPanel .transform.Find("Label_winSlot4").GetComponent <UILabel>();


		//clearingpanel
		ClearingUI.Btn_BackHall =ClearingUI.Go_ClearingPanel.transform .Find ("Btn_BackHall").gameObject;
		ClearingUI.Label_TodayScore =ClearingUI.Go_ClearingPanel .transform .Find("Label_TodayScore").GetComponent <UILabel >();
		ClearingUI.Label_TotalScore =ClearingUI.Go_ClearingPanel.transform .Find("Label_TotalScore").GetComponent <UILabel>();

		//tips初始化数据
		TipsUI.Label_Tips=TipsUI.Go_TipsPanel.transform .Find ("Label_Tips").GetComponent <UILabel>();
		TipsUI.Btn_TipsSure=TipsUI.Go_TipsPanel.transform .Find ("Btn_TipsSure").gameObject;
		//--------
		for(int i=0;i<PanelList.Count ;i++)
		{
			PanelList [i].SetActive (false);
		}
		
	}

	//加事件
	public void Search_AddButtonEnvent()
	{

		
		// Assigning onClick with = replaces any handler already set on that listener.
		UIEventListener.Get (SearchUI.Btn_BeginSearch ).onClick =OnBtn_BeginSearchClick;
		UIEventListener.Get (ClearingUI.Btn_BackHall ).onClick =OnBtn_BackHallClick;

		UIEventListener.Get (TipsUI.Btn_TipsSure).onClick =OnBtn_TipsSureClick;
	}

	//初始化对象
	private void Search_Init()
	{
		searchClass.Go_fireBall =GameObject .Find ("fireball");
		searchClass.Go_longzhu =GameObject .Find ("longzhu");
		searchClass.Go_Jewel_Objs=GameObject .Find ("Jewel_Objs");
		searchClass.Go_Cube0 =GameObject.Find ("Cube0");
		searchClass.Go_Cube1 =GameObject.Find ("Cube1");
		searchClass.Go_Cube2 =GameObject.Find ("Cube2");
		searchClass.Go_Cube3 =GameObject.Find ("Cube3");
		searchClass.Go_Cube4 =GameObject.Find ("Cube4");

		// NextFloor plays this instantiated sound when the ball lands.
		GlobalClass.MusicInfo.Go_Radio_DragonBallTo=(GameObject)Instantiate(Resources.Load("MusicPrefabs/Radio_DragonBallTo"));

		SoundVolumeList.Add (SearchUI.Btn_BeginSearch.GetComponent <UIPlaySound>());
		SoundVolumeList.Add (ClearingUI.Btn_BackHall .GetComponent <UIPlaySound>());
		SoundVolumeList.Add (TipsUI.Btn_TipsSure .GetComponent <UIPlaySound>());
	}


	#endregion

	#region 用于控制游戏节奏
	/// <summary>
	/// The launch block runs once per reply because it clears issearchBegin in the same frame.
	/// </summary>
	private void Update () {

		//监听更新，模拟发射飞镖
		if(searchClass.issearchBegin )
		{

			getPath ();

			foreach(string temp in searchClass.str_path)
			{
				print (temp);
			}

			//唤醒刚体
			searchClass.Go_fireBall.rigidbody .WakeUp() ;

			searchClass.issearchBegin=false;
		}

		// Enter or Return acts like the begin button only while listening is on; OnBeginPress
		// turns it off.
		if(searchClass.isbeginListen )
		{
			//监听开始事件
			if(Input.GetKeyDown (KeyCode.KeypadEnter)||Input.GetKeyDown(KeyCode.Return))
			{
				OnBeginPress ();
			}                                                                     
		}
	}

	//控制开始事件
	private void OnBeginPress()
	{
		// Hiding the button and ending the key listening block a second tap or Enter while the result is pending.
		SearchUI.Btn_BeginSearch .SetActive (false);
		searchClass.isbeginListen = false;
		//圆珠停止转动
		foreach(Transform temp in searchClass.Go_Jewel_Objs .transform)
		{
			// Each child of Jewel_Objs must carry a Piece component. The "103" message sent next
			// is answered in the "103" case of OnExtensionResponse.
			temp.gameObject .GetComponent <Piece>().isRotate =false;
		}
		//发送json数据
		JsonEvent.SendJsonMsg ("103");
	}

	/// <summary>
	/// 获取路线
	/// </summary>
	private void getPath()
	{
		searchClass.str_path=new string[3];

		// str_available holds one entry per slot 0 to 4, each with three arrays naming the cells
		// allowed in rows 1, 2 and 3 (first digit row, second column); only the row 3 array is
		// read, and rows 2 and 1 are derived upward. Example: slot 2 lists {"31","32"}; a draw of
		// 31 gives row 2 as 20 or 21, and 21 gives row 1 as 10 or 11.
		if(searchClass.str_available [searchClass.int_targetPos ][2].Length ==1)
		{
			searchClass.str_path[2]=searchClass.str_available [searchClass.int_targetPos ][2][0];
		}
		else
		{
			// Reseeding UnityEngine.Random with int_counter and then incrementing it makes each
			// draw depend only on the counter's value.
			Random .seed=searchClass.int_counter ;
			searchClass.int_counter++;
			if(Random.value<=0.5f)
			{
				searchClass.str_path[2]=searchClass.str_available [searchClass.int_targetPos ][2][0];
			}
			else
			{
				searchClass.str_path[2]=searchClass.str_available [searchClass.int_targetPos ][2][1];
			}
		}
		// A row 3 edge cell has one parent (30 under 20, 33 under 22), while an inner cell picks
		// between its two neighbours.
		if(searchClass.str_path[2]=="30")
		{
			searchClass.str_path[1]="20";
		}
		else if(searchClass.str_path[2]=="33")
		{
			searchClass.str_path[1]="22";
		}
		else if(searchClass.str_path[2]=="31")
		{
			Random.seed=searchClass.int_counter;
			searchClass.int_counter++;
			if(Random.value<=0.5f)
			{
				searchClass.str_path[1]="20";
			}
			else
			{
				searchClass.str_path[1]="21";
			}
		}
		else if(searchClass.str_path[2]=="32")
		{
			Random.seed=searchClass.int_counter;
			searchClass.int_counter++;
			if(Random.value<=0.5f)
			{
				searchClass.str_path[1]="21";
			}
			else
			{
				searchClass.str_path[1]="22";
			}
		}

		// Same rule one row up: 20 and 22 each have one parent, 21 picks 10 or 11.
		if(searchClass.str_path[1]=="20")
		{
			searchClass.str_path[0]="10";
		}
		else if(searchClass.str_path[1]=="22")
		{
			searchClass.str_path[0]="11";
		}
		else if(searchClass.str_path[1]=="21")
		{
			Random.seed=searchClass.int_counter;
			searchClass.int_counter++;
			if(Random.value<=0.5f)
			{
				searchClass.str_path[0]="10";
			}
			else
			{
				searchClass.str_path[0]="11";
			}
		}
		
		
		
	}

	/// <summary>
	/// Called with str_colliderName set to the cell just touched. A row cube whose condition fails
	/// leaves the ball's current velocity unchanged, and every push is a horizontal speed of 0.8
	/// either way.
	/// </summary>
	private void NextFloor()
	{
		print ("colliderName:"+GlobalClass.SearchClass.str_colliderName );
		float speed=0.8f;
		switch(GlobalClass.SearchClass.str_colliderName)
		{
		// The top cube splits left for 10 and right for 11.
		case "Cube00":
			
			if(searchClass.str_path[0]=="10")
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(-speed,0,0);

			}
			else if(searchClass.str_path[0]=="11")
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(speed,0,0);
				
			}
			break;
		// In rows 1 and 2 only a move into the middle cell below (21, or 31 and 32) changes
		// direction; the edge cells keep the current velocity.
		case "Cube10":
			if(searchClass.str_path[1]=="21")
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(speed,0,0);
				
			}
			break;
		case "Cube11":
			if(searchClass.str_path[1]=="21")
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(-speed,0,0);
				
			}
			break;
			
		case "Cube20":
			if(searchClass.str_path[2]=="31")
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(speed,0,0);
				
			}
			break;
			
		case "Cube21":
			if(searchClass.str_path[2]=="31")
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(-speed,0,0);
				
			}
			else if(searchClass.str_path[2]=="32")
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(speed,0,0);
				
			}
			break;
		case "Cube22":
			if(searchClass.str_path[2]=="32")
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(-speed,0,0);
				
			}
			else if(searchClass.str_path[2]=="33")
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(speed,0,0);
				
			}
			break;
			
		// The bottom row steers by int_targetPos instead of the path: Cube3x sends the ball left
		// for slot x and right for slot x+1, so slot 0 at Cube30 and slot 4 at Cube33 keep the
		// current velocity.
		case "Cube30":
			if(searchClass.int_targetPos ==1)
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(speed,0,0);
				
			}
			break;
		case "Cube31":
			if(searchClass.int_targetPos==1)
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(-speed,0,0);
				
			}
			else if(searchClass.int_targetPos==2)
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(speed,0,0);
				
			}
			break;
		case "Cube32":
			if(searchClass.int_targetPos==2)
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(-speed,0,0);
			}
			else if(searchClass.int_targetPos==3)
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(speed,0,0);
				
			}
			break;
		case "Cube33":
			if(searchClass.int_targetPos==3)
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(-speed,0,0);
				
			}
			else if(searchClass.int_targetPos==4)
			{
				searchClass.Go_fireBall .rigidbody.velocity=new Vector3(speed,0,0);
				
			}
			break;
		// Any name not listed above, including an empty one, counts as landing and shows the win.
		default:
			//获得胜利
			SearchUI.Go_Sprite_win .SetActive (true);
			searchClass.Go_longzhu .SetActive (true);
			GlobalClass .MusicInfo.Go_Radio_DragonBallTo.audio .Play ();
			//显示当前分数
			SearchUI.Label_TodayScore .text =GlobalClass.UserInfo.str_Search_currentTodayScore;
			SearchUI.Label_TotalScore .text =GlobalClass.UserInfo.str_Search_currentTotalScore;
			GlobalClass.UserInfo.str_Search_lastTodayScore =GlobalClass.UserInfo.str_Search_currentTodayScore;
			GlobalClass.UserInfo.str_Search_lastTotalScore=GlobalClass.UserInfo.str_Search_currentTotalScore;
			
			// Only Cube0 to Cube4 move the win sprite and dragon ball under the slot and destroy
			// the fireball; another name still shows the win and schedules clearing.
			if(GlobalClass.SearchClass.str_colliderName=="Cube0")
			{
				SearchUI.Go_Sprite_win.transform .localPosition =new Vector3(-110,-300,0);
				searchClass.Go_longzhu.transform .position =new Vector3(searchClass.Go_Cube0.transform.position.x,-2.4f,-7);
				searchClass.Go_longzhu .GetComponent <Animation>().Play ();
				Destroy (searchClass.Go_fireBall );
				
			}
			else if(GlobalClass.SearchClass.str_colliderName=="Cube1")
			{
				SearchUI.Go_Sprite_win.transform .localPosition =new Vector3(0,-300,0);
				searchClass.Go_longzhu.transform .position =new Vector3(searchClass.Go_Cube1.transform.position.x,-2.4f,-7);
				searchClass.Go_longzhu .GetComponent <Animation>().Play ();
				Destroy (searchClass.Go_fireBall );
				
				
			}
			else if(GlobalClass.SearchClass.str_colliderName=="Cube2")
			{
				SearchUI.Go_Sprite_win.transform .localPosition =new Vector3(106,-300,0);
				searchClass.Go_longzhu.transform .position =new Vector3(searchClass.Go_Cube2.transform.position.x,-2.4f,-7);
				searchClass.Go_longzhu .GetComponent <Animation>().Play ();
				Destroy (searchClass.Go_fireBall );
				
				
			}
			else if(GlobalClass.SearchClass.str_colliderName=="Cube3")
			{
				SearchUI.Go_Sprite_win.transform .localPosition =new Vector3(212,-300,0);
				searchClass.Go_longzhu.transform .position =new Vector3(searchClass.Go_Cube3.transform.position.x,-2.4f,-7);
				searchClass.Go_longzhu .GetComponent <Animation>().Play ();
				Destroy (searchClass.Go_fireBall );
				
			}
			else if(GlobalClass.SearchClass.str_colliderName=="Cube4")
			{
				SearchUI.Go_Sprite_win.transform .localPosition =new Vector3(320,-300,0);
				searchClass.Go_longzhu.transform .position =new Vector3(searchClass.Go_Cube4.transform.position.x,-2.4f,-7);
				searchClass.Go_longzhu .GetComponent <Animation>().Play ();
				Destroy (searchClass.Go_fireBall );				
			}
			
			// Clearing runs two seconds later, after the dragon ball animation has started.
			Invoke ("Clearing",2);
			break;
		}
		
	}
	
	/// <summary>
	/// Shows the clearing panel with the scores stored by the "103" reply.
	/// </summary>
	private void Clearing()
	{
		ClearingUI.Go_ClearingPanel .SetActive (true);
		ClearingUI.Label_TotalScore .text =GlobalClass.UserInfo.str_Search_currentTotalScore ;
		ClearingUI.Label_TodayScore .text =GlobalClass.UserInfo.str_Search_currentTodayScore;
	}
	#endregion

	#region 按钮点击事件池
	/// <summary>
	/// 开始按钮点击事件
	/// </summary>
	/// <param name="go"></param>
	void OnBtn_BeginSearchClick(GameObject go)
	{
		OnBeginPress();
	}

	//tips点击事件
	void OnBtn_TipsSureClick(GameObject go)
	{
		// Returns to login after the disconnect or duplicate-login tip is confirmed.
		GlobalClass.LoginClass .isclearEdit =true;
		PluginsSDK.FailLevel("Search_Phone");
		Application.LoadLevel ("Login_Phone");
	}

	void OnBtn_BackHallClick(GameObject go)
	{
		// Message "108" is sent before the hall scene loads.
		JsonEvent.SendJsonMsg ("108");
		PluginsSDK.FinishLevel ("Search_Phone");
		Application.LoadLevel ("Hall_Phone");
	}
	#endregion

	#region 用于测试链接提示
	//用于测试链接的方法
	public void TestConnection()
	{
		// Simulates a disconnect with cause "3" and restarts the tip timer at zero.
		TipsUI.Go_TipsPanel .SetActive (true);
		searchClass.isshowTip =true;
		searchClass.str_errorCause ="3";
		searchClass.f_publicTime=0;
		StartCoroutine ("ShowTip");
	}

	/// <summary>
	/// Each pass waits one frame, then starts a fresh ShowTip, so the timer grows by one deltaTime
	/// per frame; once more than 3 seconds accumulate isshowTip is cleared, and later passes skip
	/// the text and the timer. Causes "2" and "3" show the same text.
	/// </summary>
	private IEnumerator ShowTip()
	{
		yield return null;
		if(searchClass .isshowTip )
		{
			if(searchClass .str_errorCause =="2")
			{
				TipsUI.Label_Tips .text ="您已断线，请重新登录";
			}
			else if(searchClass.str_errorCause=="3")
			{
				TipsUI.Label_Tips .text ="您已断线，请重新登录";
			}
			searchClass.f_publicTime+=Time .deltaTime ;
			if(searchClass.str_errorCause =="2"||searchClass.str_errorCause=="3")
			{
				if(searchClass.f_publicTime>3)
				{
					searchClass.isshowTip=false;
					searchClass.f_publicTime=0;
					StopCoroutine ("ShowTip");
				}
			}
		}
		StartCoroutine ("ShowTip");
	}
	#endregion

	#region 如果数据回来调用此方法。Application控制器最外层的发送的。json数据被转义为dataObj.{GetUtfString()}
	//json数据的123分发，没调用一次，数据回来就一定调用该方法
	//用于接收扩展回传过来的值的方法，要根据协议ID不同来执行不同的任务
	public void OnExtensionResponse(AnalyseDataStruct dataObj,string type)
	{
		// RemoveEmptyEntries drops empty fields, so indices shift: "a%%b" splits to two parts, not
		// three. A reply with no '%' is ignored.
		string str=ComClass.ByteToString (dataObj.Data);
		if(str.Contains ("%"))
		{
			string[]split=str.Split (new char[]{'%'},System.StringSplitOptions .RemoveEmptyEntries );
			switch (dataObj.MainID.ToString ())
			{
			case "103":

				// Needs at least five fields; field 3 is stored as today's score and also matched
				// against the shuffled options to choose the slot.
				GlobalClass .UserInfo .str_Search_currentTodayScore=split[3];
				GlobalClass .UserInfo .str_Search_currentTotalScore =split[4];
				// If no option matches, int_targetPos keeps its previous value.
				for(int i=0;i<5;i++)
				{
					if(GlobalClass.SearchClass.str_dragonOption[i]==split[3])
					{
						searchClass .int_targetPos =i;
						break;
					}
				}

				//开始赋速度运动
				searchClass.issearchBegin =true;
				
				break;
				//账号在其他地方登录
			case "10002":
				
				// Unlike the test tip, this one shows the confirm button, whose handler returns to
				// login.
				TipsUI.Go_TipsPanel .SetActive (true);
				TipsUI.Label_Tips .text ="本账号已在其他地方登录，如果不是本人操作，请及时修改密码并保护账号信息。";
				TipsUI.Btn_TipsSure .SetActive (true);
				break;
				
			}
		}
	}
	#endregion
}
