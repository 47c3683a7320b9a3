// 主機的一部分：以程式碼建立 Logo、Main、Play 三個場景，如同場景檔所設定的物件、元件與欄位，
// 圖片與音效是空白的替代品。測試也使用同樣的場景。
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

/// <summary>
/// Each scene method creates GameObjects and fills in the fields the scripts read. Boot registers
/// these methods with Engine by name, and Engine.Load runs one when that scene loads.
/// </summary>
public static class Scenes
{
    //空白的替代圖片 名稱為 "0" "1" ...
    static Sprite[] Blank(int _Count)
    {
        // Names are the indices as text because SpriteAtlas.GetSprite searches by name and
        // ImageLibrary asks for _Index.ToString().
        return Enumerable.Range(0, _Count).Select(i => new Sprite { name = i.ToString() }).ToArray();
    }

    /// <summary>
    /// These names are what AudioControl.PlayAudio and BGMControl.SetBGM search Clip_Arr for.
    /// </summary>
    static AudioClip[] Clips(params string[] _Names)
    {
        return _Names.Select(_Name => new AudioClip { name = _Name }).ToArray();
    }

    /// <summary>
    /// The GameObject constructor adds the object to Engine.Objects, so inactive objects can still
    /// be reached through Engine.Find and Tap. While inactive, however, they get no Awake, Start or
    /// Update.
    /// </summary>
    static T Add<T>(string _Name, bool _Active = true) where T : Component, new()
    {
        GameObject _Object = new GameObject(_Name);
        _Object.SetActive(_Active);
        return _Object.AddComponent<T>();
    }

    /// <summary>
    /// SceneFadeEffect and its mask share the SceneControl object. The mask starts clear, so
    /// nothing is covered until a fade runs.
    /// </summary>
    static SceneControl AddSceneControl()
    {
        SceneControl Scene_Control = Add<SceneControl>("SceneControl");
        Scene_Control.SceneFade_Effect = Scene_Control.gameObject.AddComponent<SceneFadeEffect>();
        Scene_Control.SceneFade_Effect.MaskImage = Scene_Control.gameObject.AddComponent<Image>();
        Scene_Control.SceneFade_Effect.MaskImage.color = Color.clear;
        return Scene_Control;
    }

    public static void LogoScene()
    {
        // Engine.Load drops every object whose Kept flag is not set. The components on this object
        // reach Main and Play only if that flag gets set on it.
        GameObject Singleton = new GameObject("SingletonObject");
        SingletonObject Singleton_Object = Singleton.AddComponent<SingletonObject>();
        LocalData Local_Data = Singleton.AddComponent<LocalData>();
        Singleton_Object.SingLeton_List.Add(Local_Data);
        Local_Data.Image_Library = Singleton.AddComponent<ImageLibrary>();
        // Fifteen types, each with skin and icon atlases of 60 sprites named "0" to "59".
        // ImageLibrary.Awake turns each of these into the index list 0..59.
        for (int i = 0; i < 15; i++)
        {
            Local_Data.Image_Library.SkinData_List.Add(new SkinData { Type = i.ToString(), Skin_Library = new SpriteAtlas(Blank(60)), Icon_Library = new SpriteAtlas(Blank(60)) });
        }
        BGMControl Bgm = Singleton.AddComponent<BGMControl>();
        Bgm.Audio_Source = Singleton.AddComponent<AudioSource>();
        Bgm.Clip_Arr = Clips("主選單音樂", "收成頁的音樂");
        AudioControl Se = Singleton.AddComponent<AudioControl>();
        Se.Audio_Source = Singleton.AddComponent<AudioSource>();
        Se.Clip_Arr = Clips("按鈕音", "更衣");
        Singleton.AddComponent<AdsControl>();

        LogoControl Logo_Control = Add<LogoControl>("Logo");
        Logo_Control.MaskImage = Logo_Control.gameObject.AddComponent<Image>();
        Logo_Control.AdsBanner_Control = Singleton.AddComponent<AdsBannerControl>();
    }

