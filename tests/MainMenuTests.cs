/*
 * Drives the running game through its main menu by clicking named buttons and checks which panels
 * are shown, what scene is loaded, and what the profile and audio hold afterward. GameRunner.Start
 * opens the menu. GameRunner.Active returns null for anything not shown. Changes to the profile
 * are written back through DataCenter.Instance.PlayerData before the panels are read. Each test
 * ends with AssertNoException, so an exception logged during any step fails it.
 */
using EnumDataDef;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 3, 18, 19 and 20: the main menu's buttons, the settings, the character preview and the skill upgrade.
/// </summary>
public class MainMenuTests
{
    [Fact]
    public void EachMainMenuButtonOpensItsScreen()
    {
        GameRunner.Start();
        // The buttons and panels arrays are matched by index, so both must keep the same length
        // and order.
        string[] buttons = { "System_Btn", "Character_Btn", "Shop_Btn", "FirstBuy_Btn", "SkillUpgrade_Btn", "Exchange_Btn", "LuckDraw_Btn" };
        string[] panels = { "SystemPanel", "ShowCharacterPanel", "ShopPanel", "FirstBuy", "SkillUpgrade", "ExchangeUIPanel", "LuckDrawPanel" };
        for (int i = 0; i < buttons.Length; i++)
        {
            GameRunner.Click(buttons[i]);
            Assert.True(GameRunner.Active(panels[i]) != null, buttons[i] + " did not open " + panels[i]);
        }
        // First-buy slid down from above to its place; buying closes it after sliding back.
        Assert.Equal(Vector3.zero, GameRunner.Active("FirstBuy").transform.localPosition);
        // The state checked next relies on LuckDrawPanel, opened last, still being shown after
        // FirstBuy closes.
        GameRunner.Click("Buy_Btn");
        Assert.Null(GameRunner.Active("FirstBuy"));
        // The luck draw stands in for the menu until it is closed.
        GameRunner.Click("Close_Btn");
        Assert.Null(GameRunner.Active("LuckDrawPanel"));

        // Scenes cleared from the scene service are made again.
        SingletonNoMono<SceneService>.Instance.Clear();
        // The second argument lets a second of game time pass, so the scene change has happened
        // before its name is read.
        GameRunner.Click("LevelMode_Btn", 1f);
        Assert.Equal("SelectScreen", Application.loadedLevelName);
        GameRunner.AssertNoException();

        // Before the tutorial is done only its own step, the level mode, leads on.
        GameRunner.Start();
        GameRunner.Click("Classic_Btn", 1f);
        Assert.Equal("MainScreen", Application.loadedLevelName);
        // Marking every tutorial step done changes where Classic_Btn leads, from MainScreen to
        // GameScreen.
        MonoSingleton<TutorialManager>.Instance.StartNextTutorial(ETutorialStep.FinishAll);
        GameRunner.Click("Classic_Btn", 1f);
        Assert.Equal("GameScreen", Application.loadedLevelName);
        Assert.Equal(GameMode.Classic, DataCenter.Instance.PlayerData.curGameMode);
        GameRunner.AssertNoException();
    }

    /// <summary>
    /// The exchange price rises with the count already bought: 10 at 0, 60 at 4 and 120 at 8. The
    /// counter shows the count over eight.
    /// </summary>
    [Fact]
    public void ExchangeShowsTheNextTierFromTheTableAndStopsAtTheLast()
    {
        GameRunner.Start();
        GameRunner.Click("Exchange_Btn");
        Assert.Equal("10", GameRunner.Active("Price_Txt").GetComponent<Text>().text);
        Assert.Equal("5", GameRunner.Active("EnergyCount_Txt").GetComponent<Text>().text);
        Assert.Equal("今日已兑换：0/8", GameRunner.Active("ExchangeCount_Txt").GetComponent<Text>().text);

        PlayerData data = DataCenter.Instance.PlayerData;
        data.BuyPhysicalTime = 4;
        // The panel texts are read only after the copy is written back through the PlayerData
        // setter.
        DataCenter.Instance.PlayerData = data;
        Assert.Equal("60", GameRunner.Active("Price_Txt").GetComponent<Text>().text);
        Assert.Equal("今日已兑换：4/8", GameRunner.Active("ExchangeCount_Txt").GetComponent<Text>().text);

        data.BuyPhysicalTime = 8;
        DataCenter.Instance.PlayerData = data;
        Assert.Equal("120", GameRunner.Active("Price_Txt").GetComponent<Text>().text);
        Assert.Equal("今日已兑换：8/8", GameRunner.Active("ExchangeCount_Txt").GetComponent<Text>().text);

        GameRunner.AssertNoException();
    }

