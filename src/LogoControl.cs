/*
 * Runs the logo screen. A mask fades from black to clear over one second, the logo holds for
 * IdleTime (3.5 s), and the mask fades back to black. The scene then switches to Main once
 * SingletonObject reports that loading is over.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LogoControl : MonoBehaviour
{
    [Header("閒置時間")]
    private float IdleTime =3.5f;
    //存取類
    private SingletonObject Singleton_Object;
    [Header("遮罩圖片")]
    public Image MaskImage;

    BGMControl BGM;
    AudioControl Audio;

    //遮罩計時器
    float MaskTimer;
    //下個場景計時器
    float Timer = 0;
    [Header("橫幅廣告")]
    public AdsBannerControl AdsBanner_Control;

    //遮罩淡出
    bool IsFadeOut =false;
  
    // Start is called before the first frame update
    void Start()
    {
        Singleton_Object = FindObjectOfType<SingletonObject>();
        BGM = FindObjectOfType<BGMControl>();
        Audio = FindObjectOfType<AudioControl>();
        IsFadeOut = false;
    }

    // Update is called once per frame
    void Update()
    {
        MaskTimer +=Time.deltaTime;
        if (!IsFadeOut)
        {
            // Color.Lerp clamps its factor, so the mask stays fully clear or black once MaskTimer
            // passes 1.
            MaskImage.color = Color.Lerp(Color.black, Color.clear, MaskTimer);
        }
        else
        {
            MaskImage.color = Color.Lerp(Color.clear, Color.black, MaskTimer);
        }

        if (MaskTimer >=1)
        {
            Timer += Time.deltaTime;
            // Timer is never reset after the fade-in, so after the fade-out it is already past
            // IdleTime. The load check then runs every frame until loading ends.
            if (Timer >= IdleTime)
            {
                if (!IsFadeOut)
                {
                    IsFadeOut = true;
                    MaskTimer = 0;
                }
                else
                {
                    if (Singleton_Object.IsLoadOver())
                    {
                        print("載入完畢 跳轉場景");
                        ChangeToMain();
                    }
                }
            }
        }



    }


    public void ChangeToMain()
    {
        AdsBanner_Control.ShowBanner();

        SceneManager.LoadScene("Main");
    }
}
