using UnityEngine;

public class UmengManager : MonoBehaviour {
	/// <summary>
	/// Whether the app is paused, as the engine says with each pause callback (Awake has already resumed).
	/// </summary>
	private bool isPause = false;

	void Awake () {
		DontDestroyOnLoad(transform.gameObject);
		Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
	}
	void OnApplicationPause (bool pauseStatus) {
		/**
		* 在onResume和onPause之间调用，可以确保在同一次运行上下文中。
		* 如果你的activity中有成对的onResume和onApuse，就是先调用
		* 一次onResume，再调用一次onPause，像下面这样，无需每个
		* activity类都调用，不过需要在主Activity中调用它。
		*/
		isPause = pauseStatus;
		if (isPause){
			Umeng.Analytics.onPause();
		} else {
			Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
		}
	}
	void OnApplicationQuit () {
		// Runs on quit, so analytics gets the process end even without a final pause.
		Umeng.Analytics.onKillProcess();
	}
}
