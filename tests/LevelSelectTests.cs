/*
 * Drives the level map through GameRunner as a player would: each test starts a fresh world, edits
 * the profile before the map is built, clicks buttons by name, then checks both the texts shown
 * and the PlayerData fields the clicks change. OpenMap is the only way in, so every map is built
 * from an edited profile. Later edits to the returned profile take effect on the next tile click,
 * which lets one test walk through several cases in turn. TextOf, Shown and AssertTile read only
 * active objects found by name, and each test ends by checking that the log holds no exception
 * line.
 */
using System;
using Common.Language;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 4 to 7 and the tutorial's SelectLevel and StartLevel steps: the level map, a tile's click,
/// the level info panel (begin, reset) and unlocking a level with keys, diamonds or materials.
/// Levels (LevelPassData): 1, 2, 4 open; 3 and 6 by keys (2 and 3, else 20 and 30 diamonds);
/// 5 by materials and a key 11:3|12:3|10:1 (diamond prices 2, 3 and 10).
/// </summary>
public class LevelSelectTests
{
    // A fresh start, the profile set as a test needs it, then the level mode button of the main menu.
    private static PlayerData OpenMap(Action<PlayerData> setup)
    {
        // Start resets the world and the game singletons, so the profile edited next is a new one
        // and no earlier test's state leaks in.
        GameRunner.Start();
        // Edits go in before the map opens, since the map reads the profile when it is built.
        setup(DataCenter.Instance.PlayerData);
        GameRunner.Click("LevelMode_Btn", 1f);
        Assert.Equal("SelectScreen", Application.loadedLevelName);
        // Tests keep this profile and edit it between clicks; each tile click reads it again.
        return DataCenter.Instance.PlayerData;
    }

    private static string TextOf(string name)
    {
        GameObject go = GameRunner.Active(name);
        // GameObject.Find sees only active objects, so a hidden panel fails here with the current
        // screen in the message rather than as a null reference below.
        Assert.True(go != null, name + " is not shown\n" + EngineHost.Screen());
        return go.GetComponent<Text>().text;
    }

    private static bool Shown(string name)
    {
        return GameRunner.Active(name) != null;
    }

    private static void AssertTile(int level, string sprite, int stars, string keyCost)
    {
        // Tiles are the children of Content in level order, so level n is child n - 1; the
        // "Level00" + level name holds only for one-digit levels, which covers the six here.
        Transform tile = GameRunner.Active("Content").transform.GetChild(level - 1);
        Assert.Equal("Level00" + level, tile.name);
        Assert.Equal(level.ToString(), tile.Find("LevelNameText").GetComponent<Text>().text);
        // overrideSprite gives the override if set, else the sprite, so this checks the picture
        // actually shown.
        Assert.Equal(sprite, tile.GetComponent<Image>().overrideSprite.name);
        for (int i = 0; i < 3; i++)
        {
            // Stars fill from the first: with 2 stars, StarImg_0 and StarImg_1 are active and
            // StarImg_2 is not.
            Assert.Equal(i < stars, tile.Find("StarImg_" + i).gameObject.activeSelf);
        }
        // A null keyCost means the key badge must be hidden; otherwise its Num text must match, as
        // "x 2" for level 3.
        Assert.Equal(keyCost != null, tile.Find("UnlockKey").gameObject.activeSelf);
        if (keyCost != null)
        {
            Assert.Equal(keyCost, tile.Find("UnlockKey/Num").GetComponent<Text>().text);
        }
    }

