/*
 * Start finds LocalData, ImageLibrary and PlayerSkinControl, calls Init on the player skin and on
 * every button, and then dresses the player in each saved current skin. ShowSkinBtn fills buttons
 * with the skins owned for one type, hides the rest, and marks the current one through
 * ResetSkinBtnDisplay. SetSkin and SetSkinMirror pass straight through to PlayerSkinControl.
 */
using UnityEngine;

//外觀選單
public class SkinMenu : MonoBehaviour
{
    LocalData Local_Data;

    ImageLibrary Image_Library;

    PlayerSkinControl PlayerSkin_Control;

    [Header("外觀按鈕")]
    public SkinButton[] SkinButton_Arr;

    void Start()
    {
        Local_Data = FindObjectOfType<LocalData>();
        Image_Library = FindObjectOfType<ImageLibrary>();
        PlayerSkin_Control = FindObjectOfType<PlayerSkinControl>();

        PlayerSkin_Control.Init();
        for (int i = 0; i < SkinButton_Arr.Length; i++)
        {
            SkinButton_Arr[i].Init();
        }

        //穿上存檔中的外觀
        for (int i = 0; i < Local_Data.m_SkinData_List.Count; i++)
        {
            // The save list's position i is passed both as the type and as the one-element
            // player-skin index array. So entry 2 is put on with index array { 2 }.
            PlayerSkin_Control.SetSkin(i, Local_Data.m_SkinData_List[i].m_Currnet, new int[] { i });
        }
    }

    //類別按鈕 顯示該類別已擁有的外觀
    public void ShowSkinBtn(int _Type)
    {
        m_SkinData _Data = Local_Data.m_SkinData_List[_Type];
        for (int i = 0; i < SkinButton_Arr.Length; i++)
        {
            if (i < _Data.m_Library.Count)
            {
                int _Index = _Data.m_Library[i];
                // The icon atlas is chosen by ChangeIndex(_Type) rather than by _Type itself. The
                // button keeps _Type for later selection checks.
                SkinButton_Arr[i].SetBtnData(_Type, _Index, new int[] { _Type }, Image_Library.GetIconImg(PlayerSkin_Control.ChangeIndex(_Type), _Index));
            }
            else
            {
                // Buttons beyond the owned count are hidden. With 60 buttons and 5 owned skins,
                // buttons 5 to 59 are hidden.
                SkinButton_Arr[i].gameObject.SetActive(false);
            }
        }
        ResetSkinBtnDisplay(_Type, _Data.m_Currnet);
    }

    public void SetSkin(int _Type, int _Index, int[] _PlayerSkin_Index)
    {
        PlayerSkin_Control.SetSkin(_Type, _Index, _PlayerSkin_Index);
    }

    public void SetSkinMirror(int[] _PlayerSkin_Index)
    {
        PlayerSkin_Control.SetMirror(_PlayerSkin_Index);
    }

    //只有選取的外觀按鈕顯示選取狀態
    public void ResetSkinBtnDisplay(int _Type, int _Index)
    {
        for (int i = 0; i < SkinButton_Arr.Length; i++)
        {
            // Buttons whose Type is another type are left untouched.
            if (SkinButton_Arr[i].Type == _Type)
            {
                SkinButton_Arr[i].SetSelectStatus(SkinButton_Arr[i].Index == _Index);
            }
        }
    }
}
