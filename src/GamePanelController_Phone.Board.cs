/*
 * Builds the jewel board, runs its explosions and drives the score and props UI. It parses a
 * row/column string and a supplement string into PStruct entries, spawns one prefab per type code
 * above the board, then starts each piece falling in a random order in which every column still
 * fills from the bottom. During settlement, the cells of the current turn and group are destroyed
 * and the pieces above them are told to move down. Group result panels are read from a
 * comma-separated summary string, and the score labels count up toward the server totals. When the
 * player confirms, the pieces are scattered with random velocities. Every piece lookup goes
 * through pieceList and the shared fields gameClass.str_compareX and gameClass.str_compareY, so
 * those two fields must be set right before each Find call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static GlobalClass;

public partial class GamePanelController_Phone : MonoBehaviour
{
	#region 初始化
	//初始化宝石并放置
	private void CreateAndShow(string initStr,string supplimentStr)
	{
		// Replaces pieceList with a fresh list. The init pieces are added first, in row-by-row
		// order, and the supplement pieces follow them; the fall-order loop below relies on that
		// order.
		GlobalClass.MusicInfo.Go_Radio_Down.audio.Play ();
		pieceList = new List<GameObject>();
		// GetInitPieces yields one entry per cell, named "x{column}y{row}", with x and y held as
		// strings.
		List<PStruct> initPiecesList = GetInitPieces(initStr);//得出当前推动数组
		// Each non-digger init piece appends "x:y:type;" here. For example, column 1, row 2, type
		// 3 appends "1:2:3;".
		string initRecordStr = "init:";//记录当前宝石界面排布情况
		int int_current_x;
		Vector3 v3_pos;
		GameObject g;
		Piece pieceScript;
		int beginToFallCount;
		float currentFallTime;
		int selectFallNum;
		bool isCanFall;
		
		foreach(PStruct ps in initPiecesList)
		{
			// The column is stored as a string, so it is parsed here; a non-numeric value throws
			// FormatException.
			int_current_x = int.Parse(ps.x);
			#region 转换X坐标值
			// Levels 0 and 1 start the columns at -0.3 and every other level starts at -1; columns
			// are spaced 0.7 apart and all spawn at height 5. For example, column 2 is at 1.1 on
			// level 0 and at 0.4 on level 2.
			if(GlobalClass.GameClass.int_level == 0)
			{
				v3_pos = new Vector3(-0.3f+int_current_x*0.7f,5,-0.2f);
			}
			else if(GlobalClass.GameClass.int_level == 1)
			{
				v3_pos = new Vector3(-0.3f+int_current_x*0.7f,5,-0.2f);
			}
			else
			{
				v3_pos = new Vector3(-1+int_current_x*0.7f,5,-0.2f);
			}
			#endregion
			// Codes 1–5, 11–15 and 21–25 select a jewel prefab, and code 30 selects the digger.
			// Any other code instantiates nothing.
			switch(ps.type)
			{
				case 1:
					// The clone takes the cell name so that GameObject.Find can fetch it in the
					// shared setup step below.
					GameObject.Instantiate(gameClass.Go_jewel1_White,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 2:
					GameObject.Instantiate(gameClass.Go_jewel1_Green,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 3:
					GameObject.Instantiate(gameClass.Go_jewel1_Black,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 4:
					GameObject.Instantiate(gameClass.Go_jewel1_Agate,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 5:
					GameObject.Instantiate(gameClass.Go_jewel1_Amber,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 11:
					GameObject.Instantiate(gameClass.Go_jewel2_emerald,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 12:
					GameObject.Instantiate(gameClass.Go_jewel2_CatEye,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 13:
					GameObject.Instantiate(gameClass.Go_jewel2_Amethyst,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 14:
					GameObject.Instantiate(gameClass.Go_jewel2_Jade,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 15:
					GameObject.Instantiate(gameClass.Go_jewel2_Pearl,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 21:
					GameObject.Instantiate(gameClass.Go_jewel3_Ruby,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 22:
					GameObject.Instantiate(gameClass.Go_jewel3_Green,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 23:
					GameObject.Instantiate(gameClass.Go_jewel3_Topaz,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 24:
					GameObject.Instantiate(gameClass.Go_jewel3_Sapphire,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 25:
					GameObject.Instantiate(gameClass.Go_jewel3_Diamond,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 30:
					// The digger is kept in gameClass.Go_digger_obj so that ShowDiggerExplosion
					// can reach it. Unlike the jewels, it keeps the prefab's own rotation.
					gameClass.Go_digger_obj = (GameObject)GameObject.Instantiate(gameClass.Go_digger,v3_pos,gameClass.Go_digger.transform.rotation);//新增炸弹对象实例
					gameClass.Go_digger_obj.name = "digger";
					pieceScript = gameClass.Go_digger_obj.GetComponent<Piece>();
					//赋值当前宝石目标坐标及Y轴值
					pieceScript.targetX = ps.x;
					pieceScript.targetY = ps.y;
					// Init pieces start with currentY "10" instead of their row, while supplement
					// pieces start at their own row.
					pieceScript.currentY = "10";
					//添加到宝石列表
					pieceList.Add(gameClass.Go_digger_obj);
					break;
				default:
					break;
			}
			
			// The digger was already named, configured and listed in its case above. So it gets no
			// type or isSuppliment value here, and it is not written into initRecordStr.
			if(ps.type != 30)
			{
				// The lookup is by name, so it relies on each cell name being unique in the scene.
				g = GameObject.Find(ps.name);
				pieceScript = g.GetComponent<Piece>();
				//赋值当前宝石目标坐标及Y轴值
				pieceScript.targetX = ps.x;
				pieceScript.targetY = ps.y;
				pieceScript.currentY = "10";
				pieceScript.type = ps.type;
				pieceScript.isSuppliment = false;
				//添加到宝石列表
				pieceList.Add(g);
				
				//记录当前宝石目标坐标及Y轴值
				initRecordStr += ps.x + ":" + ps.y + ":" + ps.type + ";";
			}

		}
		
		//初始化补充数组宝石
		List<PStruct> supplimentList = GetSuppliment(supplimentStr);//得出当前推动数组
		// GetSuppliment lays each ';' segment out as a column, with its entries stacked at heights
		// that start just above the board.
		foreach(PStruct ps in supplimentList)
		{
			int_current_x = int.Parse(ps.x);

			#region 转换X坐标值
			if(GlobalClass.GameClass.int_level == 0)
			{
				v3_pos = new Vector3(-0.3f+int_current_x*0.7f,5,-0.2f);
			}
			else if(GlobalClass.GameClass.int_level == 1)
			{
				v3_pos = new Vector3(-0.3f+int_current_x*0.7f,5,-0.2f);
			}
			else
			{
				v3_pos = new Vector3(-1+int_current_x*0.7f,5,-0.2f);
			}
			#endregion

			switch(ps.type)
			{
				case 1:
					GameObject.Instantiate(gameClass.Go_jewel1_White,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 2:
					GameObject.Instantiate(gameClass.Go_jewel1_Green,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 3:
					GameObject.Instantiate(gameClass.Go_jewel1_Black,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 4:
					GameObject.Instantiate(gameClass.Go_jewel1_Agate,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 5:
					GameObject.Instantiate(gameClass.Go_jewel1_Amber,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 11:
					GameObject.Instantiate(gameClass.Go_jewel2_emerald,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 12:
					GameObject.Instantiate(gameClass.Go_jewel2_CatEye,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 13:
					GameObject.Instantiate(gameClass.Go_jewel2_Amethyst,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 14:
					GameObject.Instantiate(gameClass.Go_jewel2_Jade,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 15:
					GameObject.Instantiate(gameClass.Go_jewel2_Pearl,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 21:
					GameObject.Instantiate(gameClass.Go_jewel3_Ruby,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 22:
					GameObject.Instantiate(gameClass.Go_jewel3_Green,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 23:
					GameObject.Instantiate(gameClass.Go_jewel3_Topaz,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 24:
					GameObject.Instantiate(gameClass.Go_jewel3_Sapphire,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				case 25:
					GameObject.Instantiate(gameClass.Go_jewel3_Diamond,v3_pos,base.gameObject.transform.rotation).name = ps.name;
					break;
				default:
					break;
			}
			
			g = GameObject.Find(ps.name);
			pieceScript = g.GetComponent<Piece>();
			//赋值当前宝石目标坐标及Y轴值
			pieceScript.targetX = ps.x;
			pieceScript.targetY = ps.y;
			// A supplement piece's currentY equals its targetY from the start, and it is flagged
			// isSuppliment.
			pieceScript.currentY = ps.y;
			pieceScript.type = ps.type;
			pieceScript.isSuppliment = true;
			//添加到宝石列表
			pieceList.Add(g);
		}
		//先隐藏所有宝石
		foreach(GameObject go in pieceList)
		{
			// Every piece, supplement pieces included, is hidden here; nothing in this method
			// turns a renderer back on.
			go.renderer.enabled = false;
		}
		//改变宝石下落的顺序
		beginToFallCount = 0;
		currentFallTime = 0;
		bool isStarted = false;
		for(int i = 0;i < GlobalClass.GameClass.int_grid*GlobalClass.GameClass.int_grid;i++)
		{
			isStarted = false;
			while(isStarted == false)
			{
				//随机选择
				if(beginToFallCount < GlobalClass.GameClass.int_grid*(GlobalClass.GameClass.int_grid-1))
				{
					// Until int_grid*(int_grid-1) pieces have started, the pick is limited to the
					// first started+int_grid indices. For example, with a grid of 4 the first pick
					// comes from 0–3, which is row 0 only; after 12 starts, all 16 indices are
					// allowed.
					selectFallNum = UnityEngine.Random.Range(0,beginToFallCount+GlobalClass.GameClass.int_grid);
				}
				else
				{
					selectFallNum = UnityEngine.Random.Range(0,GlobalClass.GameClass.int_grid*GlobalClass.GameClass.int_grid);
				}
				pieceScript = pieceList[selectFallNum].GetComponent<Piece>();
				isCanFall = true;
				// A piece may start only when every cell below it in its column (rows 0 to
				// targetY-1) has already started, so each column falls bottom first.
				for(int j = 0;j < int.Parse(pieceScript.targetY);j++)
				{
					GameObject go = GetPieceByTargetXY(pieceScript.targetX,j.ToString());
					Piece belowPieceScript = go.GetComponent<Piece>();
					if(belowPieceScript.initFall == false)
					{
						isCanFall = false;
						break;
					}
				}
				if(pieceScript.initFall == false && isCanFall)
				{
					pieceList[selectFallNum].SendMessage("BeginToFall",currentFallTime);
					pieceScript.initFall = true;
					beginToFallCount ++;
					currentFallTime += PieceSpeed.Speed.FallTime1;
					isStarted = true;
				}
			}
		}
		
		//有一半的几率，全部反向下落
		if(UnityEngine.Random.value < 0.5f)
		{
			for(int i = 0;i < GlobalClass.GameClass.int_grid;i++)
			{
				GameObject go = GetPieceByTargetXY(i.ToString(),GlobalClass.GameClass.int_grid.ToString());
				go.SendMessage("BeginToFall",currentFallTime);
				currentFallTime += 0.1f;
			}
		}
		else
		{
			for(int i = GlobalClass.GameClass.int_grid-1;i >= 0;i--)
			{
				GameObject go = GetPieceByTargetXY(i.ToString(),GlobalClass.GameClass.int_grid.ToString());
				go.SendMessage("BeginToFall",currentFallTime);
				currentFallTime += 0.1f;
			}
		}

		// FallSoundStop is scheduled for the last start time that was handed out.
		Invoke("FallSoundStop",currentFallTime);
	}
	#endregion

	#region 爆炸处理
	private void ShowGroupExplosion()
	{

		// Handles every cell of group int_currentGroup in turn int_currentTurn. Each cell is
		// matched by targetX and currentY, removed from pieceList before being destroyed, and
		// replaced by an explosion object kept in aniList.
		for(int j = 0;j < gameClass.turnDesData[gameClass.int_currentTurn][gameClass.int_currentGroup].Length;j++)
		{
			PStruct ps = gameClass.turnDesData[gameClass.int_currentTurn][gameClass.int_currentGroup][j];
			//隐藏爆炸块元素
			GameObject g = GetPieceByCurrentXY(ps.x,ps.y);
			pieceList.Remove(g);
			UnityEngine.GameObject.Destroy(g);			
			
			//设置爆炸块动画
			#region 转换X、Y坐标
			Vector3 v3_pos;
			// Board position is x = base + column*0.7 and y = -2.2 + row*0.7. For example, column
			// 1, row 3 on level 0 gives (0.4, -0.1, -0.2).
			int int_current_x =	int.Parse(ps.x);
			int int_current_y =	int.Parse(ps.y);

			if(GlobalClass.GameClass.int_level == 0)
			{	
				v3_pos = new Vector3(-0.3f+int_current_x*0.7f,-2.2f+int_current_y*0.7f,-0.2f);
			}
			else if(GlobalClass.GameClass.int_level == 1)
			{	
				v3_pos = new Vector3(-0.3f+int_current_x*0.7f,-2.2f+int_current_y*0.7f,-0.2f);
			}
			else
			{
				v3_pos = new Vector3(-1+int_current_x*0.7f,-2.2f+int_current_y*0.7f,-0.2f);
			}

			#endregion

			GameObject gameObj = (GameObject)UnityEngine.GameObject.Instantiate(gameClass.Go_ani_obj,v3_pos,Quaternion.identity);
			aniList.Add(gameObj);

			// The bomb sound plays once per exploded cell.
			GlobalClass.MusicInfo.Go_Radio_Bomb.audio.Play();
		}
		//更新其他宝石的Y坐标值
		for(int j = 0;j < gameClass.turnDesData[gameClass.int_currentTurn][gameClass.int_currentGroup].Length;j++)
		{
			PStruct ps = gameClass.turnDesData[gameClass.int_currentTurn][gameClass.int_currentGroup][j];
			if(pieceList != null)
			{
				foreach(GameObject go in pieceList)
				{
					Piece pieceScript = go.GetComponent<Piece>();
					if(ps.x == pieceScript.targetX && int.Parse(ps.y) < int.Parse(pieceScript.currentY))
					{
						go.SendMessage("UpdateTargetY");
					}
				}
			}
		}
	}
	
	private void ShowDiggerExplosion()
	{
		// Pieces in the digger's column whose currentY is above the digger's targetY get one
		// UpdateTargetY each, and then the digger is removed.
		Piece diggerPiece = gameClass.Go_digger_obj.GetComponent<Piece>();
		foreach(GameObject go in pieceList)
		{
			Piece pieceScript = go.GetComponent<Piece>();
			if(diggerPiece.targetX == pieceScript.targetX && int.Parse(diggerPiece.targetY) < int.Parse(pieceScript.currentY))
			{
				go.SendMessage("UpdateTargetY");
			}
		}
		
		pieceList.Remove(gameClass.Go_digger_obj);
		UnityEngine.GameObject.Destroy(gameClass.Go_digger_obj);
		// Unity's Destroy takes effect at the end of the frame, so SetActive(false) hides the
		// digger at once. Clearing the field afterwards marks that no digger is on the board.
		gameClass.Go_digger_obj.SetActive(false);
		gameClass.Go_digger_obj = null;

		// Unlike ShowGroupExplosion, a level outside 0–2 leaves the explosion at the origin.
		Vector3 v3_pos = Vector3.zero;
		int int_current_x =	int.Parse(diggerPiece.targetX);
		int int_current_y =	int.Parse(diggerPiece.targetY);
		if(GlobalClass.GameClass.int_level == 0)
		{	
			v3_pos = new Vector3(-0.3f+int_current_x*0.7f,-2.2f+int_current_y*0.7f,-0.2f);
		}
		else if(GlobalClass.GameClass.int_level == 1)
		{	
			v3_pos = new Vector3(-0.3f+int_current_x*0.7f,-2.2f+int_current_y*0.7f,-0.2f);
		}
		else if(GlobalClass.GameClass.int_level == 2)
		{
			v3_pos = new Vector3(-1+int_current_x*0.7f,-2.2f+int_current_y*0.7f,-0.2f);
		}

		GameObject gameDigger_obj = (GameObject)UnityEngine.GameObject.Instantiate(gameClass.Go_ani_obj,v3_pos,Quaternion.identity);
		gameDigger_obj.name = "digger_ani";
		
		GlobalClass.MusicInfo.Go_Radio_Bomb.audio.Play();
		
		aniList.Add(gameDigger_obj);
		// Only the digger path schedules DeleteAnimation, after PieceSpeed.Speed.DeleteAnimation
		// seconds.
		Invoke("DeleteAnimation",PieceSpeed.Speed.DeleteAnimation);
	}
	#endregion

	//显示组结算
	private void ShowGroupBallance()
	{
		// Amount, score and type all come from entry int_groupInRound of str_groupBallanceData.
		GameUI.Label_groupAmount.text = GetGroupPieceAmount () + "";
		GameUI.Label_groupScore.text = GetGroupTotalScore () + "";
		// The sprite name is the tier offset plus the last digit of the code. Codes 1–5 give
		// "1"–"5", 11–15 give "6"–"10" and 21–25 give "11"–"15"; for example, 13 gives "8". An
		// unknown code keeps the previous sprite.
		switch (GetGroupType ()) {
		case 1:
			GameUI.Sprite_jewel.spriteName = "1";
			break;
		case 2:
			GameUI.Sprite_jewel.spriteName = "2";	
			break;
		case 3:
			GameUI.Sprite_jewel.spriteName = "3";	
			break;
		case 4:
			GameUI.Sprite_jewel.spriteName = "4";	
			break;
		case 5:
			GameUI.Sprite_jewel.spriteName = "5";	
			break;
		case 11:
			GameUI.Sprite_jewel.spriteName = "6";	
			break;
		case 12:
			GameUI.Sprite_jewel.spriteName = "7";	
			break;
		case 13:
			GameUI.Sprite_jewel.spriteName = "8";	
			break;
		case 14:
			GameUI.Sprite_jewel.spriteName = "9";	
			break;
		case 15:
			GameUI.Sprite_jewel.spriteName = "10";	
			break;
		case 21:
			GameUI.Sprite_jewel.spriteName = "11";	
			break;
		case 22:
			GameUI.Sprite_jewel.spriteName = "12";	
			break;
		case 23:
			GameUI.Sprite_jewel.spriteName = "13";	
			break;
		case 24:
			GameUI.Sprite_jewel.spriteName = "14";	
			break;
		case 25:
			GameUI.Sprite_jewel.spriteName = "15";	
			break;
		default:
			break;
		}

		// The clone is parented first, so the local position and scale apply relative to
		// Go_InfoPanel. It is then given an upward drift of 0.8 and kept in groupBallanceList so
		// that OnPayPress can speed it up.
		GameObject go = (GameObject)GameObject.Instantiate(GameUI.Go_groupBallance,GameUI.Go_groupBallance.transform.position,GameUI.Go_groupBallance.transform.rotation);
		go.transform.parent = GameUI.Go_InfoPanel.transform;
		go.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
		go.rigidbody.velocity = new Vector3(0,0.8f,0);
		go.transform.localPosition = new Vector3(-12,-110,0);
		groupBallanceList.Add(go);
		gameClass.isjudgeStop = true;
	}
	
	#region 功能模块
	//根据当前X、Y值找到宝石
	private GameObject GetPieceByCurrentXY(string PosX,string PosY)
	{
		// The Find predicate reads these shared fields, so they must be set immediately before
		// Find runs. List.Find returns null when no piece matches.
		gameClass.str_compareX = PosX;
		gameClass.str_compareY = PosY;
		return pieceList.Find(FindCurrentXYSame);
	}
	public bool FindCurrentXYSame(GameObject g)
	{
		Piece pieceScript = g.GetComponent<Piece>();
		// Strings are compared exactly, and the first matching piece in list order wins.
		if(pieceScript.targetX == gameClass.str_compareX && pieceScript.currentY == gameClass.str_compareY)
		{
			return true;
		}
		return false;
	}
	//根据目标X、Y值找到宝石
	private GameObject GetPieceByTargetXY(string PosX,string PosY)
	{
		gameClass.str_compareX = PosX;
		gameClass.str_compareY = PosY;
		// Same as the current-position lookup, but it matches targetY, which is where a piece is
		// heading rather than where it is.
		return pieceList.Find(FindTargetXYSame);
	}
	public bool FindTargetXYSame(GameObject g)
	{
		Piece pieceScript = g.GetComponent<Piece>();
		if(pieceScript.targetX == gameClass.str_compareX && pieceScript.targetY == gameClass.str_compareY)
		{
			return true;
		}
		return false;
	}
	
	//解析初始宝石初始的下落排布数组
	private List<PStruct> GetInitPieces(string str)
	{
		List<PStruct> initPiecesList = new List<PStruct>();
		// Rows are split by ';' and cells by ','; the row index becomes y and the cell index
		// becomes x. Empty entries are dropped, so a trailing separator is harmless. For example,
		// "1,2;3,4" gives x0y0=1, x1y0=2, x0y1=3 and x1y1=4.
		string[] initStr = str.Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
		for(int i = 0;i < initStr.Length;i++)
		{
			string[] rowStr = initStr[i].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
			for(int j = 0;j < rowStr.Length;j++)
			{
				string pname = "x" + j + "y" + i;
				PStruct pStruct = new PStruct(pname,int.Parse(rowStr[j]),j.ToString(),i.ToString());
				initPiecesList.Add(pStruct);
			}
		}
		return initPiecesList;
	}
	//解析补充位置数组
	private List<PStruct> GetSuppliment(string str)
	{
		List<PStruct> supplimentList = new List<PStruct>();
		// Transposed compared with GetInitPieces: each ';' segment is column i and each entry
		// stacks upward from height 4, 5 or 6 by level. For example, on level 0, "5,11;2" gives
		// x0y4=5, x0y5=11 and x1y4=2.
		string[] initStr = str.Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
		for(int i = 0;i < initStr.Length;i++)
		{
			string[] rowStr = initStr[i].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
			for(int j = 0;j < rowStr.Length;j++)
			{
				string pname;
				int height;
				if(GlobalClass.GameClass.int_level == 0)
				{
					height = j+4;
				}
				else if(GlobalClass.GameClass.int_level == 1)
				{
					height = j+5;
				}
				else
				{
					height = j+6;
				}
				pname = "x" + i + "y" + (height);
				PStruct pStruct = new PStruct(pname,int.Parse(rowStr[j]),i.ToString(),height.ToString());
				supplimentList.Add(pStruct);
			}
		}
		return supplimentList;
	}

	//处理服务器返回的结算爆炸数据
	private PStruct[][][] GetTurnDesData(string str)
	{
		// "null$" or an empty string means there is nothing to explode; in that case
		// int_turnsThisRound is left unchanged.
		if(str == "null$" || str  == string.Empty)
		{
			return null;
		}

		// Turns are split by '$', groups by '#', cells by ';' and fields by ','. The result is
		// indexed [turn][group][cell].
		string[] turnStrs = str.Split(new char[]{'$'},StringSplitOptions.RemoveEmptyEntries);
		gameClass.int_turnsThisRound = turnStrs.Length;
		PStruct[][][] desData = new PStruct[turnStrs.Length][][];
		for(int i = 0;i < turnStrs.Length;i++)
		{
			string[] groupStrs = turnStrs[i].Split(new char[]{'#'},StringSplitOptions.RemoveEmptyEntries);
			PStruct[][] turnGroups = new PStruct[groupStrs.Length][];
			for(int j = 0;j < groupStrs.Length;j++)
			{
				string[] cellStrs = groupStrs[j].Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
				PStruct[] groupCells = new PStruct[cellStrs.Length];
				for(int k = 0;k < cellStrs.Length;k++)
				{
					string[] cellFields = cellStrs[k].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
					// The second field is passed to the two-argument constructor first, and the
					// first field second.
					PStruct ps = new PStruct(cellFields[1],cellFields[0]);
					groupCells[k] = ps;
				}
				turnGroups[j] = groupCells;
			}
			desData[i] = turnGroups;
		}
		return desData;
	}
	//处理服务器返回的团结算爆炸数据
	private int GetGroupType()
	{
		// Groups are split by ';' and fields by ','. Field 0 is the type, 1 the amount and 3 the
		// score.
		string[] groupStr = GlobalClass.GameClass.str_groupBallanceData.Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
		// The whole string is split again on every call, and int_groupInRound must be below the
		// number of groups or the index throws.
		string[] readStr = groupStr[gameClass.int_groupInRound].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
		return int.Parse(readStr[0]);
	}
	
	private int GetGroupPieceAmount()
	{
		// Same parsing as GetGroupType, but it returns field 1.
		string[] groupStr = GlobalClass.GameClass.str_groupBallanceData.Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
		string[] readStr = groupStr[gameClass.int_groupInRound].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
		return int.Parse(readStr[1]);
	}

	private int GetGroupTotalScore()
	{
		// Same parsing again, but it returns field 3; field 2 is never read by these helpers.
		string[] groupStr = GlobalClass.GameClass.str_groupBallanceData.Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
		string[] readStr = groupStr[gameClass.int_groupInRound].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
		return int.Parse(readStr[3]);
	}

	//显示宝石界面关卡
	private void ShowLevel()
	{
			// Besides the sprites, this sets int_grid to 4, 5 or 6. CreateAndShow's fall order and
			// its supplement-row lookup depend on that value matching the level. Any other level
			// leaves int_grid unchanged.
			switch(GlobalClass.GameClass.int_level)
			{
				case 0:
					GameUI.Bg_Gauanqia.spriteName = "game_diyiguan";
					GameUI.Bg_GameLevel.spriteName = "Game_Level1";
					GlobalClass.GameClass.int_grid = 4;
					
					gameClass.isSendStartLevel1 = true;
					break;
				case 1:
					GameUI.Bg_Gauanqia.spriteName = "game_dieguan";
					GameUI.Bg_GameLevel.spriteName = "Game_Level2";
					GlobalClass.GameClass.int_grid = 5;
					
					gameClass.isSendStartLevel2 = true;
					break;
				case 2:
					GameUI.Bg_Gauanqia.spriteName = "game_disanguan";
					GameUI.Bg_GameLevel.spriteName = "Game_Level3";
					GlobalClass.GameClass.int_grid = 6;
					
					gameClass.isSendStartLevel3 = true;
					break;
				default:
					break;
			}
	}
	
	private void ShowBrick()
	{
		// Each count is divided by 15 to fill its progress bar; for example, 7.5 gives 0.5. A
		// negative count leaves that bar as it is.
		if(GlobalClass.GameClass.f_brickArray[0]>=0)
		{
			GameUI.Pro_WallRight.value = GlobalClass.GameClass.f_brickArray[0]/15;
		}
		if(GlobalClass.GameClass.f_brickArray[1]>=0)
		{
			GameUI.Pro_WallLeft.value = GlobalClass.GameClass.f_brickArray[1]/15;
		}
		if(GlobalClass.GameClass.f_brickArray[2]>=0)
		{
			GameUI.Pro_WallButton.value = GlobalClass.GameClass.f_brickArray[2]/15;
		}
	}

	//输出上日的数据至界面
	private void UpdateLastScore()
	{
		GameUI.Label_SlotScore.text = GlobalClass.UserInfo.str_Game_lastSlotScore;
		GameUI.Label_TotalScore.text = GlobalClass.UserInfo.str_Game_lastTotalScore;
		//道具赌币
		PropsPanel.PropsUI.Label_Props_TotalScore.text = (int.Parse(GlobalClass.UserInfo.str_Game_lastTotalScore) - int.Parse(GlobalClass.UserInfo.str_Game_lastTodayScore)).ToString();
		GameUI.Label_TodayScore.text = GlobalClass.UserInfo.str_Game_lastTodayScore;
	}
	//计算目标赌币至界面
	private void UpdateCurrentScore()
	{
		GameUI.Label_SlotScore.text = GlobalClass.UserInfo.str_Game_currentSlotScore;
		// When today's gap exceeds 10, each step is a tenth of its gap, using integer division.
		// For example, today 100→175 and total 1000→1075 both use steps of 7. A gap of 10 or less
		// uses steps of 1.
		if(int.Parse(GlobalClass.UserInfo.str_Game_currentTodayScore) - int.Parse(GameUI.Label_TodayScore.text) > 10)
		{
			gameClass.int_AddTodayScore = (int.Parse(GlobalClass.UserInfo.str_Game_currentTodayScore) - int.Parse(GameUI.Label_TodayScore.text))/10;
			gameClass.int_AddTotalScore = (int.Parse(GlobalClass.UserInfo.str_Game_currentTotalScore) - int.Parse(GameUI.Label_TotalScore.text))/10;
		}
		else
		{
			gameClass.int_AddTodayScore = 1;
			gameClass.int_AddTotalScore = 1;
		}
		StartCoroutine("UpdateCurrentToday_TotalScore");
	}

	//增加过程中的今日赌币与累计赌币
	private IEnumerator UpdateCurrentToday_TotalScore()
	{
		//道具赌币
		if(GameUI.Label_TodayScore.text != GlobalClass.UserInfo.str_Game_currentTodayScore)
		{
			// Each tick adds the step and clamps at the target. For example, 100 with step 7 goes
			// 107, 114 … 170, then 177 is clamped to 175, which takes 11 ticks.
			GameUI.Label_TodayScore.text = (int.Parse(GameUI.Label_TodayScore.text)+gameClass.int_AddTodayScore)+"";
			if(int.Parse(GameUI.Label_TodayScore.text)> int.Parse(GlobalClass.UserInfo.str_Game_currentTodayScore))
			{
				GameUI.Label_TodayScore.text = GlobalClass.UserInfo.str_Game_currentTodayScore;
			}
		}
		if(GameUI.Label_TotalScore.text != GlobalClass.UserInfo.str_Game_currentTotalScore)
		{
			GameUI.Label_TotalScore.text = (int.Parse(GameUI.Label_TotalScore.text)+gameClass.int_AddTotalScore)+"";
			if(int.Parse(GameUI.Label_TotalScore.text)> int.Parse(GlobalClass.UserInfo.str_Game_currentTotalScore))
			{
				GameUI.Label_TotalScore.text = GlobalClass.UserInfo.str_Game_currentTotalScore;
			}
		}

		yield return new WaitForSeconds(0.05f);
		//道具赌币
		if(GameUI.Label_TodayScore.text != GlobalClass.UserInfo.str_Game_currentTodayScore || GameUI.Label_TotalScore.text != GlobalClass.UserInfo.str_Game_currentTotalScore)
		{
			StartCoroutine("UpdateCurrentToday_TotalScore");
		}
	}
	
	#region 处理通关进入查询界面
	private IEnumerator EnterSearch()
	{
		// After two seconds, pieceList and related state are cleared and every pending Invoke on
		// this component is cancelled. The level is then reported finished and the Search_Phone
		// scene is loaded.
		yield return new WaitForSeconds(2);
		ClearList();
		CancelInvoke();
		
		PluginsSDK.FinishLevel("Game_Phone");

		Application.LoadLevel("Search_Phone");

	}
	#endregion

	public void UpdatePropsAmount()
	{
		// At least two entries are needed: index 0 is the loudspeaker count and index 1 the lucky
		// count, each mirrored on both panels. isshowPropsBtn runs either way.
		if(GlobalClass.GameClass.str_PropsAmount.Length > 1)
		{
			PropsPanel.PropsUI.Label_LoudSpeakerAmount.text = GlobalClass.GameClass.str_PropsAmount[0];
			GameUI.Label_LoudSpeakerAmount.text = GlobalClass.GameClass.str_PropsAmount[0];
			PropsPanel.PropsUI.Label_LuckyAmount.text = GlobalClass.GameClass.str_PropsAmount[1];
			GameUI.Label_LuckyAmount.text = GlobalClass.GameClass.str_PropsAmount[1];
		}
		isshowPropsBtn();
	}

	public void ShowPayError(string str)
	{
		TipsUI.Go_TipsPanel.SetActive(true);
		PayPanel.PayUI.Go_PayPanel.SetActive(false);
		// With the confirm button hidden, the tip closes only by the timer. A second call restarts
		// the timer, so each error is shown for its full 3 seconds.
		TipsUI.Btn_TipsSure.SetActive(false);
		TipsUI.Label_Tips.text = str;
		StopCoroutine("CloseTips");
		StartCoroutine("CloseTips");
	}

	private IEnumerator CloseTips()
	{
		yield return new WaitForSeconds(3);
		// Only the panel is hidden; Btn_TipsSure stays hidden as ShowPayError left it.
		TipsUI.Go_TipsPanel.SetActive(false);
	}

	//首轮点击确定时执行此方法
	private void OnPayPress()
	{

		gameClass.isMakeSure = true;
		//宝石迸发
		if(pieceList!=null && pieceList.Count !=0)
		{
			ShowSpit();
		}
		if(groupBallanceList != null)
		{
			foreach(GameObject go in groupBallanceList)
			{
				go.rigidbody.velocity = new Vector3(0,1.2f,0);
			}
		}
		GameUI.Label_WinningScore.gameObject.SetActive(false);
		// Resetting these counters makes the next settlement start from the first turn, group and
		// group result.
		gameClass.int_currentGroup = 0;
		gameClass.int_currentTurn = 0;
		gameClass.int_groupInRound = 0;
		// The first round calls OnSplitEnd immediately. Later rounds delay it by
		// PieceSpeed.Speed.OnSplitEnd seconds and set isremoveBallanceObj.
		if(gameClass.isFirstRound)
		{
			OnSplitEnd();
			gameClass.isFirstRound = false;
		}
		else
		{
			Invoke("OnSplitEnd",PieceSpeed.Speed.OnSplitEnd);
			gameClass.isremoveBallanceObj = true;
		}

		// While trusteeship is available, betting, trusteeship, slider and buy-props controls are
		// disabled and the props tips are shown. Nothing in this method re-enables them.
		if(GameUI.Btn_Trusteeship.activeSelf)
		{
			GameUI.Btn_Addcount.GetComponent<UIButton>().isEnabled = false ;
			GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = false ;
			GameUI.Btn_SuperBet.GetComponent<UIButton>().isEnabled = false ;
			GameUI.Btn_VedioGame.GetComponent<UIButton>().isEnabled = false ;
			GameUI.Btn_Minuscount.GetComponent<UIButton>().isEnabled = false ;
			
			GameUI.Btn_Trusteeship.GetComponent<UIButton>().isEnabled = false;
			GameUI.Btn_TrusteeshipCancel.GetComponent<UIButton>().isEnabled = false;
			
			GameUI.Slider_Count.gameObject.GetComponent<BoxCollider>().enabled = false;
			GameUI.Slider_Count.gameObject.GetComponent<UISlider>().enabled = false;
			GameUI.Slider_Count.transform.Find("Foreground").gameObject.SetActive(false);
			GameUI.Slider_Count.transform.Find("Thumb").gameObject.SetActive(false);
			for(int i = 0;i < PropsPanel.List_BtnBuyProps.Count;i++)
			{
				PropsPanel.List_BtnBuyProps[i].GetComponent<UIButton>().isEnabled = false;
			}
			for(int i = 0;i < PropsPanel.List_Label_Tips.Count;i++)
			{
				PropsPanel.List_Label_Tips[i].SetActive(true);
			}
		}
		if(GlobalClass.UserInfo.isNewbie)
		{
			GameUI.Btn_NewBieSkip.GetComponent<UIButton>().isEnabled = false;
		}
	}	
	
	//处理宝石初始化时的迸发
	private void ShowSpit()
	{
		float maxUpSpeed = 22.0f;
		float maxSideSpeed = 8.0f;
		float maxBackSpeed = -1.0f;
		foreach(GameObject go in pieceList)
		{
			// Each speed is a random fraction of its maximum: up 0–22, back 0 to -1 on z, and
			// sideways 0–8 either way.
			float upSpeed = UnityEngine.Random.value*maxUpSpeed;
			float backSpeed = UnityEngine.Random.value*maxBackSpeed;
			float sideSpeed;
			if(UnityEngine.Random.value<0.5f)
			{
				sideSpeed = UnityEngine.Random.value*maxSideSpeed;
			}
			else
			{
				sideSpeed = UnityEngine.Random.value*maxSideSpeed*-1;
			}
			// Only pieces without a Rigidbody are launched, so a piece that already has one is not
			// launched again on a later call.
			if(go.GetComponent<Rigidbody>()==null)
			{
				go.AddComponent<Rigidbody>();
				go.GetComponent<Rigidbody>().velocity = new Vector3(sideSpeed,upSpeed,backSpeed);
				go.GetComponent<Rigidbody>().mass = 10000;
			}
		}
		
		GlobalClass.MusicInfo.Go_Radio_GemSpreadOut.audio.Play();
	}
	#endregion
}
