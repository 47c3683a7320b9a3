/*
 * One outfit button in the skin menu. SetBtnData fills its type, index, layer slots and icon, and
 * Click sends them to SkinMenu.
 */
using UnityEngine;
using UnityEngine.UI;


public class SkinButton : MonoBehaviour
{
    public  int Type;
    public int Index;
    public int[] PlayerSkin_Index;

    public Image Img;

    bool IsSelect;

    public GameObject NewTag;

    public   GameObject Select_Img;

    public Button Btn;

    SkinMenu Skin_Menu;

    //音效
    AudioControl SE;

    public void Init()
    {
        Skin_Menu = FindObjectOfType<SkinMenu>();
        SE = FindObjectOfType<AudioControl>();
    }
    public void SetBtnData(int _Type, int _Index, int[] _PlayerSkin_Index, Sprite _Img)
    {
        Type = _Type;
        Index = _Index;
        PlayerSkin_Index = _PlayerSkin_Index;

        Img.sprite = _Img;
        gameObject.SetActive(true);
    }

    public  void Click()
    {
        // A tap on an unselected button wears the outfit and refreshes the buttons' display. A tap
        // while selected mirrors the same layers instead, and IsSelect changes only through
        // SetSelectStatus.
        if (!IsSelect)
        {
            //顯示外觀
            Skin_Menu.SetSkin(Type, Index, PlayerSkin_Index);
            Skin_Menu.ResetSkinBtnDisplay(Type, Index);
            SE.PlayAudio("更衣");
        }
        else
        {
            //顯示外觀
            Skin_Menu.SetSkinMirror(PlayerSkin_Index);
            SE.PlayAudio("更衣");
        }
    }

    //設置選取狀態
    public   void SetSelectStatus(bool _IsSelect)
    {
        IsSelect = _IsSelect;
        Select_Img.gameObject.SetActive(_IsSelect);
    }
}