    [Fact]
    public void MapShowsATilePerLevelWithStarsLocksAndKeyCostAndItsButtonsRoute()
    {
        // Levels 1 and 2 passed with 3 and 2 stars, level 3 next to unlock, 4 keys held; tiles 4
        // and 6 lie past curUnlockPass and so show the lock sprite even though level 4 needs no
        // key.
        OpenMap(p =>
        {
            p.PassInfo[1] = 3;
            p.PassInfo[2] = 2;
            p.curUnlockPass = 3;
            p.KeyNum = 4;
        });

        Assert.Equal(6, GameRunner.Active("Content").transform.childCount);
        AssertTile(1, "LevelOpen", 3, null);
        AssertTile(2, "LevelOpen", 2, null);
        AssertTile(3, "LevelOpen", 0, "x 2");
        AssertTile(4, "LevelLock", 0, null);
        AssertTile(6, "LevelLock", 0, null);
        Assert.Equal("4", TextOf("Num_Txt"));
        // The shared top bar and the tutorial's SelectLevel hint come up with the map.
        Assert.True(Shown("Common2Panel") && Shown("TS_SelectLevel"));

        // Each top-bar button opens its own panel; the diamond button must also set the shop to
        // its money page.
        GameRunner.Click("Key_Btn");
        Assert.Contains("当前拥有钥匙：4", TextOf("Content_Txt"));
        GameRunner.Click("Sure_Btn");
        GameRunner.Click("Backpack_Btn");
        Assert.True(Shown("BagUIPanel"));
        GameRunner.Click("Back_Btn");
        GameRunner.Click("Diamond_Btn");
        Assert.True(Shown("ShopPanel"));
        Assert.Equal(EnumDataDef.ShopType.Money, DataCenter.Instance.CurShopType);
        GameRunner.Click("Back_Btn");

        // Back in the hall and on the map again: the map is built anew, not added to.
        GameRunner.Click("BackToHall_Btn", 1f);
        Assert.Equal("MainScreen", Application.loadedLevelName);
        Assert.False(Shown("SelectPanel"));
        GameRunner.Click("LevelMode_Btn", 1f);
        // Still 6 tiles after reopening; a map appended to its old tiles would have 12.
        Assert.Equal(6, GameRunner.Active("Content").transform.childCount);
        AssertTile(1, "LevelOpen", 3, null);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void EachKindOfTileOpensItsPanel()
    {
        // Levels 1, 2 and 4 passed, level 3 set back to -1 (locked) and curUnlockPass 5, so tiles
        // 6, 3, 5 and 2 each take a different branch.
        PlayerData data = OpenMap(p =>
        {
            for (int i = 1; i <= 4; i++)
            {
                p.PassInfo[i] = 1;
            }
            p.PassInfo[3] = -1;
            p.curUnlockPass = 5;
        });

        // A tile past curUnlockPass only shows a tip naming the level to clear first.
        GameRunner.Click("Level006");
        Assert.Equal("请通关第 5 关", TextOf("Content_Txt"));
        GameRunner.Click("Sure_Btn");

        GameRunner.Click("Level003");
        Assert.True(Shown("UnlockKeyPanel") && !Shown("LevelInfoPanel"));
        // Clicking a key-locked tile makes it the current unlock level, here moving curUnlockPass
        // back from 5 to 3.
        Assert.Equal(3, data.curUnlockPass);
        GameRunner.Click("Clock_Btn");
        Assert.False(Shown("UnlockKeyPanel"));

        // Level 5 is unlocked by materials, so it opens the unlock panel, not the info panel.
        GameRunner.Click("Level005");
        Assert.Equal("第5关", TextOf("TxtLevelName_Txt"));
        GameRunner.Click("Close_Btn");
        Assert.False(Shown("UnlockLevelPanel"));

        // Owning role 1 opens a material level at once.
        data.RoleIdDic.Add(1, 101);
        GameRunner.Click("Level005");
        Assert.False(Shown("UnlockLevelPanel"));
        Assert.Equal("第5关", TextOf("Level_Txt"));
        GameRunner.Click("Close_Btn");

        // Opening a level's info records the level and switches the mode to Chase, whatever mode
        // was set before.
        data.curGameMode = EnumDataDef.GameMode.Classic;
        GameRunner.Click("Level002");
        Assert.Equal("第2关", TextOf("Level_Txt"));
        Assert.Equal(2, data.curGameLevel);
        Assert.Equal(EnumDataDef.GameMode.Chase, data.curGameMode);
        // Five attempts a day show for an untouched level, and the info panel moves the tutorial
        // from its SelectLevel step to StartLevel.
        Assert.Equal("挑战次数:今天剩余<color=yellow>5</color>次", TextOf("PlayLevelTimeCount_Txt"));
        Assert.Equal("至少杀怪<color=yellow>10</color>只", TextOf("PassCondInfo2_Txt"));
        Assert.True(Shown("TS_StartLevel") && !Shown("TS_SelectLevel"));
        GameRunner.Click("Close_Btn");

        // A level with more drops after one with fewer shows all of its drops.
        data.PassInfo[3] = 0;
        // 0 means unlocked but not passed, so level 3 now opens; its drop slots are filled after
        // level 2's, and must show a third drop with no fourth left over.
        GameRunner.Click("Level003");
        Assert.True(Shown("PropImg003_Btn") && !Shown("DropItem004"));
        // The first drop's icon is checked by sprite name to show the slots were refilled for this
        // level.
        Assert.Equal("13", GameRunner.Active("PropImg001_Btn").transform.Find("Icon_Img").GetComponent<Image>().overrideSprite.name);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void BeginSpendsEnergyAndAnAttemptAndReachesGameScreen()
    {
        PlayerData data = OpenMap(p => { });
        GameRunner.Click("Level001");
        // The short wait reads the state after spending but before the scene change.
        GameRunner.Click("BeginBtn_Btn", 0.1f);

        // Stamina drops to 9 at once while the EventSystem is off, so no second click lands during
        // the change; the tutorial is marked finished and its panel closed.
        Assert.Equal(9, data.PhysicalNum);
        Assert.False(Shown("EventSystem"));
        Assert.True(data.FinishTutorial);
        Assert.False(Shown("TutorialPanel"));
        EngineHost.Wait(1.5f);
        // Once GameScreen loads, today's attempts for level 1 have gone from 5 to 4 and input is
        // back on.
        Assert.Equal("GameScreen", Application.loadedLevelName);
        Assert.Equal(4, data.ChallengeTimesInfo[1]);
        Assert.True(Shown("EventSystem") && !Shown("SelectPanel"));
        GameRunner.AssertNoException();
    }

    [Fact]
    public void BeginWithoutEnoughStaminaOrAttemptsShowsATipInstead()
    {
        // Level 3 is open with 5 attempts but 1 stamina, against the 2 it costs.
        PlayerData data = OpenMap(p =>
        {
            p.PassInfo[1] = 1;
            p.PassInfo[2] = 1;
            p.PassInfo[3] = 0;
            p.curUnlockPass = 4;
            p.PhysicalNum = 1;
        });

        // Level 3 takes 2 stamina.
        GameRunner.Click("Level003");
        GameRunner.Click("BeginBtn_Btn", 1.5f);
        // The stamina tip shows and nothing is spent: stamina stays 1 and attempts stay 5.
        Assert.Equal(UILanguage.Physics_Unenough, TextOf("Content_Txt"));
        Assert.Equal("SelectScreen", Application.loadedLevelName);
        Assert.Equal(1, data.PhysicalNum);
        Assert.Equal(5, data.ChallengeTimesInfo[3]);
        GameRunner.Click("Sure_Btn");

        // Now stamina suffices but attempts are 0: the attempts tip shows and stamina is not
        // taken, staying 10.
        data.PhysicalNum = 10;
        data.ChallengeTimesInfo[3] = 0;
        GameRunner.Click("Level003");
        GameRunner.Click("BeginBtn_Btn", 1.5f);
        Assert.Equal(UILanguage.Challenge_Tip, TextOf("Content_Txt"));
        Assert.Equal("SelectScreen", Application.loadedLevelName);
        Assert.Equal(10, data.PhysicalNum);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void ResetRefillsAttemptsForDiamondsElseOpensTheShop()
    {
        PlayerData data = OpenMap(p =>
        {
            p.ChallengeTimesInfo[1] = 0;
            p.DiamondNum = 12;
        });

        GameRunner.Click("Level001");
        // The reset costs 10: 12 - 10 = 2 diamonds remain, attempts return to 5 and the reset
        // button hides.
        Assert.Equal("10重置", TextOf("diagond_Txt"));
        GameRunner.Click("Reset_Btn");
        Assert.Equal(2, data.DiamondNum);
        Assert.Equal(5, data.ChallengeTimesInfo[1]);
        Assert.False(Shown("Reset_Btn"));
        Assert.Equal("挑战次数:今天剩余<color=yellow>5</color>次", TextOf("PlayLevelTimeCount_Txt"));
        GameRunner.Click("Close_Btn");

        // With 2 diamonds against 10, the reset opens the shop and changes neither count.
        data.ChallengeTimesInfo[1] = 0;
        GameRunner.Click("Level001");
        GameRunner.Click("Reset_Btn");
        Assert.True(Shown("ShopPanel"));
        Assert.Equal(2, data.DiamondNum);
        Assert.Equal(0, data.ChallengeTimesInfo[1]);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void KeyUnlockTakesKeysElseDiamondsElseOpensTheShop()
    {
        // Level 3 costs 2 keys or 20 diamonds; 1 key and 5 diamonds cover neither.
        PlayerData data = OpenMap(p =>
        {
            p.PassInfo[1] = 1;
            p.PassInfo[2] = 1;
            p.curUnlockPass = 3;
            p.KeyNum = 1;
            p.DiamondNum = 5;
        });

        GameRunner.Click("Level003");
        // Short of keys, the alert offers the diamond price; confirming with 5 of 20 diamonds
        // opens the shop and leaves the level at -1.
        Assert.Equal("钥匙不足，可花费20钻石解锁", TextOf("Alert1_Txt"));
        GameRunner.Click("Sure_Btn");
        Assert.True(Shown("ShopPanel") && !Shown("LevelInfoPanel"));
        Assert.Equal(-1, data.PassInfo[3]);
        GameRunner.Click("Back_Btn");

        // With 25 diamonds the same confirm takes 20, leaving 5, keeps the one key, sets the level
        // to 0 and opens its info panel.
        data.DiamondNum = 25;
        GameRunner.Click("Level003");
        GameRunner.Click("Sure_Btn");
        Assert.Equal(1, data.KeyNum);
        Assert.Equal(5, data.DiamondNum);
        Assert.Equal(0, data.PassInfo[3]);
        Assert.Equal("第3关", TextOf("Level_Txt"));
        GameRunner.Click("Close_Btn");

        // Locked again with 5 keys: keys are used before diamonds, 5 - 2 = 3 keys, diamonds stay
        // 5, and the top bar's key count is refreshed to 3.
        data.PassInfo[3] = -1;
        data.KeyNum = 5;
        GameRunner.Click("Level003");
        Assert.Equal("解锁需要2把钥匙", TextOf("Alert1_Txt"));
        GameRunner.Click("Sure_Btn");
        Assert.Equal(3, data.KeyNum);
        Assert.Equal(5, data.DiamondNum);
        Assert.Equal(0, data.PassInfo[3]);
        Assert.Equal("3", TextOf("Num_Txt"));

        // The level unlocked here starts in level mode, whatever mode was played before.
        data.curGameMode = EnumDataDef.GameMode.Classic;
        GameRunner.Click("BeginBtn_Btn", 1.5f);
        Assert.Equal(EnumDataDef.GameMode.Chase, data.curGameMode);
        Assert.Equal("GameScreen", Application.loadedLevelName);
        Assert.Equal(3, data.curGameLevel);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void MaterialUnlockPaysMaterialsOrNamesTheShortage()
    {
        // Levels 1 to 4 passed; materials 11 and 12 held at 4 and 5 against 3 each, and 2 keys
        // against 1.
        PlayerData data = OpenMap(p =>
        {
            for (int i = 1; i <= 4; i++)
            {
                p.PassInfo[i] = 1;
            }
            p.curUnlockPass = 5;
            p.MaterialsInfo[11] = 4;
            p.MaterialsInfo[12] = 5;
            p.KeyNum = 2;
        });

        GameRunner.Click("Level005");
        // The first cost item shows the 3 needed; a fourth item stays hidden since level 5 has
        // three costs.
        Assert.Equal("3", GameRunner.Active("LevelItem1_Btn").transform.Find("Info_Txt").GetComponent<Text>().text);
        Assert.False(Shown("LevelItem4_Btn"));
        // With every cost covered the panel offers Play, not the diamond Unlock.
        Assert.True(Shown("Play_Btn") && !Shown("Unlock_Btn"));
        // Play takes exactly the costs, 4 - 3 = 1, 5 - 3 = 2 and 2 - 1 = 1 key, and goes straight
        // to the level info.
        GameRunner.Click("Play_Btn");
        Assert.Equal(1, data.MaterialsInfo[11]);
        Assert.Equal(2, data.MaterialsInfo[12]);
        Assert.Equal(1, data.KeyNum);
        Assert.Equal(0, data.PassInfo[5]);
        Assert.Equal("第5关", TextOf("Level_Txt"));
        Assert.False(Shown("UnlockLevelPanel"));
        GameRunner.Click("Close_Btn");

        // Short of materials (1 and 2 of 3) and of the key: 2*2 + 1*3 + 1*10 = 17 diamonds would do, 16 do not.
        data.PassInfo[5] = -1;
        data.DiamondNum = 16;
        data.KeyNum = 0;
        GameRunner.Click("Level005");
        // The button price counts only what is short, not the full costs.
        Assert.Equal("17激活", TextOf("Buy_Txt"));
        // With 16 diamonds the tip shows and the level, diamonds and materials stay as they were.
        GameRunner.Click("Unlock_Btn");
        Assert.Equal(UILanguage.Diamond_UnEnough, TextOf("Content_Txt"));
        Assert.Equal(-1, data.PassInfo[5]);
        Assert.Equal(16, data.DiamondNum);
        Assert.Equal(1, data.MaterialsInfo[11]);

        // 17 diamonds pay what is short, and no count is left below 0.
        data.DiamondNum = 20;
        // Sure closes the earlier tip; the unlock then leaves 20 - 17 = 3 diamonds, and material
        // 12, short by 1, ends at 0 along with the keys.
        GameRunner.Click("Sure_Btn");
        GameRunner.Click("Unlock_Btn");
        Assert.Equal(0, data.PassInfo[5]);
        Assert.Equal(3, data.DiamondNum);
        Assert.Equal(0, data.MaterialsInfo[12]);
        Assert.Equal(0, data.KeyNum);
        GameRunner.AssertNoException();
    }
}