    public static void MainScene()
    {
        PlayerSkinControl PlayerSkin_Control = Add<PlayerSkinControl>("PlayerSkinControl");
        PlayerSkin_Control.underwear = new Sprite { name = "underwear" };
        PlayerSkin_Control.panties = new Sprite { name = "panties" };
        // There are 19 PlayerSkin objects. Each one's Type comes from ChangeIndex(i) while the
        // scene is being built, before PlayerSkinControl has had any Awake, Start or Init, because
        // those wait for Engine.Frame.
        PlayerSkin_Control.Skin_Arr = Enumerable.Range(0, 19).Select(i =>
        {
            PlayerSkin Player_Skin = Add<PlayerSkin>("PlayerSkin" + i);
            Player_Skin.Type = PlayerSkin_Control.ChangeIndex(i);
            Player_Skin.Skin = Player_Skin.gameObject.AddComponent<SpriteRenderer>();
            return Player_Skin;
        }).ToArray();

        // The 60 buttons start inactive, so Engine gives them no Awake or Start. SkinMenu.Start
        // calls their Init directly instead.
        Add<SkinMenu>("SkinMenu").SkinButton_Arr = Enumerable.Range(0, 60).Select(i =>
        {
            SkinButton Skin_Button = Add<SkinButton>("SkinButton" + i, false);
            Skin_Button.Img = Skin_Button.gameObject.AddComponent<Image>();
            Skin_Button.Btn = Skin_Button.gameObject.AddComponent<Button>();
            Skin_Button.Select_Img = new GameObject("Select_Img" + i);
            Skin_Button.NewTag = new GameObject("NewTag" + i);
            Skin_Button.Select_Img.SetActive(false);
            Skin_Button.NewTag.SetActive(false);
            return Skin_Button;
        }).ToArray();

        SetupPage Setup_Page = Add<SetupPage>("SetupPage", false);
        Setup_Page.BGM_OpenImage = new GameObject("BGM_OpenImage");
        Setup_Page.BGM_CloseImage = new GameObject("BGM_CloseImage");
        Setup_Page.SE_OpenImage = new GameObject("SE_OpenImage");
        Setup_Page.SE_CloseImage = new GameObject("SE_CloseImage");
        Setup_Page.Link_Arr = new string[] { "https://example.com/game0", "https://example.com/game1" };

        AddSceneControl();
        Add<LockMask>("LockMask", false);
    }

    public static void PlayScene()
    {
        // The dialog starts hidden until SetDialog activates it. Its three Text components live on
        // separate objects.
        SysDialog Sys_Dialog = Add<SysDialog>("SysDialog", false);
        Sys_Dialog.Message_Text = Add<Text>("Message_Text");
        Sys_Dialog.Yes_Text = Add<Text>("Yes_Text");
        Sys_Dialog.No_Text = Add<Text>("No_Text");
        AddSceneControl().Sys_Dialog = Sys_Dialog;
        // Both timers last 30 seconds, which is 1800 frames at Engine's 1/60 step.
        Add<AutoAttack>("AutoAttack").AtkTime = 30;
        Add<BuffItemControl>("BuffItemControl").BuffTime = 30;

        MoneyObj Money_Obj = Add<MoneyObj>("MoneyObj", false);
        Money_Obj.Img = Money_Obj.gameObject.AddComponent<SpriteRenderer>();
        // There are three blank sprites, named "0", "1" and "2".
        Money_Obj.Img_Library = Blank(3);

        Shake Shake_Obj = Add<Shake>("Shake");
        Shake_Obj.Target = new GameObject("Target");
        Shake_Obj.Target.transform.localPosition = new Vector3(0, 1, 0);
    }

    //登記場景並載入 Logo
    public static void Boot()
    {
        // Reset clears objects, coroutines, scene names and time, so Boot can start a fresh run
        // again. Entries in Scenes are overwritten, not cleared.
        Engine.Reset();
        Engine.Scenes["Logo"] = LogoScene;
        Engine.Scenes["Main"] = MainScene;
        Engine.Scenes["Play"] = PlayScene;
        // Loading only builds Logo's objects; their Awake and Start wait for the first
        // Engine.Frame.
        Engine.Load("Logo");
    }

    //從 Logo 開始 跑到 Main 載入後的第一格為止
    public static void Start()
    {
        Boot();
        // Runs up to 600 frames (10 seconds at 1/60) waiting for a script to load Main. If Main
        // never loads, Start still returns.
        for (int i = 0; i < 600 && Engine.SceneName != "Main"; i++)
        {
            Engine.Frame();
        }
        // One more frame is needed because Load runs at the end of a frame and only builds the
        // objects. Main's Awake and Start run in the following Engine.Frame.
        Engine.Frame();
    }

    public static void Run(float _Seconds)
    {
        // Runs _Seconds*60 frames, rounded up for fractions. For example, 2 gives 120 frames, 0.5
        // gives 30 and 0.51 gives 31.
        for (int i = 0; i < _Seconds * 60; i++)
        {
            Engine.Frame();
        }
    }

    //一次點擊：`<物件> <方法> [參數]`，回傳方法的結果
    public static object Tap(string _Line)
    {
        // The line is split into at most three parts, so the argument keeps its inner spaces.
        // "SkinMenu ShowSkinBtn 3" passes "3", which SendMessage converts to int. An unknown
        // object name makes Find return null and the call throws, and so does a one-word line.
        string[] _Words = _Line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        return Engine.Find(_Words[0]).SendMessage(_Words[1], _Words.Skip(2).ToArray<object>());
    }
}