    /// <summary>
    /// SetSystemFlag starts at 7. AudioEffect_Btn takes it to 3, Direction_Btn to 2, and
    /// AudioBGM_Btn to 0 and back to 2. So the toggles own the bits 4, 1 and 2 in that order, and
    /// each click flips one of them.
    /// </summary>
    [Fact]
    public void SettingsToggleFlipsItsBitIsKeptAcrossARestartAndSilencesGatedClips()
    {
        GameRunner.Start();
        PlayerData data = DataCenter.Instance.PlayerData;
        AudioManager audio = SingletonNoMono<AudioManager>.Instance;
        Assert.Equal(7, data.SetSystemFlag);
        GameRunner.Click("System_Btn");
        Assert.True(audio.IsAudioPlaying(AUDIO.Button));
        Assert.Null(GameRunner.Active("AudioEffect_Img"));
        // The sprite suffix follows the bit of value 1: _3 while it is set, _2 after Direction_Btn
        // clears it.
        Assert.Equal("UI_BTN_M_caozuo_3", GameRunner.Active("Imageup_Img").GetComponent<Image>().overrideSprite.name);

        GameRunner.Click("AudioEffect_Btn");
        Assert.Equal(3, data.SetSystemFlag);
        Assert.NotNull(GameRunner.Active("AudioEffect_Img"));

        // Sound effects off: the next button's click is silent.
        audio.StopAudio(AUDIO.Button);
        GameRunner.Click("Direction_Btn");
        Assert.Equal(2, data.SetSystemFlag);
        Assert.False(audio.IsAudioPlaying(AUDIO.Button));
        Assert.Equal("UI_BTN_M_caozuo_2", GameRunner.Active("Imageup_Img").GetComponent<Image>().overrideSprite.name);

        // Music off stops it and keeps it off; on again plays it.
        GameRunner.Click("AudioBGM_Btn");
        Assert.Equal(0, data.SetSystemFlag);
        // PlayAudio is called while the music bit is clear and the clip must stay silent. Clicking
        // AudioBGM_Btn again, not this call, starts the music.
        audio.PlayAudio(AUDIO.PrimaryMenu);
        Assert.False(audio.IsAudioPlaying(AUDIO.PrimaryMenu));
        Assert.NotNull(GameRunner.Active("AudioBGM_Img"));
        GameRunner.Click("AudioBGM_Btn");
        Assert.Equal(2, data.SetSystemFlag);
        Assert.True(audio.IsAudioPlaying(AUDIO.PrimaryMenu));

        // AboutUs_Btn replaces the system panel rather than opening over it.
        GameRunner.Click("AboutUs_Btn");
        Assert.NotNull(GameRunner.Active("AboutUsPanel"));
        Assert.Null(GameRunner.Active("SystemPanel"));

        // After the restart the saved flag of 2 must come back, along with the panel images and
        // the silent click that go with it.
        GameRunner.Restart();
        Assert.Equal(2, DataCenter.Instance.PlayerData.SetSystemFlag);
        GameRunner.Click("System_Btn");
        Assert.False(SingletonNoMono<AudioManager>.Instance.IsAudioPlaying(AUDIO.Button));
        Assert.NotNull(GameRunner.Active("AudioEffect_Img"));
        Assert.Null(GameRunner.Active("AudioBGM_Img"));
        Assert.Equal("UI_BTN_M_caozuo_2", GameRunner.Active("Imageup_Img").GetComponent<Image>().overrideSprite.name);
        GameRunner.AssertNoException();
    }

