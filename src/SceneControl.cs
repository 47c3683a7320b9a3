/*
 * Changes scenes through the fade effect and switches the background music to match.
 * ChangeSceneChack acts only when Sys_Dialog is assigned, and it asks before leaving if auto
 * attack or the damage buff is running.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneControl : MonoBehaviour
{
    BGMControl Bgm;

    [Header("場景淡入淡出特效")]
    public SceneFadeEffect SceneFade_Effect;

    [Header("是否為跳轉至遊戲場景")]
    public   SysDialog Sys_Dialog;
    public void Awake()
    {
        Bgm = FindObjectOfType<BGMControl>();
        SceneFade_Effect = FindObjectOfType<SceneFadeEffect>();
    }


    public void ChangeSceneChack()
    {
        //有輸入是遊戲場景的話
        if (Sys_Dialog != null)
        {
            AutoAttack Auto_Attack = FindObjectOfType<AutoAttack>();

            BuffItemControl BuffItem_Control = FindObjectOfType<BuffItemControl>();
            //如果自動攻擊與伤害加成有進行 則詢問退出
            if (Auto_Attack.IsAtk()|| BuffItem_Control.IsBuff())
            {
                // SceneChangeToMain is handed to the dialog as its callback instead of being
                // called here.
                Sys_Dialog.SetDialog("跳转场景时，自动攻击与伤害加倍的效果将会取消，确定要跳转场景吗？", "是", "否", SceneChangeToMain);
            }
            else
            {
                SceneChangeToMain();
            }
        }

    }
    public void SceneChangeToMain()
    {
        SceneFade_Effect.FadeOut("Main");
      
        Bgm.SetBGM("主選單音樂");

    }

    //切換場景
    public void SceneChange(string _SceneName)
    {
        SceneFade_Effect.FadeOut(_SceneName);

        //切歌
        if (_SceneName == "Play")
        {
            // Only "Play" and "Main" change the music; any other scene name keeps the current
            // track.
            Bgm.SetBGM("收成頁的音樂");
        }
        else if (_SceneName == "Main")
        {
            Bgm.SetBGM("主選單音樂");
        }
    }
}
