/*
 * Jitters Target sideways after ShakePlay, then restores the position saved in Start.
 */
using UnityEngine;
/// <summary>
/// 震動
/// </summary>
public class Shake : MonoBehaviour
{
    //晃動計時器
    public float shake;

    //抖動的物件
    public GameObject Target;
    
    //晃動開關
    public bool shakeSwitch = false;

    //震動前的初始位置
    public Vector3 original_Pos = new Vector3();
    
    void Start()
    {
        //震動前的初始位置
        original_Pos = Target.transform.localPosition;
    }

    /// <summary>
    /// 震動可以在想要的偏移量下執行
    /// </summary>
    /// <param name="Value"></param>
    public void ShakePlay(float Value)
    {

        shake = Value;
        shakeSwitch = true;
    }

    // Update is called once per frame
    void Update()
    {
        // The x offset falls between -2×shake and 0, and shake halves every frame until it drops
        // below 0.25. For example, ShakePlay(2) jitters with 2, 1, 0.5 and 0.25 before restoring,
        // while ShakePlay(0.4) restores in the first frame.
        if (shakeSwitch)
        {
          

            //抖動開關
            Target.transform.localPosition = new Vector3(Random.Range(-shake, shake) - shake, transform.localPosition.y, transform.localPosition.z);
        
            shake = shake / 2;
            if (shake < 0.25)
            {
                shake = 0;
                shakeSwitch = false;
                Target.transform.localPosition = original_Pos;
            }
        }


        
    }
}