    /// <summary>
    /// The preview camera renders into the texture shown by the panel's RawImage. So a model is
    /// seen only if it is active and its layer is in the camera's cullingMask.
    /// </summary>
    [Fact]
    public void CharacterPanelShowsTheSelectedRoleAndFollowsItsChange()
    {
        GameRunner.Start();
        GameRunner.Click("Character_Btn");
        GameObject root = GameRunner.Active("RenderTexRoot");
        Camera camera = root.GetComponent<Camera>();
        Assert.Same(camera.targetTexture, GameRunner.Active("ShowCharacterPanel").transform.Find("RawImage").GetComponent<RawImage>().texture);
        // The new profile's role is 2 (201, M_zbdimo), on the layer the preview camera sees, facing it.
        GameObject model = root.transform.Find("M_zbdimo/M_zbdimo").gameObject;
        Assert.True(model.activeInHierarchy);
        // (1 << layer) selects the layer's bit. For example, layer 8 gives 256, which must be set
        // in the mask.
        Assert.NotEqual(0, camera.cullingMask & (1 << model.layer));
        Assert.Equal(180f, model.transform.eulerAngles.y, 3);

        PlayerData data = DataCenter.Instance.PlayerData;
        // Changing SelecCorrect while the panel is open hides the current model and shows the
        // newly chosen role's model.
        data.SelecCorrect = 3;
        DataCenter.Instance.PlayerData = data;
        Assert.False(model.activeSelf);
        Assert.True(root.transform.Find("M_Zomkong/M_Zomkong").gameObject.activeInHierarchy);

        GameRunner.Click("Back_Btn");
        Assert.Null(GameRunner.Active("ShowCharacterPanel"));
        // Back removes the whole preview root, not just the panel.
        Assert.Null(GameRunner.Active("RenderTexRoot"));
        data.SelecCorrect = 1;
        DataCenter.Instance.PlayerData = data;

        GameRunner.Click("Character_Btn");
        root = GameRunner.Active("RenderTexRoot");
        Assert.True(root.transform.Find("M_hana/M_hana").gameObject.activeInHierarchy);
        // M_Zomkong is missing after reopening, which shows the root was rebuilt for role 1 rather
        // than shown again as before.
        Assert.Null(root.transform.Find("M_Zomkong/M_Zomkong"));
        GameRunner.AssertNoException();
    }

    [Fact]
    public void SkillUpgradeShowsFortyItemsAndClosesWithoutHanging()
    {
        GameRunner.Start();
        GameRunner.Click("SkillUpgrade_Btn");
        Transform container = GameRunner.Active("SkillContainer").transform;
        // The items are named SkillItem1 to SkillItem40, one based, as the (i + 1) in the loop
        // below expects.
        Assert.Equal(40, container.childCount);
        for (int i = 0; i < 40; i++)
        {
            Assert.True(container.Find("SkillItem" + (i + 1)).gameObject.activeSelf);
        }

        GameRunner.Click("Upgrade_Btn");
        // Upgrade_Btn must write a log line with the success text that ends with the last item's
        // name.
        Assert.Contains(EngineHost.Log, line => line.Contains("升级成功") && line.EndsWith("SkillItem40"));
        GameRunner.Click("GiftPackage_Btn");
        Assert.NotNull(GameRunner.Active("GiftPackage"));
        GameRunner.Click("Back_Btn");
        Assert.Null(GameRunner.Active("GiftPackage"));

        GameRunner.Click("Close_Btn");
        Assert.Null(GameRunner.Active("SkillUpgrade"));
        GameRunner.Click("SkillUpgrade_Btn");
        Assert.NotNull(GameRunner.Active("SkillUpgrade"));
        // Reopening must still give 40 children, so building the list again adds no duplicates.
        Assert.Equal(40, GameRunner.Active("SkillContainer").transform.childCount);
        GameRunner.AssertNoException();
    }
}
