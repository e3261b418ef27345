/*
 * Groups the enums shared across the game: names of UI panels, audio clips and effects that are
 * matched to resources by their text, plus item, role, prop, mode and damage kinds. Members of
 * UI_NAME, AUDIO and EFFECT become resource names through ToString, as EffectManager does for
 * EFFECT under Prefabs/Effect/. Renaming such a member without renaming its resource makes the
 * load fail.
 */
namespace EnumDataDef
{
    /// <summary>
    /// 界面名，与 Prefabs/UI/ 下的预制体同名
    /// </summary>
    public enum UI_NAME
    {
        MainPanel,
        MainInterface,
        MainSceneBGPanel,
        CharaHeadUI,
        CommonPanel,
        Common2Panel,
        AlertUIPanel,
        SelectPanel,
        LevelInfoPanel,
        UnlockKeyPanel,
        UnlockLevelPanel,
        GamePanel,
        PropPanel,
        PausePanel,
        ResurrectionPanel,
        VictoryPanel,
        DamageUIPanel,
        TutorialPanel,
        ShopPanel,
        BagUIPanel,
        LuckDrawPanel,
        SystemPanel,
        AboutUsPanel,
        ShowCharacterPanel,
        GainCharacterPanel,
        SkillUpgrade,
        GiftPackage,
        PaymentPanel,
        FirstBuy,
        FreeGiftPanel,
        ChongGuanPanel,
        WanShengPanel,
        SprintPanel,
        ExchangeUIPanel,
        QuitGameUIPanel
    }

    /// <summary>
    /// 音效名，与 Audio/ 下的音频同名
    /// </summary>
    public enum AUDIO
    {
        PrimaryMenu,
        Button,
        Button2,
        Button3,
        Button4,
        Prompt,
        Pause,
        Reciprocal,
        LuckDraw,
        Success,
        Fail,
        Resurrection,
        Coin,
        Coin2,
        Coin3,
        Jump,
        Injured,
        Injured2,
        Attack1,
        Attack1_1,
        Attack1_2,
        Attack1_3,
        Attack2_1,
        Attack2_2,
        Attack2_3,
        Attack3_1,
        Attack3_2,
        Attack3_3,
        Continued,
        Continued2,
        Continued3,
        Continued4,
        MonsterAttackOther,
        MonsterBehit,
        Dark,
        Dong,
        Green
    }

    /// <summary>
    /// 特效名，与特效预制体同名；NAGATIVE 表示无特效
    /// </summary>
    public enum EFFECT
    {
        /// <summary>
        /// NAGATIVE is 0, the default of an unset EFFECT. EffectManager.RegisterEffect returns at
        /// once for it, so it never loads a prefab.
        /// </summary>
        NAGATIVE,
        /// <summary>
        /// Each other member's text is the prefab name EffectManager loads from Prefabs/Effect/,
        /// and it also becomes the name of the object made from that prefab.
        /// </summary>
        E_P_paodongyanchen_0001,
        E_P_hudun_0002,
        E_P_chongci_0003,
        E_P_lluodiyanchen_0004,
        E_P_erduantiao_0005,
        E_P_chuizibeiji_0006,
        E_P_chongzhuanbeiji_0007,
        E_P_bianda_0009,
        E_P_hanagongji_0020,
        E_P_hanagongji_0021,
        E_P_hanagongji_0022,
        E_P_qitiaoyanchen_0032,
        E_P_paqianghualuo_0033,
        E_P_zombill_0035,
        E_P_zombill_0036,
        E_P_zombill_0037,
        E_P_zombill_0038,
        E_P_tongguan_0040,
        E_P_feixing_0041,
        E_P_kauchang_0044,
        E_P_Zomkong_0061,
        E_P_Zomkong_0062,
        E_P_Zomkong_0063
    }

    public enum GoodItemType
    {
        Gold,
        Diamond,
        Key,
        Material,
        Prop,
        Role
    }

    /// <summary>
    /// 角色号，即 PlayerData.SelecCorrect（角色ID = 角色号 * 100 + 1）
    /// </summary>
    public enum RoleID
    {
        /// <summary>
        /// Values start at 1. By the summary's rule, HANA gives role ID 1 * 100 + 1 = 101, the same
        /// fallback GameData.Reset uses when curRoleID is 0.
        /// </summary>
        HANA = 1,
        ZOMBILL = 2,
        ZOMKONG = 3,
        ZOMGIRL = 4,
        ZOMJACK = 5,
        ZOMPET = 6,
        ZOMSON = 7
    }

    public enum AlertType
    {
        Tip,
        GoodDes,
        KeyInfo,
        UnLockKey,
        Magnet,
        Sprint
    }

    public enum SCENE_TYPE
    {
        /// <summary>
        /// Member names match scene names: GameSceneManager parses the loaded scene name with
        /// Enum.TryParse to pick its scene, and LoadingScreen is its first scene.
        /// </summary>
        LoadingScreen,
        MainScreen,
        SelectScreen,
        GameScreen
    }

    public enum GameMode
    {
        /// <summary>
        /// GameController.GameWin counts stars and unlocks the next level only when the mode is not
        /// Classic.
        /// </summary>
        Classic,
        Chase
    }

    public enum ValueOperType
    {
        /// <summary>
        /// GameData.AddOrMinusMP adds for ADD and subtracts for any other value, including Minus.
        /// </summary>
        ADD,
        Minus
    }

    /// <summary>
    /// 大道具，值为 LevelPropData 中的道具ID（也是 PlayerData.GameProp 的键）
    /// </summary>
    public enum PropType
    {
        /// <summary>
        /// These values are table IDs, not indexes from 0, so casting a PropType to int gives 2004
        /// to 2006 for lookups.
        /// </summary>
        Blood = 2004,
        MpProp = 2005,
        Sprint1K = 2006
    }

    public enum ShopType
    {
        Money,
        Package
    }

    public enum AttackDamageType
    {
        PerfectAttack,
        GreatAttack
    }

    public enum DamageType
    {
        Great
    }
}
