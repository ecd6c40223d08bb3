/*
 * Copies the scale of the object named UI Root onto this camera at start.
 */
using UnityEngine;

//动态修改uiCamera的scale，从而实现UILabel的尺寸缩放，适用于移动设备的缩放适配。
public class UICameraController : MonoBehaviour {

	Transform _tr;
	void Awake ()
	{
		_tr=GameObject.Find("UI Root").transform;
	}

	void Start ()
	{
		transform.localScale=_tr.localScale;
	}

}
