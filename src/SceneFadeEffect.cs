/*
 * Once FadeOut enables the component, Update fades MaskImage from clear to black over one second.
 * For example, after 30 frames of 1/60 second the alpha is 0.5. The component then disables itself
 * and asks SceneManager to load the stored scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//場景淡出特效
public class SceneFadeEffect : MonoBehaviour
{
    [Header("遮罩圖片")]
    public Image MaskImage;

    //遮罩計時器
    float MaskTimer;

    //要跳轉的場景
    string SceneName;

    void Awake()
    {
        // The component starts disabled, so Update runs only after FadeOut.
        enabled = false;
    }

    void Update()
    {
        MaskTimer += Time.deltaTime;
        MaskImage.color = Color.Lerp(Color.clear, Color.black, MaskTimer);
        if (MaskTimer >= 1)
        {
            enabled = false;
            SceneManager.LoadScene(SceneName);
        }
    }

    //一秒內淡出成黑色後跳轉場景
    public void FadeOut(string _SceneName)
    {
        SceneName = _SceneName;
        MaskTimer = 0;
        enabled = true;
    }
}
