/*
 * Controls the settings page. It mirrors the music and sound effect on/off state in two image
 * pairs, plays a button sound on each action, and opens external links or the ad removal purchase.
 * Bgm, Se and Ads_Control are found at runtime, and a Status of 0 is shown with the open image.
 */
using UnityEngine;
using UnityEngine.UI;

//設定頁面控制類
public class SetupPage : MonoBehaviour
{
    BGMControl Bgm;

    AudioControl Se;
    public GameObject BGM_OpenImage;
    public GameObject BGM_CloseImage;
    public GameObject SE_OpenImage;
    public GameObject SE_CloseImage;

    [Header("遊戲連結")]
    public   string[] Link_Arr;

    [Header("廣告腳本")]
    public AdsControl Ads_Control;
    
    // Start is called before the first frame update
    void Start()
    {
        Bgm = FindObjectOfType<BGMControl>();
        Se = FindObjectOfType<AudioControl>();
        Ads_Control = FindObjectOfType<AdsControl>();

        //BGM
        if (Bgm.Status == 0)
        {
            BGM_OpenImage.SetActive(true);
            BGM_CloseImage.SetActive(false);
        }
        else
        {
            BGM_OpenImage.SetActive(false);
            BGM_CloseImage.SetActive(true);
        }
        //EFFECT
        if (Se.Status == 0)
        {
            SE_OpenImage.SetActive(true);
            SE_CloseImage.SetActive(false);
        }
        else
        {
            SE_OpenImage.SetActive(false);
            SE_CloseImage.SetActive(true);
        }
    }

    public  void ShowPage()
    {
        // Start runs only after the object is first active, so ShowPage can run before it and must
        // find Bgm and Se itself.
        if (Bgm == null)
        {
            Bgm = FindObjectOfType<BGMControl>();
            Se = FindObjectOfType<AudioControl>();
        }
        Se.PlayAudio("Button");
        gameObject .SetActive(true);
    }

    public void HidePage()
    {
        Se.PlayAudio("按鈕音");
        gameObject.SetActive(false);
    }

    public void SetChinese()
    {
        Se.PlayAudio("按鈕音");
    }
    public void SetEnglish()
    {
        Se.PlayAudio("按鈕音");
    }


    public void LinkToFB()
    {
        Application .OpenURL( "https://www.facebook.com/Evnevio");
    } 
    public void LinkToGame(int _Index)
    {
        // The index must lie inside Link_Arr as set in the Inspector.
        Application.OpenURL(Link_Arr[_Index]);
    }
    public void ClickRemoveAds()
    {
        print("按下訂閱移除廣告");
    }

    public void RemoveAds()
    {
        Ads_Control.IAPRemoveAds();
    }

    public void ChangeBGM_Status()
    {
        // The images follow the Status read before MuteSetting is called. Status 0 hides the open
        // image and shows the close image, and any other value does the reverse.
        if (Bgm.Status == 0)//開啟
        {
            Bgm.MuteSetting(false);
            BGM_OpenImage.SetActive(false);
            BGM_CloseImage.SetActive(true);
        }
        else//關閉
        {
            Bgm.MuteSetting(true);
            BGM_OpenImage.SetActive(true);
            BGM_CloseImage.SetActive(false);
        }

        Se.PlayAudio("按鈕音");
    }

    public void ChangeSE_Status()
    {
        // Same pattern as ChangeBGM_Status, applied to the sound effect control.
        if (Se.Status == 0)//開啟
        {
            Se.MuteSetting(false);
            SE_OpenImage.SetActive(false);
            SE_CloseImage.SetActive(true);
        }
        else//關閉
        {
            Se.MuteSetting(true);
            SE_OpenImage.SetActive(true);
            SE_CloseImage.SetActive(false);
        }

        Se.PlayAudio("按鈕音");
    }

}
