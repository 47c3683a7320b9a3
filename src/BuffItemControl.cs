/*
 * UseBuffItem spends one buff item from LocalData and starts a BuffTime countdown, which Update
 * lowers by deltaTime. IsBuff is true while the countdown is above zero.
 */
using UnityEngine;

//傷害加倍道具
public class BuffItemControl : MonoBehaviour
{
    [Header("傷害加倍時間")]
    public float BuffTime;

    //剩餘的傷害加倍時間
    float Timer;

    LocalData Local_Data;

    void Start()
    {
        Local_Data = FindObjectOfType<LocalData>();
    }

    void Update()
    {
        if (Timer > 0)
        {
            Timer -= Time.deltaTime;
        }
    }

    //道具按鈕 有道具時才能使用
    public void UseBuffItem()
    {
        // With no items left, neither the stored count nor the timer changes.
        if (Local_Data.Buff_Item > 0)
        {
            Local_Data.UseBuffItem();
            Timer = BuffTime;
        }
    }

    public bool IsBuff()
    {
        return Timer > 0;
    }
}
