/*
 * Animates a reusable coin sprite. SetMoneyObj picks a sprite and places it at a random x between
 * -0.5 and 0.5, and Update lifts it 1.5 units while fading it out, then deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyObj : MonoBehaviour
{
    //金錢動畫計時器


    public SpriteRenderer Img;


    public Sprite[] Img_Library;

    float Timer;

    float Speed;


    //數字本身產生位置
    Vector3 StartPos;

    //數字本身結束位置
    Vector3 EndPos;
    
    /// <summary>
    /// 金錢的動畫
    /// </summary>
   
    public void Update()
    {
        // Speed falls by frame time but never below 0.03, and Timer grows once per frame, so the
        // coin starts fast and slows near the end.
        Speed -= Time.deltaTime;
        Speed = Mathf.Clamp(Speed,0.03f,1);
        Timer += Speed;
        transform.position = Vector3.Lerp(StartPos, EndPos, Timer);
        Img.color = Color.Lerp(new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), Timer);
        if (Timer >= 1)
        {
            this.enabled = false ;
            gameObject.SetActive(false);
        }
    }

    public   void SetMoneyObj(int _Index)
    {
        this.enabled = true;
        gameObject.SetActive(true);
        Img.sprite = Img_Library[_Index];
        Timer = 0;
        Speed = 0.15f;
        StartPos = new Vector3(Random.Range(-0.5f, 0.5f),0.5f, -0.1f);
        EndPos = StartPos + new Vector3(0, 1.5f, 0);
        transform.position = StartPos;
        Img.color = new Color(1, 1, 1, 1);
    }
}
