/*
 * Saved outfit state of one slot, written as JSON by LitJson: owned indexes, worn index, facing
 * and new-item markers.
 */
using LitJson;
using System.Collections.Generic;
[System.Serializable]
public class m_SkinData
{
    /// <summary>
    /// 是否有獲得新服裝
    /// </summary>
    public   int IsNew ;

    public int Type;
    /// <summary>
    /// 取得的服裝列表
    /// </summary>
    public List<int> m_Library = new List<int>();

    //差異化
    public List<int> IsNew_List = new List<int>();

    public int m_Currnet;
    /// <summary>
    /// Holds 1 or -1 once mirrored; new data holds 0, which draws unflipped.
    /// </summary>
    public int Dir;
    public m_SkinData()
    {

    }

    /// <summary>
    /// Refuses an index already owned and returns false. Otherwise it adds the index, sorts
    /// ascending, records it in IsNew_List and returns true; for example, [0, 2, 12] plus 7 becomes
    /// [0, 2, 7, 12].
    /// </summary>
    public bool AddSkin(int _Index)
    {
        for (int i = 0; i < m_Library.Count; i++)
        {
            if (m_Library[i] == _Index)
            {
                return false;
            }
        }

        //加入新服裝並且排序 由小到大
        m_Library.Add(_Index);
        m_Library.Sort((int x, int y) =>
        {
            if (x > y)
            {
                return 1;
            }
            else
            {
                if (x == y)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
        });

        for (int i = 0; i < m_Library.Count; i++)
        {
            
        }

        IsNew_List.Add(_Index);



        return true;
    }

    
}
