/*
 * Drives one board piece. Awake gives it a random spin rate and, except for objects named digger
 * or tmpGo, a random starting yaw, then starts the MyUpdate loop. Update spins it each frame.
 * MyUpdate moves it down toward its target row while isFall is set, then clears the flag when it
 * lands. FallRightNow, reached through BeginToFall's delayed Invoke, plays the drop sound, shows
 * the piece and sets isFall. UpdateTargetY lowers the target row by one and renames the object to
 * match. MsgID groups the string message codes by game area.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 个人道具详解，包括缩放，落下，动画效果
/// </summary>
public class Piece : MonoBehaviour {

	/// <summary>
	/// Pieces of type 15 never spin in Update.
	/// </summary>
	public int type;
	/// <summary>
	/// Grid coordinates held as integer strings; targetY is parsed on every MyUpdate step, so it
	/// must stay numeric while isFall is set.
	/// </summary>
	public string targetX, targetY, currentY;
	public bool isFall, isSuppliment, isRotate;
	public bool initFall;
	public bool supplimentFall;
	
	Transform tfMy;
	/// <summary>
	/// Degrees per second, drawn between -200 and -150 per piece; at 60 fps a value of -180 turns 3
	/// degrees a frame, and the digger 15.
	/// </summary>
	float fSpeed;
	Vector3 v3ForRotate = new Vector3(0, 0, 0);
	/// <summary>
	/// One wait object is reused for every step; a step runs at most once a frame, so the fall rate
	/// in world units per second depends on frame rate.
	/// </summary>
	WaitForSeconds wait = new WaitForSeconds(0.01f);

	void Awake() {
		isFall = false;
		isRotate = true;
		fSpeed = Random.Range(-200f, -150f);
		initFall = false;
		supplimentFall = false;
		if (this.gameObject.name != "digger" && this.gameObject.name != "tmpGo") {
			this.gameObject.transform.Rotate(new Vector3(0, Random.Range(0.0f, 360.0f), 0));
		}
		tfMy = this.transform;
		StartCoroutine(MyUpdate());
	}

	void Update() { // is counterclockwise
		// The digger branch ignores isRotate, so Stop does not halt the digger's spin.
		if (isRotate && this.gameObject.name != "digger" && this.gameObject.name != "tmpGo" && this.type != 15) {
			v3ForRotate.y = Time.deltaTime * fSpeed;
			tfMy.Rotate(v3ForRotate);
		}else if (this.gameObject.name == "digger") { //digger
			v3ForRotate.y = Time.deltaTime * fSpeed * 5;
			tfMy.Rotate(v3ForRotate);
		}
	}

	IEnumerator MyUpdate()
	{
		while(true)
		{
			if (this.isFall)
			{
				// Row 0 lands at -2.2 and each row adds 0.7, so row 3 lands at -0.1; the top row,
				// equal to int_grid, uses a fixed height chosen by screen ratio instead.
				float targetPOS = -2.2f + (float.Parse(this.targetY)*0.7f);
				if (float.Parse (this.targetY) == GlobalClass.GameClass.int_grid) {
					if (GlobalClass.GameClass.f_screenScale > 1.7) {
						targetPOS = 2.6f;
					} else if (GlobalClass.GameClass.f_screenScale > 1.6f && GlobalClass.GameClass.f_screenScale < 1.7f) {
						targetPOS = 2.64f;
					} else if (GlobalClass.GameClass.f_screenScale > 1.4f && GlobalClass.GameClass.f_screenScale < 1.6f) {
						targetPOS = 2.56f;
					} else if (GlobalClass.GameClass.f_screenScale == 1.6f) {
						targetPOS = 2.56f;
					} else if (GlobalClass.GameClass.f_screenScale < 1.4f) {
						targetPOS = 2.46f;
					}
				}
				// The piece moves fallSpeed per step while more than that remains, then the
				// remainder plus 0.01, so the landing test below passes. With fallSpeed 0.5, y 1.0
				// and target -0.1, it steps to 0.5, then 0.0, then -0.11 and lands.
				float d = this.transform.position.y - targetPOS;
				if (d > PieceSpeed.Speed.fallSpeed)
				{
					this.gameObject.transform.Translate(0, 0 - PieceSpeed.Speed.fallSpeed, 0);
				}else
				{
					this.gameObject.transform.Translate(0, 0 - d -0.01f, 0);
				}
				if (this.transform.position.y <= targetPOS)
				{
					// currentY only changes on landing, so it holds the old row while the piece
					// falls.
					this.currentY = this.targetY;
					this.isFall = false;
				}
			}
			yield return this.wait;
		}
	}

	void UpdateTargetY() {
		// Throws FormatException if targetY is not an integer string; for example, targetX 2 and
		// targetY 5 become targetY 4 and the name x2y4.
		this.targetY = (int.Parse(this.targetY) - 1).ToString();
		this.gameObject.name = "x" + this.targetX + "y" + this.targetY;
	}

	void BeginToFall(float delay) {
		// Invoke finds the method by its name string, so renaming FallRightNow stops pieces
		// falling without any compile error.
		this.Invoke("FallRightNow", delay);
	}
	void FallRightNow() {
		// The sound starts only if it is not already playing, so pieces released together share
		// one play.
		if (!GlobalClass.MusicInfo.Go_Radio_Down.audio.isPlaying) {
			GlobalClass.MusicInfo.Go_Radio_Down.audio.Play();
		}
		this.isFall = true;
		//也需要参照物来显示
		if (!(this.gameObject.renderer.enabled))
		{
			this.gameObject.renderer.enabled = true;
		}
		
	}
	void StartRotate() {
		// Starts another MyUpdate loop beside the one from Awake; each running loop moves the
		// piece on its own steps.
		StartCoroutine(MyUpdate());
	}
	void Stop() {
		isRotate = false;
	}
}

/// <summary>
/// The nested structs only group const string codes; each value appears once across all groups.
/// </summary>
public class MsgID
{
	
	public struct BSFB
	{
		public const string BEGIN_BSFB ="100"; //进入游戏主要游戏服务 - 发送
		public const string BET ="102"; //用户下注消息
		public const string SEARCH_BEGIN ="103"; //开始寻宝
		public const string SAVEGAME_EXIT ="104"; //返回游戏继续寻宝
		public const string MSG102_Test ="106"; //游戏102分支
		public const string EXIT_BSFB ="108"; //中途退出返回主大厅；
		public const string GIVE_UP_EXIT ="114"; //玩家选择放弃寻宝，直接退出游戏
		public const string RECEIVE_MONEY ="127"; //结算领取金钱。
		public const string TOP_MSG ="170";  // 排行版信息
		public const string LIKE_UNLIKE ="171";  // 赞踩、领取消息。
		public const string AWARD_LUCKYSTAR ="172";  // 某星送大奖信息。
		public const string CHECK_LIKE_UNLIKEINFO ="173"; // 赞踩大奖详情。
		public const string NEWBIE_SKIP ="180"; //教程时--玩家选择 “跳过教程”。
		public const string VEDIO_ITEMS ="182"; //播放视频里的道具。
		public const string GET_VEDIOCODE ="183"; //反查视频code。
		public const string UPLOAD_VEDIOCODE ="184"; //上传视频code。
		public const string UPLOAD_VEDIOCOMMENTS ="185"; //上传视频评论。
		public const string PUBLICVEDIOCOMMENTS ="187"; //观看视频时-查看评论列表--点击"发布" 点。
		public const string NEWBIE_102MSG="188";  //教程102分支。
	}
	
	public struct HALL
	{
		public const string SIGNIN_RECEIVE ="122"; //用户签到
		public const string GET_VIPINFO ="160"; //请求大厅VIP会员信息
		public const string REQUEST_MALLPROPS_LIST ="150";  // 暂时没用
		public const string LEVEL_LIMITS ="174";  // 时限、等级限制
		public const string SEND_BINDING_PHONENUMBER ="191";  // 绑定159手机-发送手机号给服务器
		public const string SEND_BINDING_CODE ="192";  // 绑定159手机: 发送验证码
		public const string SEND_UNBINDING__PHONENUMBER ="193";  // 解绑手机-发送手机号给服务器
		public const string SEND_UNBINDING_CODE ="194"; // 解绑手机-发送验证码
		public const string GET_ACTIVITY_LIST="176";//请求活动列表
		public const string ACTIVITY_AWARD="177";//活动领取
		public const string GET_BULLETIN_LIST="178";//获取游戏公告列表(滚动，公告，消息)
		public const string BULLETIN_DETAL="179";//请求公告详细内容
	}
	
	public struct STONE
	{
		public const string BEGIN_STONE ="301"; //进入游戏主要游戏服务 - 发送
		public const string EXIT_ARENA ="302"; //退出竞技场
		public const string APPLY_ARENA ="306"; //申请竞技场
		public const string LOGIN_ARENA ="307"; //登录竞技场
		public const string CHALLENGE_ARENA ="308"; //挑战竞技场
		public const string CHECK_ARENAINFO ="309"; //查看对手信息
		public const string CHECK_MYARENA ="310"; //我的竞技场信息
	}
	
	/// <summary>
	/// LOGIN, the 10000–10002 codes and HEARTBEATMSG lie outside the three-digit range that most
	/// other codes use.
	/// </summary>
	public struct USER
	{
		public const string LOGIN ="90";//用户登入
		public const string UPDATE_MONEY ="113"; //用户寻宝消息
		public const string GET_SIGN_CONFIG="125"; //获取签到配置
		public const string GET_USERSIGN_INFO="126";//获取用户签到配置
		public const string UPDATE_USERLEVEL="128";//用户更新
		public const string UPDATE_PROPS="151";//更新道具列表： 暂时没用
		public const string BUY_PROPS="152";//请求购买道具
		public const string USE_PROPS="153";//使用道具
		public const string BUY_PAY="156";//用户确认购买MOBPAY
		public const string CHECK_USER_VIP="158";//检查会员到期时间
		public const string VIPLOGIN_LOUDSPEAKER="161";//vip登录黄色大脸扩散，暂时没用
		public const string USER_STATUS_BY360="162";// 来自360的命令
		public const string VISITOR_TO_PLAYER="181"; // 游客聊成正式玩家消息
		public const string LOGINERROR_RETURN="10000"; //登录返回大厅
		public const string QUIT="10001";//退出游戏---修改为 返回主页面大厅
		public const string ANOTHER_LOCATION_LOGIN="10002"; //异地登录返回大厅
		public const string HEARTBEATMSG="9999";//心跳
		
	}
	
	public struct WXHH
	{
		public const string BEGIN_WXHH ="201"; //进入游戏主要游戏服务 - 发送
		public const string NET_DELAY ="175"; //延迟测试
		public const string GET_CONFIG ="202"; //获取配置
		public const string BET_POKER ="203"; //下注
		public const string EXIT_ROOM ="207"; //退出房间
		public const string GET_TOPLIST ="208"; //获取排行榜
		public const string TOP_AWARD ="209"; //排行榜发奖
	}
}
