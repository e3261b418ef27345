/*
 * Keeps the game's Chinese interface text as constants; entries with {0} or {1} are format
 * templates, and the comment above each one describes its slots.
 */
namespace Common.Language
{
    /// <summary>
    /// 界面文字
    /// </summary>
    public class UILanguage
    {
        /// <summary>
        /// Tips for a used-up daily challenge count and for too few diamonds, gold or stamina.
        /// </summary>
        public const string Challenge_Tip = "今日挑战次数已用完";
        public const string Diamond_UnEnough = "钻石不足";
        public const string Gold_Unenough = "金币不足";
        public const string Physics_Unenough = "体力不足";
        //{0} 已兑换次数 {1} 每日兑换上限
        public const string ExchangeCount = "今日已兑换：{0}/{1}";
        //{0} 解锁需要的钻石
        public const string KeyDescription = "钥匙不足，可花费{0}钻石解锁";
        public const string KeyLock_Level = "解锁关卡";
        public const string KeyLock_Sure = "解 锁";
        //{0} 解锁需要的钥匙
        public const string KeyNeed = "解锁需要{0}把钥匙";
        //{0} 当前拥有的钥匙
        public const string KeyOwnNow = "当前拥有钥匙：{0}";
    }
}
