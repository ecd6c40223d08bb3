/*
 * Fits a second camera to the screen ratio, like MainCameraScale but with its own sizes and
 * offsets. Awake writes the shared GlobalClass.GameClass.f_screenScale, and Start sets
 * orthographic size and position from the band the ratio falls in.
 */
using UnityEngine;

/// <summary>
/// 主摄像机视口修改
/// </summary>

public class MainCameraScale2 : MonoBehaviour
{
	void Awake()
	{
		GlobalClass.GameClass.f_screenScale = (float)Screen.width / Screen.height;
	}
	
	// Use this for initialization
	void Start ()
	{
		if (GlobalClass.GameClass.f_screenScale > 1.7)
		{
			GetComponent<Camera>().orthographicSize = 3.2f;
			GetComponent<Transform>().localPosition = new Vector3(0.82f,-0.06f,-10);
		}
		else if (GlobalClass.GameClass.f_screenScale > 1.61f && GlobalClass.GameClass.f_screenScale < 1.7f)
		{
			GetComponent<Camera>().orthographicSize = 3.2f;
			GetComponent<Transform>().localPosition = new Vector3(0.82f,-0.06f,-10);
		}
		else  if (GlobalClass.GameClass.f_screenScale > 1.59f && GlobalClass.GameClass.f_screenScale < 1.61f)
		{
			// Unlike MainCameraScale, the 1.59–1.61 band is tested before 1.4–1.6, so 1.595 gets
			// 3.29 here. 4:3 (1.33) gets 4.0, and exactly 1.4 matches no band.
			GetComponent<Camera>().orthographicSize = 3.29f;
			GetComponent<Transform>().localPosition = new Vector3(0.82f,-0.06f,-10);
		}
		else if (GlobalClass.GameClass.f_screenScale > 1.4f && GlobalClass.GameClass.f_screenScale < 1.6f)
		{
			GetComponent<Camera>().orthographicSize = 3.5f;
			GetComponent<Transform>().localPosition = new Vector3(0.82f,-0.08f,-10);
		}
		else if (GlobalClass.GameClass.f_screenScale < 1.4f)
		{
			GetComponent<Camera>().orthographicSize = 4.0f;
			GetComponent<Transform>().localPosition = new Vector3(0.82f,-0.09f,-10);
		}
	}
}
