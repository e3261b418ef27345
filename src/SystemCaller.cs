/*
 * Bridges game code to the Android side through Unity's AndroidJavaClass and AndroidJavaObject.
 * The constructor gets the current activity from UnityPlayer and also creates a separate
 * order-list class. Nearly every other method calls one method by name on that activity and
 * returns its int or string result, so each name must exist there with a matching return type.
 * QuitGame and OrderItem check the activity for null first, and SetupOrderList checks the
 * order-list class.
 */
using UnityEngine;
using System;

public class SystemCaller : SingletonNoMono<SystemCaller>
{
    /// <summary>
    /// The UnityPlayer class, used only to fetch currentActivity in the constructor.
    /// </summary>
    AndroidJavaClass mJavaClass;
    /// <summary>
    /// The current activity; every query and command in this class is a method call on it.
    /// </summary>
    AndroidJavaObject mJavaObject;
    /// <summary>
    /// Class whose static SetOrderUnit receives order entries from SetupOrderList.
    /// </summary>
    AndroidJavaClass mOrderListClass;
    public SystemCaller()
    {
        mJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mJavaObject = mJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        mOrderListClass = new AndroidJavaClass("com.Unity.Purchase.OrderItemMap");
    }

    /// <summary>
    /// 是否是限时礼包
    /// </summary>
    /// <returns></returns>
    public int LimitGift_Function()
    {
        // The starting value is replaced by whatever the Java LimitTimeGift call returns; the
        // query methods below follow the same pattern.
        int giftType = 1;
        giftType = mJavaObject.Call<int>("LimitTimeGift");
        return giftType;
    }

    /// <summary>
    /// 渠道号
    /// </summary>
    /// <returns></returns>
    public int EGameSpe_Function()
    {
        int chanelNum = 0;
        chanelNum = mJavaObject.Call<int>("EGameSpe");
        return chanelNum;
    }

    /// <summary>
    /// 获取游戏名
    /// </summary>
    /// <returns></returns>
    public string GameName_Function()
    {
        string gameName = string.Empty;
        gameName = mJavaObject.Call<string>("GameName");
        return gameName;
    }

    public string Developers_Function()
    {
        string name = string.Empty;
        name = mJavaObject.Call<string>("DevelopersTip");
        return name;
    }

    public string PhoneNum_Function()
    {
        string phoneNum = string.Empty;
        phoneNum = mJavaObject.Call<string>("PhoneNumTip");
        return phoneNum;
    }

    public string Version_Function()
    {
        string version = string.Empty;
        version = mJavaObject.Call<string>("Version");
        return version;
    }

    public int ShowTip_Function()
    {
        int isTip = 1;
        isTip = mJavaObject.Call<int>("ShowTip");
        return isTip;
    }

    public int Buy_Function()
    {
        int isBuy = 1;
        isBuy = mJavaObject.Call<int>("Buy");
        return isBuy;
    }

    public int DropA_Function()
    {
        int isDrop = 0;
        isDrop = mJavaObject.Call<int>("DropA");
        return isDrop;
    }

    public int DropB_Function()
    {
        int isDrop = 0;
        isDrop = mJavaObject.Call<int>("DropB");
        return isDrop;
    }

    public int GameAct_Function()
    {
        int isGameAct = 1;
        isGameAct = mJavaObject.Call<int>("GameAct");
        return isGameAct;
    }

    public int GameActStart_Function()
    {
        Debug.Log("SystemCaller GameActStart_Function");
        int isGameAct = 1;
        isGameAct = mJavaObject.Call<int>("GameActStart");
        return isGameAct;
    }

    public int V_Image_Function()
    {
        int v_image = 0;
        v_image = mJavaObject.Call<int>("V_Image");
        return v_image;
    }

    public string StateMent_Function()
    {
        string statement = string.Empty;
        statement = mJavaObject.Call<string>("StateMent");
        return statement;
    }

    public int MoreGame_Function()
    {
        int moregame = 1;
        moregame = mJavaObject.Call<int>("MoreGame");
        return moregame;
    }

    public int MoreGameStart_Function()
    {
        Debug.Log("SystemCaller MoreGameStart_Function");
        int moregame = 1;
        moregame = mJavaObject.Call<int>("MoreGameStart");
        return moregame;
    }

    /// <summary>
    /// The result of the Java QuitGameCtr call picks the quit path: 0 shows the in-game quit panel,
    /// 1 pauses the game and hands quitting to Java, and any other value does nothing.
    /// </summary>
    public void QuitGame()
    {
        if (mJavaObject != null)
        {
            int isQuitDialog = mJavaObject.Call<int>("QuitGameCtr");
            if (isQuitDialog == 0)
            {
                SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.QuitGameUIPanel);
            }
            else if (isQuitDialog == 1)
            {
                // Freezes game time before the native quit; CloseDialog and QuitGameUIPanel in
                // UICommunicator set timeScale back to 1.
                Time.timeScale = 0f;
                mJavaObject.Call("QuitGame");
            }
        }
    }
    /// <summary>
    /// Logs the entry, then forwards all five values unchanged to the static Java SetOrderUnit;
    /// without an order-list class it only logs.
    /// </summary>
    public void SetupOrderList(int orderType,string orderName, string desc, string orderNum, long prices)
    {
        Debug.Log("dev"+orderType+" "+orderName + " " + desc + " " + orderNum + " " + prices);
        if(mOrderListClass!=null)
        {
            mOrderListClass.CallStatic("SetOrderUnit", orderType,orderName, desc, orderNum, prices);
        }
    }

    /// <summary>
    /// Passes the action code to the activity's Order method; nothing comes back to this method.
    /// </summary>
    public void OrderItem(int action)
    {
        Debug.Log("devOrderItem " + action);
        if (mJavaObject != null)
        {
            mJavaObject.Call("Order", action);
        }
    }
}
