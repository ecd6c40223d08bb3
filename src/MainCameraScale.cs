/*
 * Fits the main orthographic camera to the screen shape. Awake stores width over height in the
 * shared GlobalClass.GameClass.f_screenScale, which Piece also reads, and Start then picks a view
 * size and position from the band that ratio falls in.
 */
using UnityEngine;

/// <summary>
/// 主摄像机视口修改
/// </summary>

public class MainCameraScale : MonoBehaviour
{
	void Awake()
	{
		// The cast is needed, since integer division would give 1. For example, 1920x1080 gives
		// about 1.78 and takes the first branch.
		GlobalClass.GameClass.f_screenScale = (float)Screen.width / Screen.height;
	}

	// Use this for initialization
	void Start ()
	{
		// Bands are tested in order, so 1.595 meets the 1.4–1.6 test first and gets 3.46, never
		// 3.26. Exactly 1.6 (1280x800) reaches the 3.26 band, and 4:3 (1.33) gets 3.8. A ratio in
		// no band, such as exactly 1.4, keeps the scene's own camera settings.
		if (GlobalClass.GameClass.f_screenScale > 1.7)
		{
			GetComponent<Camera>().orthographicSize = 3.15f;
			GetComponent<Transform>().localPosition = new Vector3(0.92f,0.1f,-10);
		}
		else if (GlobalClass.GameClass.f_screenScale > 1.61f && GlobalClass.GameClass.f_screenScale < 1.7f)
		{
			GetComponent<Camera>().orthographicSize = 3.15f;
			GetComponent<Transform>().localPosition = new Vector3(0.92f,0.1f,-10);
		}
		else if (GlobalClass.GameClass.f_screenScale > 1.4f && GlobalClass.GameClass.f_screenScale < 1.6f)
		{
			GetComponent<Camera>().orthographicSize = 3.46f;
			GetComponent<Transform>().localPosition = new Vector3(0.92f,0.09f,-10);
		}
		else  if (GlobalClass.GameClass.f_screenScale > 1.59f && GlobalClass.GameClass.f_screenScale < 1.61f)
		{
			GetComponent<Camera>().orthographicSize = 3.26f;
			GetComponent<Transform>().localPosition = new Vector3(0.92f,0.09f,-10);
		}
		else if (GlobalClass.GameClass.f_screenScale < 1.4f)
		{
			GetComponent<Camera>().orthographicSize = 3.8f;
			GetComponent<Transform>().localPosition = new Vector3(0.92f,0.03f,-10);
		}
	}
}
