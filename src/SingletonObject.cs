/*
 * Persists across scenes and runs every SingletonClass in SingLeton_List one after another. Start
 * calls the first loader's LoadData with NextLoad as its callback. Each loader invokes that
 * callback when done, which advances Current_Index and starts the next loader after 0.1 seconds.
 * IsLoadOver becomes true once the index reaches the count, and at once for an empty list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SingletonObject : MonoBehaviour
{
    //所有存取類的數量
    [HideInInspector]public int All_Index;
    /// <summary>
    /// 當前讀取到的索引
    /// </summary>
    [HideInInspector]public int Current_Index;
    //要讀取的存取類列表
    public List<SingletonClass> SingLeton_List = new List<SingletonClass>();
    
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;
    }
    // Start is called before the first frame update
    void Start()
    {
        All_Index = SingLeton_List.Count;
        Current_Index = 0;
        
        //第一個依附單元載入
        if (All_Index > 0)
        {
            SingLeton_List[Current_Index].LoadData(NextLoad);
        }
       
    }
    //載入該存取類的資料
    public void NextLoad()
    {
        
        // A loader that never invokes its event stops the chain here, and IsLoadOver then stays
        // false.
        Current_Index++; 
        if (Current_Index < All_Index )
        {
            StartCoroutine(LoadData());
  
        }
        else
        {
            print("載入完成");
        }
    }

    //等待資料被顯示後 才進行資料取得的動作
    IEnumerator LoadData()
    {
        yield return new WaitForSeconds(0.1f);
        //下一個依附單元載入
        SingLeton_List[Current_Index].LoadData(NextLoad);
       
        
    }



    public bool IsLoadOver()
    {
        return Current_Index == All_Index;
    }

    /// <summary>
    /// Sets the frame rate target to 0 while unfocused and back to 60 on focus; OnApplicationPause
    /// does the same for pause and resume.
    /// </summary>
    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            Application.targetFrameRate = 60;
        }
        else
        {
            Application.targetFrameRate = 0;
        }
    }

    private void OnApplicationPause(bool pauseStatus)
    {
       
        if (pauseStatus)
        {
            Application.targetFrameRate = 0;
        }
        else
        {
            Application.targetFrameRate = 60;
        }

    }


}
