/*
 * Switches background music by clip name and mutes it. Unlike AudioControl, SetBGM plays even when
 * Status is 1, so only the source's mute flag keeps it silent.
 */
using UnityEngine;

//背景音樂控制類
public class BGMControl : MonoBehaviour
{
    //音樂狀態 0:開啟 1:關閉
    public int Status;

    [Header("播放器")]
    public AudioSource Audio_Source;

    [Header("背景音樂列表")]
    public AudioClip[] Clip_Arr;

    //true 開啟音樂 false 關閉音樂
    public void MuteSetting(bool _IsOn)
    {
        Status = _IsOn ? 0 : 1;
        Audio_Source.mute = !_IsOn;
    }

    //切換背景音樂
    public void SetBGM(string _Name)
    {
        Audio_Source.clip = System.Array.Find(Clip_Arr, _Clip => _Clip.name == _Name);
        Audio_Source.Play();
    }
}
