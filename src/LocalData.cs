/*
 * Loads, keeps and saves the player's owned outfits and buff item count through ObscuredPrefs, and
 * tracks the outfits still left to draw. LoadData registers the finish callback, then Init starts
 * a chain of coroutines that each wait 0.01 seconds. The chain reads or seeds every slot of
 * m_SkinData_List, trims the per-type pools taken from Image_Library by what is owned, removes the
 * reserved entries, and builds Type_List. Only then are IsLoaded set and m_Event fired.
 * RandomGetSkin, AddSkin and SetDonateKing rely on the pools and Type_List that this chain fills.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;

//本地存檔系統
public class LocalData : SingletonClass
{
    [Header("道具數量")]
    public ObscuredInt Buff_Item;

    public ImageLibrary Image_Library;

    //與外觀種類對應的陣列
    int[] SkinType_Arr = { 0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12,13,13,13,14 };

    //所擁有的外觀資料
    public List<m_SkinData> m_SkinData_List = new List<m_SkinData>();

    //尚未解鎖的外觀資料
    public List<Over_SkinData> Over_SkinData_List = new List<Over_SkinData>();
    //尚未解鎖完的外觀種類
    public List<int> Type_List = new List<int>();

    //初始化數字  
    public override void LoadData(UnityAction _Action)
    {
        base.LoadData(_Action);
        Init();
    }

    /// <summary>
    /// Fills m_SkinData_List with one placeholder per SkinType_Arr entry, 19 slots, so the
    /// coroutine can assign by index. SkinType_Arr maps a slot to its outfit type: slots 0–2 are
    /// type 0, slots 15–17 are type 13, slot 14 is type 12 and slot 18 is type 14.
    /// </summary>
    public void Init()
    {
        //抓取本地道具存檔資料
        Buff_Item = ObscuredPrefs.GetInt("Buff_Item");
        //載入玩家外觀
        for (int i = 0; i < SkinType_Arr.Length; i++)
        {
            //初始化為空資料
            m_SkinData_List .Add( new m_SkinData());
        }

        //開啟協程
        StartCoroutine(LoadAll_m_SkinData(0));
    }

    //載入玩家外觀
    IEnumerator LoadAll_m_SkinData(int i)
    {
        yield return new WaitForSeconds(0.01f);
        // The loaded entry's Type is then replaced with the slot's type. Slot 3 ends with Type 1
        // even though Get_m_SkinData stamped it with 3.
        m_SkinData_List[i] = Get_m_SkinData(i);

        //載入類別資料
        m_SkinData_List[i].Type = SkinType_Arr[i];
        i++;
        if (i < m_SkinData_List.Count)
        {
            StartCoroutine(LoadAll_m_SkinData(i));
        }
        else
        {
            Over_SkinData_List = Image_Library.All_SkinData_List;
            StartCoroutine(LoadAll_OverSkinData(0));
        }
    }

    //載入還沒得到的玩家外觀
    IEnumerator LoadAll_OverSkinData(int i)
    {
        yield return new WaitForSeconds(0.01f);
        for (int j = 0; j < m_SkinData_List.Count; j++)
        {
            // Several slots can share a type, as slots 0–2 do. Each of them removes its owned
            // indexes from the same pool, the one for type i.
            if (m_SkinData_List[j].Type == i)
            {
                for (int k = 0; k < m_SkinData_List[j].m_Library.Count; k++)
                {
                    Over_SkinData_List[i].Over_Library.Remove(m_SkinData_List[j].m_Library[k]);
                }
            }
        }
        

        if (i < Over_SkinData_List.Count)
        {
            i++;
            StartCoroutine(LoadAll_OverSkinData(i));
        }
        else
        {
            //移除開發者非賣的外觀
            RemoveDonateSkin();
            StartCoroutine(SetType_List());
        }
    }


    //移除開發者非賣的外觀
    private void RemoveDonateSkin()
    {

        // Keeps these fixed (type, index) pairs out of the draw pools so RandomGetSkin never picks
        // them. SetDonateKing grants the same eight pairs.
        Over_SkinData_List[1].Over_Library.Remove(15);
        Over_SkinData_List[2].Over_Library.Remove(32);
        Over_SkinData_List[4].Over_Library.Remove(11);
        Over_SkinData_List[5].Over_Library.Remove(40);
        Over_SkinData_List[6].Over_Library.Remove(29);
        Over_SkinData_List[8].Over_Library.Remove(59);
        Over_SkinData_List[12].Over_Library.Remove(32);
        Over_SkinData_List[13].Over_Library.Remove(17);
    }

    //設置一個剩餘能供抽卡到的外觀的標籤列表
    IEnumerator SetType_List()
    {
        yield return new WaitForSeconds(0.01f);
        for (int i = 0; i < Over_SkinData_List.Count; i++)
        {
            if (Over_SkinData_List[i].Over_Library.Count > 0)
            {
                Type_List.Add(i);
            }
        }

        //移除婚紗
        Type_List.Remove(12);

        // Marks the data ready, and the event then calls back the listener registered in LoadData.
        IsLoaded = true;
        m_Event.Invoke();
    }


    //設置首次取得的資料 如果有預設能給的外觀，則使用默認值
    public void SetFirstData(int _Type, m_SkinData _Data)
    {
        // _Type is a slot index here and the switch uses its outfit type. For example, slot 3
        // (type 1) gets outfits 0, 1 and 9 with 0 worn, while slot 5 (type 3) falls to the
        // default.
        switch (SkinType_Arr[_Type])
        {
             
            case 1://泳裝
                _Data.AddSkin(0);
                _Data.AddSkin(1);
                _Data.AddSkin(9);
                _Data.m_Currnet = 0;
                break;
            case 2://禮服
                _Data.AddSkin(0);
                _Data.AddSkin(2);
                _Data.AddSkin(12);
                _Data.m_Currnet = 0;
                break;
            case 5://旗袍
                _Data.AddSkin(2);
                _Data.AddSkin(7);
                _Data.AddSkin(18);
                _Data.m_Currnet = 2;
                break;
            case 6://內衣
                _Data.AddSkin(0);
                _Data.AddSkin(1);
                _Data.AddSkin(2);
                _Data.m_Currnet =0;
                break;
            case 8://女僕
                _Data.AddSkin(0);
                _Data.AddSkin(26);
                _Data.AddSkin(27);
                _Data.m_Currnet = 0;
                break;
            case 9://制服
                _Data.AddSkin(0);
                _Data.AddSkin(7);
                _Data.AddSkin(22);
                _Data.m_Currnet = 0;
                break;
            case 10://睡衣
                _Data.AddSkin(0);
                _Data.AddSkin(3);
                _Data.m_Currnet = 0;
                break;
            case 11://休閒裝
                _Data.AddSkin(0);
                _Data.m_Currnet = 0;
                break;
            case 12://婚紗
                _Data.AddSkin(0);
                _Data.AddSkin(2);
                _Data.AddSkin(12);
                // m_Currnet is not set for this type, so it keeps the int default 0.
                break;
            case 14://丁字褲
                _Data.AddSkin(0);
                _Data.m_Currnet = 0;
                break;
            default://連身衣、毛筆、聽診器、捕蟲網、平底鍋、警棍、電棍、手電筒
                _Data.m_Currnet = -1;
                break;
        }

        //儲存預設資料
        m_SkinData_List[_Type] = _Data;
        Save_m_SkinData(_Type);
    }

   

    //取得玩家外觀資料
    public m_SkinData Get_m_SkinData(int _Type)
    {
        m_SkinData _Data;

        var Json_Data = ObscuredPrefs.GetString("m_SkinData_" + _Type);
    
        
        // Each slot is stored as JSON under "m_SkinData_" plus the slot index. If no saved text is
        // found, the slot falls back to defaults, which SetFirstData saves at once.
        if (Json_Data.Length > 0)
        {
            _Data = JsonMapper.ToObject<m_SkinData>(Json_Data);
        }
        else
        {
            _Data = new m_SkinData();
            _Data.Type = _Type;
            SetFirstData(_Type,_Data);
        }
       

        return _Data;
    }

    //隨機隆到一般外觀
    public string RandomGetSkin()
    {
        //選取指定的類型陣列
        var Random_Index = Random.Range(0, Type_List.Count);
        int _Type = Type_List[Random_Index];

        //若是抽取到的是婚紗的話則unlock禮服
        if (_Type == 12)
        {
            // A drawn type 12 is redirected to type 2 before the pool lookup.
            _Type = 2;
        }

        //隨機選取一個該類型尚未擁有的外觀
        int Index = Random.Range(0, Over_SkinData_List[_Type].Over_Library.Count);
        // Random.Range with ints excludes its upper bound, so any pool position can come up. For
        // example, pool [4, 9, 20] at position 1 yields outfit 9, returned as "2_9" for type 2.
        int _Index = Over_SkinData_List[_Type].Over_Library[Index];

        AddSkin(_Type, _Index);


        return _Type + "_" + _Index;
    }
    //新增外觀
    public void AddSkin(int _Type, int Index)
    {
        for (int i = 0; i < m_SkinData_List.Count; i++)
        {
            // Every slot with a matching Type is visited, so type 0 and type 13, each held by
            // three slots, add the outfit to all three.
            if (m_SkinData_List[i].Type == _Type)
            {
                // AddSkin returns false for an outfit the slot already owns; then nothing is
                // flagged, removed or saved.
                if (m_SkinData_List[i].AddSkin(Index))
                {
                    //設置新衣服
                    m_SkinData_List[i].IsNew = 1;

                    //移除該項外觀
                    Over_SkinData_List[_Type].Over_Library.Remove(Index);
                    if (Over_SkinData_List[_Type].Over_Library.Count == 0)
                    {
                        //如果該種類的外觀都解鎖完了 則捨棄資料
                        Type_List.Remove(_Type);
                    }
                    // Save_m_SkinData takes the slot index i, not the type.
                    Save_m_SkinData(i);
                }
            }
        }
    }

    //儲存玩家外觀資料
    public void Save_m_SkinData(int _Type)
    {
        var Json_Data = JsonMapper.ToJson(m_SkinData_List[_Type]);

        ObscuredPrefs.SetString("m_SkinData_" + _Type, Json_Data);
    }
  


    //新增道具
    public void AddBuffItem(int _Value)
    {
        Buff_Item += _Value;

        ObscuredPrefs.SetInt("Buff_Item", Buff_Item);
    }
    //使用道具
    public void UseBuffItem()
    {
        Buff_Item -= 1;
        ObscuredPrefs.SetInt("Buff_Item", Buff_Item);
    }

    public void SetDonateKing()
    {
        // The flag is stored first, then each reserved pair is granted. Those pairs are already
        // absent from the pools, so only the owned lists change and are saved.
        ObscuredPrefs.SetBool("DonateKing", true);

        AddSkin(1, 15);
        AddSkin(2, 32);
        AddSkin(4, 11);
        AddSkin(5, 40);
        AddSkin(6, 29);
        AddSkin(8, 59);
        AddSkin(12, 32);
        AddSkin(13, 17);

    }
}
