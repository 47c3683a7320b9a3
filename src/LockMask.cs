/*
 * Flips a lock flag and shows this mask object only while locked.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
//遮罩摸式

public class LockMask : MonoBehaviour
{
    public bool IsLock = false;


    public void ChangeLockStatus()
    {
        IsLock = !IsLock;
        gameObject.SetActive(IsLock);
    }

  
}
