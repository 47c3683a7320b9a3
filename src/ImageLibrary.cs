/*
 * Holds one skin atlas and one icon atlas per type. Awake builds, for each type, a list of every
 * sprite index its skin atlas holds. The two getters find a sprite by its index written as a name.
 */
using System.Collections.Generic;
using UnityEngine;

//外觀圖庫
public class ImageLibrary : MonoBehaviour
{
    [Header("各外觀種類的圖庫")]
    public List<SkinData> SkinData_List = new List<SkinData>();

    //各種類所有外觀的列表
    public List<Over_SkinData> All_SkinData_List = new List<Over_SkinData>();

    void Awake()
    {
        for (int i = 0; i < SkinData_List.Count; i++)
        {
            Over_SkinData _Data = new Over_SkinData();
            _Data.Type = i;
            // Indexes run from 0 to spriteCount-1, so a 60-sprite atlas gives 0..59. GetSkinImg(2,
            // 7) then looks up the sprite named "7" in type 2's atlas.
            for (int j = 0; j < SkinData_List[i].Skin_Library.spriteCount; j++)
            {
                _Data.Over_Library.Add(j);
            }
            All_SkinData_List.Add(_Data);
        }
    }

    //取得角色外觀圖片
    public Sprite GetSkinImg(int _Type, int _Index)
    {
        return SkinData_List[_Type].Skin_Library.GetSprite(_Index.ToString());
    }

    //取得外觀圖示 外觀界面所使用
    public Sprite GetIconImg(int _Type, int _Index)
    {
        return SkinData_List[_Type].Icon_Library.GetSprite(_Index.ToString());
    }
}
