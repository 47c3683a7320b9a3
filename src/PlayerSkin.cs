/*
 * Shows one sprite layer of the character. Init finds the ImageLibrary and stores the object name,
 * and SetSkin sets the sprite either directly or by this layer's Type and an index.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSkin : MonoBehaviour
{
    public string Name;

    public int Type;
    public ImageLibrary Image_Library;


    public SpriteRenderer Skin;


    public void Init()
    {
        //抓取 圖片類別腳本
        Image_Library = FindObjectOfType<ImageLibrary>();

        Name = gameObject.name;
    }

    //根據 回傳的訊息進行設置角色圖片
    public void SetSkin(int _Index)
    {
        SetSkin(Image_Library.GetSkinImg(Type, _Index));
    }

    public void SetSkin(Sprite _Img)
    {
        Skin.sprite = _Img;
    }
}
