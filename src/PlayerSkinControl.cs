/*
 * Drives the character's sprite layers and a panel that slides between two heights. Skin_Arr and
 * LocalData.m_SkinData_List share slot indexes, so a button's slot list picks both the layers to
 * redraw and the saved entries to update. Every change is saved per slot at once. Init must run
 * first because it finds LocalData and initializes each layer. Open and Close only set the slide
 * endpoints and re-enable Update, which turns itself off at the end.
 */
using UnityEngine;

public class PlayerSkinControl : MonoBehaviour
{
    LocalData Local_Data;
    public PlayerSkin[] Skin_Arr;
    //內褲
    public Sprite underwear;
    //丁字褲
    public Sprite panties;

    bool IsOpen = false;
    Vector3 StartPos;
    Vector3 EndPos;
    float timer;
    /// <summary>
    /// Update scales frame time by this value, so one slide takes about 0.1 seconds.
    /// </summary>
    float speed = 10;
    Vector3 OpenPos = new Vector3(0, 0.63f, 0);
    Vector3 ClosePos = new Vector3(0, -0.67f, 0);
    public void Init()
    {
        Local_Data = FindObjectOfType<LocalData>();
        for (int i = 0; i < Skin_Arr.Length; i++)
        {
            Skin_Arr[i].Init();
        }
        // Update stays off until Open or Close, so the panel does not move at startup.
        enabled = false;
        IsOpen = true;
    }

    public void Update()
    {
        timer += Time.deltaTime * speed;

        transform.position = Vector3.Lerp(StartPos, EndPos, timer);

        if (timer>=1)
        {
            // Snapping to EndPos removes the last frame's overshoot, and disabling stops the work
            // until the next Open or Close.
            transform.position = EndPos;
            enabled = false;
        }
    }

    public void Open()
    {
        timer = 0;
        StartPos = ClosePos;
        EndPos = OpenPos;
        enabled = true;
    }

    public void Close()
    {
        timer = 0;
        StartPos = OpenPos;
        EndPos = ClosePos;
        enabled = true;
    }

    //設定角色資料
    public void SetMirror(int[] _PlayerSkin_Index)
    {
 
        for (int i = 0; i < _PlayerSkin_Index.Length; i++)
        {
            // Each slot's flip is toggled and stored as Dir: -1 when flipped, 1 otherwise. A
            // second tap restores the original facing.
            Skin_Arr[_PlayerSkin_Index[i]].Skin.flipX = !Skin_Arr[_PlayerSkin_Index[i]].Skin.flipX;
            Local_Data.m_SkinData_List[_PlayerSkin_Index[i]].Dir = Skin_Arr[_PlayerSkin_Index[i]].Skin.flipX ? -1 : 1;

            print("造型:" + _PlayerSkin_Index[i] + "_設為鏡像");
            Local_Data.Save_m_SkinData(_PlayerSkin_Index[i]);
        }
    }


    //設定角色資料
    public void SetSkin(int _Type, int _Index, int[] _PlayerSkin_Index)
    {
        // A non-negative index puts that outfit on every given layer. A negative one clears the
        // outfit and leaves only base layers visible.
        if (_Index > -1)
        {
            //角色外觀
            for (int i = 0; i < _PlayerSkin_Index.Length; i++)
            {
                Local_Data.m_SkinData_List[_PlayerSkin_Index[i]].m_Currnet = _Index;
                // PlayerSkin.SetSkin(int) looks the sprite up by the layer's own Type, so one
                // index can draw a different image on each layer.
                Skin_Arr[_PlayerSkin_Index[i]].SetSkin(_Index);
                Skin_Arr[_PlayerSkin_Index[i]].Skin.flipX = Local_Data.m_SkinData_List[_Type].Dir == -1;
                Skin_Arr[_PlayerSkin_Index[i]].gameObject.SetActive(true);
                Local_Data.Save_m_SkinData(_PlayerSkin_Index[i]);
            }
        }
        else
        {
            //穿衣者為赤裸狀態 但
            //連身衣被選取時 要對胸罩和內褲進行遮罩
            //頭髮 眼睛 耳朵 依然照常顯示
            //裸體   眼鏡 帽子 衣服 內衣 內褲 丁字褲
            for (int i = 0; i < _PlayerSkin_Index.Length; i++)
            {
                Local_Data.m_SkinData_List[_PlayerSkin_Index[i]].m_Currnet = _Index;
                // Slots 13 and 18 are redrawn with outfit 0, slots 10 and 11 get the underwear and
                // panties sprites, and every other given slot is hidden.
                if (_PlayerSkin_Index[i] == 13)//頭髮1
                {
                    Skin_Arr[_PlayerSkin_Index[i]].SetSkin(0);
                    Skin_Arr[_PlayerSkin_Index[i]].gameObject.SetActive(true);
                }
                else if (_PlayerSkin_Index[i] ==10)//內衣            
                {
                    Skin_Arr[_PlayerSkin_Index[i]].SetSkin(underwear);
                    Skin_Arr[_PlayerSkin_Index[i]].gameObject.SetActive(true);
                }
                else if (_PlayerSkin_Index[i] == 11)//內褲
                {
                    Skin_Arr[_PlayerSkin_Index[i]].SetSkin(panties);
                    Skin_Arr[_PlayerSkin_Index[i]].gameObject.SetActive(true);
                }
                else if(_PlayerSkin_Index[i] == 18)//耳朵
                {
                    Skin_Arr[_PlayerSkin_Index[i]].SetSkin(0);
                    Skin_Arr[_PlayerSkin_Index[i]].gameObject.SetActive(true);
                }
                else
                {
                    

                    Skin_Arr[_PlayerSkin_Index[i]].gameObject.SetActive(false);
                }

              
                Local_Data.Save_m_SkinData(_PlayerSkin_Index[i]);
            }



          
        }

    }

    //轉化類別的Index到實際讀取的類別中
    public   int ChangeIndex(int _Type)
    {

        // Maps an outfit type to an image group. Types 0–2 give 0, types 3–14 give the type minus
        // 2, types 15–17 share 13 and type 18 gives 14; for example, type 9 gives 7. Any other
        // value skips the switch and returns 0.
        int _Index = 0;

        switch (_Type)
        {
            case 0://初始應1與0皆是
                _Index = 0;
                break;
            case 1://泳裝
                _Index = 0;
                break;
            case 2://禮服
                _Index = 0;
                break;
            case 3://連身褲
                _Index = 1;
                break;
            case 4://兔女郎
                _Index = 2;
                break;
            case 5://旗袍
                _Index = 3;
                break;
            case 6://內衣
                _Index = 4;
                break;
            case 7://校服
                _Index = 5;
                break;
            case 8://女僕
                _Index = 6;
                break;
            case 9://制服
                _Index = 7;
                break;
            case 10://睡衣
                _Index = 8;
                break;
            case 11://休閒裝
                _Index = 9;
                break;
            case 12://婚紗
                _Index = 10;
                break;
            case 13://丁字褲
                _Index = 11;
                break;
            case 14://連身衣
                _Index = 12;
                break;
            case 15://毛筆
                _Index = 13;
                break;
            case 16://聽診器
                _Index = 13;
                break;
            case 17://捕蟲網
                _Index = 13;
                break;
            case 18://平底鍋
                _Index = 14;
                break;

        }




        return _Index;
    }
    
   
}
