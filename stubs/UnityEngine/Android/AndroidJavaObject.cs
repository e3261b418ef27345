// Stand-in for the Android activity and its billing SDK behind UnityEngine.AndroidJavaObject: the object
// UnityPlayer.currentActivity gives answers the channel questions with the game's own defaults, asks the game to show
// its quit panel (QuitGameCtr 0), quits on QuitGame, and bills: Order(action) answers unpaid, a frame later, by
// sending OnBillingFinish("<order code>@00000000000000000000") to the object UICommunicator, as UnitySendMessage
// would. Only a test's own call to AnswerPaidOnce makes the next order answer paid.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal const string ActivityClass = "com.unity3d.player.UnityPlayerActivity";
        const string UnpaidTradeId = "00000000000000000000";
        static readonly Dictionary<string, object> answers = new Dictionary<string, object>
        {
            { "LimitTimeGift", 1 }, { "EGameSpe", 0 }, { "ShowTip", 1 }, { "Buy", 1 }, { "DropA", 0 }, { "DropB", 0 },
            { "GameAct", 1 }, { "GameActStart", 1 }, { "V_Image", 0 }, { "MoreGame", 1 }, { "MoreGameStart", 1 },
            { "QuitGameCtr", 0 }, { "GameName", string.Empty }, { "DevelopersTip", string.Empty },
            { "PhoneNumTip", string.Empty }, { "Version", string.Empty }, { "StateMent", string.Empty }
        };
        internal static readonly Dictionary<int, string> orderCodes = new Dictionary<int, string>();
        static string paidTradeId;
        static AndroidMessenger messenger;
        protected string className;

        internal AndroidJavaObject(string className)
        {
            this.className = className;
        }

        // Test hook: the next Order answers paid with this trade id, once.
        public static void AnswerPaidOnce(string tradeId)
        {
            paidTradeId = tradeId;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            object answer;
            if (className != ActivityClass || !answers.TryGetValue(methodName, out answer))
            {
                throw new InvalidOperationException("No method " + className + "." + methodName);
            }
            return (T)answer;
        }

        public void Call(string methodName, params object[] args)
        {
            if (className == ActivityClass && methodName == "QuitGame")
            {
                Application.Quit();
            }
            else if (className == ActivityClass && methodName == "Order")
            {
                string code;
                orderCodes.TryGetValue((int)args[0], out code);
                string tradeId = paidTradeId ?? UnpaidTradeId;
                paidTradeId = null;
                if (messenger == null)
                {
                    GameObject go = new GameObject("AndroidActivity");
                    Object.DontDestroyOnLoad(go);
                    messenger = go.AddComponent<AndroidMessenger>();
                }
                messenger.StartCoroutine(SendLater("UICommunicator", "OnBillingFinish", code + "@" + tradeId));
            }
            else
            {
                throw new InvalidOperationException("No method " + className + "." + methodName);
            }
        }

        static IEnumerator SendLater(string objectName, string methodName, string message)
        {
            yield return null;
            GameObject receiver = GameObject.Find(objectName);
            if (receiver == null)
            {
                Debug.LogWarning("UnitySendMessage: no object named " + objectName);
                yield break;
            }
            receiver.SendMessage(methodName, message);
        }
    }
}
