/*
 * SetDialog fills the message and button texts, stores the action for the yes button and shows the
 * dialog. ClickYes runs that action and then hides the dialog, while ClickNo only hides it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

//系統詢問視窗
public class SysDialog : MonoBehaviour
{
    [Header("訊息文字")]
    public Text Message_Text;
    [Header("確定按鈕文字")]
    public Text Yes_Text;
    [Header("取消按鈕文字")]
    public Text No_Text;

    //按下確定後要執行的動作
    UnityAction Yes_Action;

    public void SetDialog(string _Message, string _Yes, string _No, UnityAction _Action)
    {
        Message_Text.text = _Message;
        Yes_Text.text = _Yes;
        No_Text.text = _No;
        Yes_Action = _Action;
        gameObject.SetActive(true);
    }

    //確定按鈕
    public void ClickYes()
    {
        Yes_Action.Invoke();
        gameObject.SetActive(false);
    }

    //取消按鈕
    public void ClickNo()
    {
        gameObject.SetActive(false);
    }
}
