/*
 * Restores the saved music and effect switches from PlayerPrefs and turns them into volumes of 1
 * or 0. It applies them to the registered UIPlaySound list and to a background music object that
 * persists across scenes. SetVolume and SetMusicVolume rely on the static flags that
 * GetSoundVolume fills, so it must run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundVolumeEvent : MonoBehaviour
{
    private List<UIPlaySound> SoundVolumeList = new List<UIPlaySound>(); 

    public static float f_music;
    public static float f_Sound;

    private static bool isPlayMusic;
    private static bool isPlaySound;

    /// <summary>
    /// 读取本地声音大小设置
    /// </summary>
    public static void GetSoundVolume()
    {
        //背景音乐
        if (PlayerPrefs.GetString("Toggle_Music") != string.Empty)
        {
            // Keys are read only when non-empty; a missing key leaves the previous flag and
            // volume, which start as false and 0. Stored text that is not a boolean makes
            // bool.Parse throw.
            isPlayMusic = bool.Parse(PlayerPrefs.GetString("Toggle_Music"));    //bool.Parse 字符转换bool
            if (PlayerPrefs.GetString("Toggle_Music") == "True")
            {
                f_music = 1;
            }
            else
            {
                f_music = 0;
            }
        }
        //音效
        if (PlayerPrefs.GetString("Toggle_Sound") != string.Empty)
        {
            isPlaySound = bool.Parse(PlayerPrefs.GetString("Toggle_Sound"));
            if (PlayerPrefs.GetString("Toggle_Sound") == "True")
            {
                f_Sound = 1;
            }
            else
            {
                f_Sound = 0;
            }

            // The effect volume is pushed to the list only when the sound key exists.
            foreach (UIPlaySound goitem in GlobalPanel.SoundVolumeList)
            {
                goitem.volume = f_Sound;
            }
        }

        //判断关闭/开启背景音乐
        if (GlobalClass.MusicInfo.IsHaveBackMusic == false)
        {
            GlobalClass.MusicInfo.IsHaveBackMusic = true;
            GlobalClass.MusicInfo.Go_Clone_lhdb = ResourcesEvent.Clone(GlobalClass.MusicInfo.Go_BackMusic_lhdb, false);
        }
        if (GlobalClass.MusicInfo.Go_Clone_lhdb.audio.isPlaying == false)
        {
            GlobalClass.MusicInfo.Go_Clone_lhdb.audio.Play();
        }

        GlobalClass.MusicInfo.Go_Clone_lhdb.audio.volume = f_music;
    }

    //读取/保存设置信息
    public static void SetVolume(UIToggle _goMusic, UIToggle _goSound)
    {
        _goMusic.value = isPlayMusic;
        _goSound.value = isPlaySound;
    }

    /// <summary>
    /// 获取初始化声音
    /// </summary>
    public static void SetMusicVolume(GameObject[] goitem)
    {
        GetSoundVolume();
        foreach (GameObject _goitem in goitem)
        {
            // These objects get the effect volume f_Sound, not f_music.
            _goitem.audio.volume = f_Sound;
        }
    }

}
