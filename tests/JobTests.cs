/*
 * Drives the game through the Scenes and Engine host the same way the example program does: one
 * tapped line, then simulated seconds of frames. Each test then checks the resulting object state,
 * saved prefs or console text. Every test starts from cleared ObscuredPrefs, so its first
 * Scenes.Start or Scenes.Boot behaves as a first launch, and a second Start inside the same test
 * reads back what the first one saved. Find and Obj look objects up in whatever scene is live, so
 * a test fetches its references again after a Start rebuilds the scene. Output captures whatever
 * is printed while its action runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using RandomTool;
using UnityEngine;
using Xunit;

//引擎的狀態是靜態的 測試一次跑一個
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Clears every saved pref before each test. xUnit builds a new instance for each test, so no
    /// saved outfit, buff count or DonateKing flag carries over from one test to the next.
    /// </summary>
    public JobTests()
    {
        ObscuredPrefs.DeleteAll();
    }

    /// <summary>
    /// Returns whatever FindObjectOfType gives for the current scene, so a test must call it after
    /// the scene it needs has loaded.
    /// </summary>
    static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    static LocalData Local => Find<LocalData>();

    /// <summary>
    /// Looks an object up by name through the host; the Logo test expects null for a name that is
    /// gone after the switch to Main.
    /// </summary>
    static GameObject Obj(string _Name) => Engine.Find(_Name);

    //點擊後跑兩秒 如同範例
    static void Tap(string _Line)
    {
        Scenes.Tap(_Line);
        Scenes.Run(2);
    }

    /// <summary>
    /// Redirects Console.Out into a StringWriter while the action runs and restores the old writer
    /// in finally. Without that, a failing action would leave later tests writing into this buffer.
    /// The captured console text is the result.
    /// </summary>
    static string Output(Action _Do)
    {
        var _Old = Console.Out;
        var _Writer = new StringWriter();
        Console.SetOut(_Writer);
        try
        {
            _Do();
        }
        finally
        {
            Console.SetOut(_Old);
        }
        return _Writer.ToString();
    }

    [Fact]
    public void Boot_LoadsEachSingletonClassThenIsLoadOver()
    {
        // Boot alone does not finish loading: after one frame the singleton is still loading. Only
        // one more simulated second prints the load message and marks both the singleton and
        // LocalData as loaded.
        Scenes.Boot();
        Engine.Frame();
        Assert.False(Find<SingletonObject>().IsLoadOver());
        Assert.Contains("載入完成", Output(() => Scenes.Run(1)));
        Assert.True(Find<SingletonObject>().IsLoadOver());
        Assert.True(Local.IsLoaded);
    }

    [Fact]
    public void Logo_FadesAndIdlesThenLoadsMainKeepingSingleton()
    {
        Scenes.Boot();
        // Timing trace: 5.3 seconds after Boot the scene is still Logo, and by 5.8 seconds it is
        // Main, so the logo sequence ends between those two points. The singleton object survives
        // the load, the Logo object does not, and the banner is showing once Main is up.
        Scenes.Run(5.3f);
        Assert.Equal("Logo", Engine.SceneName);
        Scenes.Run(0.5f);
        Assert.Equal("Main", Engine.SceneName);
        Assert.NotNull(Obj("SingletonObject"));
        Assert.Null(Obj("Logo"));
        Assert.True(Find<AdsBannerControl>().IsShowing);
    }

    [Fact]
    public void SavedOutfits_FirstStartHasDefaultsAndPoolLacksOwnedAndDonateSkins()
    {
        Scenes.Start();
        // First start with cleared prefs: slot 3 owns 0, 1 and 9; slot 7 owns 2, 7 and 18; slot 0
        // wears nothing (-1). Type 1's pool lacks 9 and 15, type 5's pool holds 56 entries, and
        // type 12 is not drawable while type 0 is.
        Assert.Equal(new[] { 0, 1, 9 }, Local.m_SkinData_List[3].m_Library);
        Assert.Equal(new[] { 2, 7, 18 }, Local.m_SkinData_List[7].m_Library);
        Assert.Equal(-1, Local.m_SkinData_List[0].m_Currnet);
        Assert.DoesNotContain(9, Local.Over_SkinData_List[1].Over_Library);
        Assert.DoesNotContain(15, Local.Over_SkinData_List[1].Over_Library);
        Assert.Equal(56, Local.Over_SkinData_List[5].Over_Library.Count);
        Assert.DoesNotContain(12, Local.Type_List);
        Assert.Contains(0, Local.Type_List);
    }

    [Fact]
    public void SavedOutfits_SecondStartOwnsWhatTheFirstLeft()
    {
        //第一次啟動在 Logo 載入完成後就結束 Main 沒有再存檔
        Scenes.Boot();
        // One second after Boot the singleton has loaded, so AddSkin changes the data the
        // following Start reads back. Every slot library must come back unchanged, with 30 now in
        // slot 3 and absent from type 1's pool.
        Scenes.Run(1);
        Local.AddSkin(1, 30);
        var _First = Local.m_SkinData_List.Select(_Data => string.Join(",", _Data.m_Library)).ToList();
        Scenes.Start();
        Assert.Equal(_First, Local.m_SkinData_List.Select(_Data => string.Join(",", _Data.m_Library)).ToList());
        Assert.Equal(new[] { 0, 1, 9, 30 }, Local.m_SkinData_List[3].m_Library);
        Assert.DoesNotContain(30, Local.Over_SkinData_List[1].Over_Library);
    }

    [Fact]
    public void Draw_GivesNewSkinsToEverySlotOfTheTypeSavedAndShownInItsCategory()
    {
        Scenes.Start();
        var _Drawn = new HashSet<string>();
        // Five draws in a row must each return a different "type_index" string. Each drawn index
        // must leave that type's pool and join the library of every slot of that type, marked new,
        // both in the list and through Get_m_SkinData.
        for (int i = 0; i < 5; i++)
        {
            string _Skin = (string)Scenes.Tap("SingletonObject RandomGetSkin");
            Assert.True(_Drawn.Add(_Skin));
            int _Type = int.Parse(_Skin.Split('_')[0]);
            int _Index = int.Parse(_Skin.Split('_')[1]);
            Assert.DoesNotContain(_Index, Local.Over_SkinData_List[_Type].Over_Library);
            // The test takes the slot count as 19, and every slot whose Type matches the drawn
            // type must receive the skin.
            var _Slots = Enumerable.Range(0, 19).Where(j => Local.m_SkinData_List[j].Type == _Type).ToList();
            foreach (int j in _Slots)
            {
                Assert.Contains(_Index, Local.m_SkinData_List[j].m_Library);
                Assert.Equal(1, Local.m_SkinData_List[j].IsNew);
                Assert.Contains(_Index, Local.Get_m_SkinData(j).m_Library);
            }
            // Opening the category of the first matching slot must show an active button for the
            // drawn index.
            Tap("SkinMenu ShowSkinBtn " + _Slots[0]);
            Assert.Contains(Find<SkinMenu>().SkinButton_Arr, _Button => _Button.gameObject.activeSelf && _Button.Index == _Index);
        }
    }

    [Fact]
    public void Draw_TypeWhosePoolRunsEmptyLeavesTypeList()
    {
        Scenes.Start();
        // A pool of one skin and a type list holding only type 4 make the draw deterministic: it
        // returns "4_5", and with type 4's pool now empty, type 4 is dropped from the list.
        Local.Over_SkinData_List[4].Over_Library = new List<int> { 5 };
        Local.Type_List = new List<int> { 4 };
        Assert.Equal("4_5", Scenes.Tap("SingletonObject RandomGetSkin"));
        Assert.Empty(Local.Type_List);
    }

    [Fact]
    public void DonationReward_UnlocksTheDonateSkinsAndSavesTheFlag()
    {
        Scenes.Start();
        Tap("SingletonObject SetDonateKing");
        Assert.Equal(1, ObscuredPrefs.GetInt("DonateKing"));
        // Pairs of (type, index); each one is checked in the first slot whose Type matches, found
        // with FindIndex.
        var _Donate = new[] { (1, 15), (2, 32), (4, 11), (5, 40), (6, 29), (8, 59), (12, 32), (13, 17) };
        foreach (var (_Type, _Index) in _Donate)
        {
            int _Slot = Local.m_SkinData_List.FindIndex(_Data => _Data.Type == _Type);
            Assert.Contains(_Index, Local.Get_m_SkinData(_Slot).m_Library);
        }
    }

    [Fact]
    public void BuffItems_AddAndUseChangeTheSavedCount()
    {
        Scenes.Start();
        Tap("SingletonObject AddBuffItem 3");
        Tap("SingletonObject UseBuffItem");
        // 3 added and 1 used leaves 2, and the second Start reloads that same count.
        Assert.Equal(2, (int)Local.Buff_Item);
        Scenes.Start();
        Assert.Equal(2, (int)Local.Buff_Item);
    }

    [Fact]
    public void DressUp_TapDressesMarksMirrorsAndIsWornAtNextStart()
    {
        Scenes.Start();
        Tap("SkinMenu ShowSkinBtn 3");
        var _Buttons = Find<SkinMenu>().SkinButton_Arr;
        // Category 3 shows three active buttons, for indexes 0, 1 and 9, and the first is marked
        // selected before any tap.
        Assert.Equal(new[] { 0, 1, 9 }, _Buttons.Where(_Button => _Button.gameObject.activeSelf).Select(_Button => _Button.Index));
        Assert.True(_Buttons[0].Select_Img.activeSelf);

        // One tap on the button for index 1 dresses slot 3 with sprite "1" and saves 1 as its
        // current skin. It also moves the selection mark to the second button and plays the "更衣"
        // clip.
        Tap("SkinButton1 Click");
        var _Skin = Find<PlayerSkinControl>().Skin_Arr[3];
        Assert.Equal("1", _Skin.Skin.sprite.name);
        Assert.True(_Skin.gameObject.activeSelf);
        Assert.Equal(1, Local.Get_m_SkinData(3).m_Currnet);
        Assert.Equal(new[] { false, true, false }, _Buttons.Take(3).Select(_Button => _Button.Select_Img.activeSelf));
        Assert.Contains(Find<AudioControl>().Audio_Source.Played, _Clip => _Clip.name == "更衣");

        // Tapping the same button again flips the sprite instead and saves Dir as -1; the next
        // Start restores both the sprite and the flip.
        Tap("SkinButton1 Click");
        Assert.True(_Skin.Skin.flipX);
        Assert.Equal(-1, Local.Get_m_SkinData(3).Dir);

        Scenes.Start();
        _Skin = Find<PlayerSkinControl>().Skin_Arr[3];
        Assert.Equal("1", _Skin.Skin.sprite.name);
        Assert.True(_Skin.Skin.flipX);
    }

    [Fact]
    public void DressUp_NoneKeepsHairEarsAndUnderwearAndHidesTheRest()
    {
        Scenes.Start();
        var _Control = Find<PlayerSkinControl>();
        Assert.False(_Control.Skin_Arr[0].gameObject.activeSelf);
        // Passes -1 for slot 3 with a list of five slots. Slots 13 and 18 stay on sprite "0" and
        // 10 and 11 show the underwear sprites, all active. Slot 3 itself is hidden and its saved
        // current skin becomes -1.
        _Control.SetSkin(3, -1, new[] { 13, 18, 10, 11, 3 });
        var _Shown = new[] { 13, 18, 10, 11 }.Select(i => _Control.Skin_Arr[i]);
        Assert.Equal(new[] { "0", "0", "underwear", "panties" }, _Shown.Select(_Skin => _Skin.Skin.sprite.name));
        Assert.All(_Shown, _Skin => Assert.True(_Skin.gameObject.activeSelf));
        Assert.False(_Control.Skin_Arr[3].gameObject.activeSelf);
        Assert.Equal(-1, Local.Get_m_SkinData(3).m_Currnet);
    }

    [Fact]
    public void Panel_OpenAndCloseEndAtTheirPositions()
    {
        Scenes.Start();
        var _Control = Find<PlayerSkinControl>();
        // Two seconds of frames let each move finish: Open ends at y 0.63 with the component
        // disabled, and Close ends at y -0.67.
        Tap("PlayerSkinControl Open");
        Assert.Equal(new Vector3(0, 0.63f, 0), _Control.transform.position);
        Assert.False(_Control.enabled);
        Tap("PlayerSkinControl Close");
        Assert.Equal(new Vector3(0, -0.67f, 0), _Control.transform.position);
    }

    [Fact]
    public void Settings_MusicAndSoundToggleWithTheirImagesAndMuteTheButtonSound()
    {
        Scenes.Start();
        Tap("SetupPage ShowPage");
        var _Page = Find<SetupPage>();
        var _Bgm = Find<BGMControl>();
        var _Se = Find<AudioControl>();
        Assert.True(_Page.BGM_OpenImage.activeSelf && _Page.SE_OpenImage.activeSelf);

        // Each ChangeBGM_Status toggles Status between 0 and 1; mute follows it and the open and
        // close images swap.
        Tap("SetupPage ChangeBGM_Status");
        Assert.Equal(1, _Bgm.Status);
        Assert.True(_Bgm.Audio_Source.mute);
        Assert.True(_Page.BGM_CloseImage.activeSelf && !_Page.BGM_OpenImage.activeSelf);
        Tap("SetupPage ChangeBGM_Status");
        Assert.Equal(0, _Bgm.Status);
        Assert.False(_Bgm.Audio_Source.mute);
        Assert.True(_Page.BGM_OpenImage.activeSelf && !_Page.BGM_CloseImage.activeSelf);

        Tap("SetupPage ChangeSE_Status");
        Assert.Equal(1, _Se.Status);
        Assert.True(_Page.SE_CloseImage.activeSelf && !_Page.SE_OpenImage.activeSelf);
        // With sound off, a button tap such as SetChinese adds no played clip; once sound is back
        // on, SetEnglish plays the button clip.
        int _Played = _Se.Audio_Source.Played.Count;
        Tap("SetupPage SetChinese");
        Assert.Equal(_Played, _Se.Audio_Source.Played.Count);
        Tap("SetupPage ChangeSE_Status");
        Tap("SetupPage SetEnglish");
        Assert.Equal("按鈕音", _Se.Audio_Source.Played.Last().name);

        // LinkToGame 1 prints the second entry of Link_Arr.
        Assert.Contains(_Page.Link_Arr[1], Output(() => Tap("SetupPage LinkToGame 1")));
        Tap("SetupPage HidePage");
        Assert.False(_Page.gameObject.activeSelf);
    }

    [Fact]
    public void Settings_RemoveAdsKeepsAdsUnpaidAndRemovesThemPaid()
    {
        Scenes.Start();
        Tap("SetupPage ShowPage");
        var _Ads = Find<AdsControl>();
        // While Paid is false, RemoveAds leaves the ads and the banner in place. Only after the
        // test sets Paid does the same tap remove them and hide the banner.
        Tap("SetupPage RemoveAds");
        Assert.False(_Ads.IsRemoveAds);
        Assert.True(Find<AdsBannerControl>().IsShowing);
        _Ads.Paid = true;
        Tap("SetupPage RemoveAds");
        Assert.True(_Ads.IsRemoveAds);
        Assert.False(Find<AdsBannerControl>().IsShowing);
    }

    [Fact]
    public void SceneChange_FadesOutSwitchesMusicAndLoadsTheScene()
    {
        Scenes.Start();
        var _Bgm = Find<BGMControl>();
        // SceneChange Play loads Play and switches the music clip within two seconds. With nothing
        // running, ChangeSceneChack goes straight back to Main and the menu music.
        Tap("SceneControl SceneChange Play");
        Assert.Equal("Play", Engine.SceneName);
        Assert.Equal("收成頁的音樂", _Bgm.Audio_Source.clip.name);
        Tap("SceneControl ChangeSceneChack");
        Assert.Equal("Main", Engine.SceneName);
        Assert.Equal("主選單音樂", _Bgm.Audio_Source.clip.name);
    }

    [Fact]
    public void SceneChange_AsksWhileAttackOrBuffRunsNoStaysYesLeaves()
    {
        Scenes.Start();
        Tap("SingletonObject AddBuffItem 1");
        Tap("SceneControl SceneChange Play");
        Tap("AutoAttack StartAutoAttack");
        // With auto attack running, ChangeSceneChack opens the dialog and stays in Play; No closes
        // the dialog without leaving.
        Tap("SceneControl ChangeSceneChack");
        var _Dialog = Find<SysDialog>();
        Assert.StartsWith("跳转场景时", _Dialog.Message_Text.text);
        Assert.Equal("Play", Engine.SceneName);
        Tap("SysDialog ClickNo");
        Assert.False(_Dialog.gameObject.activeSelf);
        Assert.Equal("Play", Engine.SceneName);

        // After 30 simulated seconds, using the buff spends the single item, and the next check
        // again opens the dialog; Yes then loads Main.
        Scenes.Run(30);
        Tap("BuffItemControl UseBuffItem");
        Assert.Equal(0, (int)Local.Buff_Item);
        Tap("SceneControl ChangeSceneChack");
        Assert.True(_Dialog.gameObject.activeSelf);
        Assert.Equal("Play", Engine.SceneName);
        Tap("SysDialog ClickYes");
        Assert.Equal("Main", Engine.SceneName);
    }

    [Fact]
    public void SceneChange_BuffWithNoItemStartsNoBuff()
    {
        Scenes.Start();
        Tap("SceneControl SceneChange Play");
        // With zero items, UseBuffItem starts no buff and leaves the count at 0 rather than below
        // it.
        Tap("BuffItemControl UseBuffItem");
        Assert.False(Find<BuffItemControl>().IsBuff());
        Assert.Equal(0, (int)Local.Buff_Item);
    }

    [Fact]
    public void MoneyPop_ShowsTheSpriteRisesFadesAndHides()
    {
        Scenes.Start();
        Tap("SceneControl SceneChange Play");
        // Calls Scenes.Tap rather than the local Tap, so the sprite is checked before any frame
        // runs. After two seconds the pop has risen 1.5 units, faded to alpha 0 and been hidden.
        Scenes.Tap("MoneyObj SetMoneyObj 1");
        var _Money = Find<MoneyObj>();
        Assert.Equal("1", _Money.Img.sprite.name);
        Vector3 _Start = _Money.transform.position;
        Scenes.Run(2);
        Assert.False(_Money.gameObject.activeSelf);
        Assert.Equal(_Start.y + 1.5f, _Money.transform.position.y, 4);
        Assert.Equal(0, _Money.Img.color.a);
    }

    [Fact]
    public void Shake_JigglesTheTargetAndSettlesItBack()
    {
        Scenes.Start();
        Tap("SceneControl SceneChange Play");
        var _Target = Obj("Target").transform;
        Vector3 _Original = _Target.localPosition;
        // A tap with no frames, then a single frame, must move the target; one second later it
        // must sit exactly at its original local position.
        Scenes.Tap("Shake ShakePlay 2");
        Engine.Frame();
        Assert.NotEqual(_Original, _Target.localPosition);
        Scenes.Run(1);
        Assert.Equal(_Original, _Target.localPosition);
    }

    [Fact]
    public void LockMask_TogglesTheMask()
    {
        Scenes.Start();
        // Each ChangeLockStatus flips the LockMask object's active state: on after the first tap,
        // off after the second.
        Tap("LockMask ChangeLockStatus");
        Assert.True(Obj("LockMask").activeSelf);
        Tap("LockMask ChangeLockStatus");
        Assert.False(Obj("LockMask").activeSelf);
    }

    [Fact]
    public void WeightedDraw_RandomTestPrintsItsThirtyDrawsAtStart()
    {
        Scenes.Start();
        // A RandomTest added after Start runs on the next frame, which Output captures; the 30
        // messages are counted by splitting the text on the message.
        var _Test = new GameObject("RandomTest").AddComponent<RandomTest>();
        _Test.RandomList = new List<RandomObject> { new RandomObject { Weight = 1 }, new RandomObject { Weight = 5 } };
        string _Text = Output(Engine.Frame);
        Assert.Equal(30, _Text.Split("這次取的隨機值").Length - 1);
    }

    [Fact]
    public void WeightedDraw_ShortListsComeBackAsTheyAreAndWeightWins()
    {
        var _List = new List<RandomObject> { new RandomObject { Weight = 100 }, new RandomObject { Weight = 0 } };
        // Counts 2, the list size, and 0 both return the same list instance rather than a new
        // draw.
        Assert.Same(_List, RandomHelper.GetRandomList(_List, 2));
        Assert.Same(_List, RandomHelper.GetRandomList(_List, 0));
        // With weights 100 and 0, a single draw picks the first object more than 900 times in
        // 1000; afterwards the second object's Index is 1.
        int _Heavy = Enumerable.Range(0, 1000).Count(i => RandomHelper.GetRandomList(_List, 1)[0] == _List[0]);
        Assert.True(_Heavy > 900);
        Assert.Equal(1, _List[1].Index);
    }

    [Fact]
    public void FocusAndPause_SetTheFrameRate()
    {
        Scenes.Start();
        // The bool argument is parsed from the tapped line. Pausing or losing focus sets
        // targetFrameRate to 0; resuming or regaining focus sets it to 60.
        Tap("SingletonObject OnApplicationPause true");
        Assert.Equal(0, Application.targetFrameRate);
        Tap("SingletonObject OnApplicationPause false");
        Assert.Equal(60, Application.targetFrameRate);
        Tap("SingletonObject OnApplicationFocus false");
        Assert.Equal(0, Application.targetFrameRate);
        Tap("SingletonObject OnApplicationFocus true");
        Assert.Equal(60, Application.targetFrameRate);
    }
}
