/*
 * StartAutoAttack starts a countdown of AtkTime seconds, and Update lowers it by deltaTime each
 * frame. IsAtk stays true while the countdown is above zero.
 */
using UnityEngine;

//自動攻擊
public class AutoAttack : MonoBehaviour
{
    [Header("自動攻擊時間")]
    public float AtkTime;

    //剩餘的自動攻擊時間
    float Timer;

    void Update()
    {
        if (Timer > 0)
        {
            Timer -= Time.deltaTime;
        }
    }

    //自動攻擊按鈕
    public void StartAutoAttack()
    {
        Timer = AtkTime;
    }

    public bool IsAtk()
    {
        return Timer > 0;
    }
}
