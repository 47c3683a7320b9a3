/*
 * Plays one-shot sound effects by name from Clip_Arr through a single AudioSource, and skips them
 * while Status is 1. MuteSetting sets Status and the source's mute flag together.
 */
using UnityEngine;

//音效控制類
public class AudioControl : MonoBehaviour
{
    //音效狀態 0:開啟 1:關閉
    public int Status;

    [Header("播放器")]
    public AudioSource Audio_Source;

    [Header("音效列表")]
    public AudioClip[] Clip_Arr;

    //true 開啟音效 false 關閉音效
    public void MuteSetting(bool _IsOn)
    {
        Status = _IsOn ? 0 : 1;
        Audio_Source.mute = !_IsOn;
    }

    //播放一次音效 關閉時或沒有該音效時不播放
    public void PlayAudio(string _Name)
    {
        AudioClip _Clip = System.Array.Find(Clip_Arr, _Data => _Data.name == _Name);
        if (Status == 0 && _Clip != null)
        {
            Audio_Source.PlayOneShot(_Clip);
        }
    }
}
