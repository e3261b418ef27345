/*
 * Keeps a list of callbacks for each ClassType. Watch adds a handler and creates that type's list
 * on first use, UnWatch removes it, and Notify passes one value to that type's handlers in the
 * order they were added.
 */
using System.Collections.Generic;

namespace Common.Tool.Message
{
    /// <summary>
    /// 数据变化监听：界面按 ClassType 注册回调，数据改变时 Notify 把新值发给该类型的所有回调
    /// </summary>
    public class BindingWatcher : SingletonNoMono<BindingWatcher>
    {
        private Dictionary<BindingDataBase.ClassType, List<CyMessageDelegate<object>>> mWatchers = new Dictionary<BindingDataBase.ClassType, List<CyMessageDelegate<object>>>();

        public void Watch(BindingDataBase.ClassType type, CyMessageDelegate<object> handler)
        {
            if (!mWatchers.ContainsKey(type))
            {
                mWatchers.Add(type, new List<CyMessageDelegate<object>>());
            }
            // A handler added twice is called twice, and each UnWatch removes only one copy.
            mWatchers[type].Add(handler);
        }

        public void UnWatch(BindingDataBase.ClassType type, CyMessageDelegate<object> handler)
        {
            if (mWatchers.ContainsKey(type))
            {
                mWatchers[type].Remove(handler);
            }
        }

        /// <summary>
        /// 通知该类型的所有监听者；回调中可以注册或注销监听
        /// </summary>
        public void Notify(BindingDataBase.ClassType type, object param)
        {
            if (!mWatchers.ContainsKey(type))
            {
                return;
            }
            // Copying the list lets a callback Watch or UnWatch during the loop. A handler added
            // meanwhile is first called on the next Notify.
            List<CyMessageDelegate<object>> handlers = new List<CyMessageDelegate<object>>(mWatchers[type]);
            for (int i = 0; i < handlers.Count; i++)
            {
                handlers[i](param);
            }
        }
    }
}
