// Stand-in for the Android classes the game reaches through UnityEngine.AndroidJavaClass: UnityPlayer gives the
// activity (currentActivity, see AndroidJavaObject), and the billing SDK's OrderItemMap records each action's order code.
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
            {
                return (T)(object)new AndroidJavaObject(ActivityClass);
            }
            throw new InvalidOperationException("No field " + className + "." + fieldName);
        }

        // OrderItemMap.SetOrderUnit(action, name, desc, orderCode, price).
        public void CallStatic(string methodName, params object[] args)
        {
            if (className == "com.Unity.Purchase.OrderItemMap" && methodName == "SetOrderUnit")
            {
                orderCodes[(int)args[0]] = (string)args[3];
                return;
            }
            throw new InvalidOperationException("No method " + className + "." + methodName);
        }
    }
}
