/*
 * Serializable entry pairing a type label with its sprite and icon atlases.
 */
using UnityEngine;
using UnityEngine.U2D;

[System.Serializable]
public class SkinData
{
   
    public   string Type;
    //圖片貼圖所引用的Atlas
    public SpriteAtlas Skin_Library;
    //圖片圖示所引用的Atlas 外觀界面所使用
    public SpriteAtlas Icon_Library;
}
