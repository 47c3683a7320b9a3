/*
 * Base for loaders: LoadData makes _Action the only m_Event listener, invoked when a subclass
 * finishes.
 */
using UnityEngine;
using UnityEngine.Events;

public class SingletonClass : MonoBehaviour
{
   
    public   UnityEvent m_Event;
    public  virtual  void LoadData(UnityAction _Action)
    {
        m_Event.RemoveAllListeners(); 
        m_Event.AddListener(_Action);
  
    }


    //若該項目已經被讀取過 則直接抓取資料
    public  bool IsLoaded = false;
}
