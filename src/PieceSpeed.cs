/// <summary>
/// Holds the game's current animation timings as static fields on Speed and switches them between
/// two presets. SetQuickSpeed gives a larger fallSpeed than SetSlowSpeed, 1 against 0.5, and a
/// smaller value for every other field. Piece reads fallSpeed as the distance a piece moves per
/// fall step.
/// </summary>
public class PieceSpeed
{
	/// <summary>
	/// One preset must run before any piece falls: the fields start at 0, and with fallSpeed 0 a
	/// piece above its target moves 0 each step and never lands.
	/// </summary>
	public static void SetQuickSpeed()
	{
		Speed.fallSpeed = 1f;

		Speed.StartNewGroup0 = 1.4f;
		Speed.StartNewGroup1 = 2f;
		Speed.StartNewGroup2 = 3.4f;
		Speed.NewGroup = 0.5f;
		Speed.StartShowRoundBallance0 = 1.4f;
		Speed.StartShowRoundBallance1 = 2f;
		Speed.StartShowRoundBallance2 = 3f;
		Speed.DeleteDiggerAni = 0.5f;
		Speed.DeleteAnimation = 0.5f;
		Speed.ShowUpFall = 0.5f;
		Speed.FallBallance = 0.5f;
		Speed.DiggerFallBallance = 0.5f;
		Speed.OnPayPress = 0.4f;
		
		Speed.OnSplitEnd = 0.6f;
		Speed.FallTime0 = 0.05f;
		Speed.FallTime1 = 0.05f;
		
	}
	
	public static void SetSlowSpeed()
	{
		Speed.fallSpeed = 0.5f;

		Speed.StartNewGroup0 = 2.2f;
		Speed.StartNewGroup1 = 3.2f;
		Speed.StartNewGroup2 = 4.4f;
		Speed.NewGroup = 1f;
		Speed.StartShowRoundBallance0 = 2f;
		Speed.StartShowRoundBallance1 = 2.8f;
		Speed.StartShowRoundBallance2 = 3.8f;
		Speed.DeleteDiggerAni = 0.9f;
		Speed.DeleteAnimation = 0.9f;
		Speed.ShowUpFall = 0.9f;
		Speed.FallBallance = 0.9f;
		Speed.DiggerFallBallance = 0.9f;
		Speed.OnPayPress = 0.8f;
		
		Speed.OnSplitEnd = 1f;
		Speed.FallTime0 = 0.1f;
		Speed.FallTime1 = 0.1f;
	}
	
	/// <summary>
	/// All its fields are static, so every reader shares one set of timings.
	/// </summary>
	public struct Speed
	{
		public static float fallSpeed;
		public static float StartNewGroup0;
		public static float StartNewGroup1;
		public static float StartNewGroup2;
		public static float NewGroup;
		public static float StartShowRoundBallance0;
		public static float StartShowRoundBallance1;
		public static float StartShowRoundBallance2;
		public static float DeleteDiggerAni;
		public static float DeleteAnimation;
		public static float ShowUpFall;
		public static float DiggerFallBallance;
		public static float FallBallance;
		public static float OnPayPress;
		public static float OnSplitEnd;
		public static float FallTime0;
		public static float FallTime1;
	}



}
