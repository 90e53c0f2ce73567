// Stand-in for the publisher's analytics uploader (GSP): each event is written to the log instead of uploaded.
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each event method passes its name and arguments to Track, which joins the values with commas,
/// adds any extend table as key=value pairs in braces, and writes one Debug.Log line. For example,
/// StepOfTutorial_15(3) logs "GspTracker StepOfTutorial: 3".
/// </summary>
public static class GspTracker
{
    static void Track(string eventName, Hashtable extend, params object[] values)
    {
        string text = "GspTracker " + eventName + ": " + string.Join(", ", values);
        if (extend != null)
        {
            text += " {" + string.Join(", ", extend.Keys.Cast<object>().Select(k => k + "=" + extend[k])) + "}";
        }
        Debug.Log(text);
    }

    public static void NewUser_1(Hashtable extend)
    {
        Track("NewUser", extend);
    }

    public static void ActiveUser_2(int level, Hashtable extend)
    {
        Track("ActiveUser", extend, level);
    }

    public static void Tutorial_3()
    {
        Track("Tutorial", null);
    }

    public static void LevelUp_4(int lv1, int lv1Exp, int lv2, int lv2Exp, string source, string dateTime, string module)
    {
        Track("LevelUp", null, lv1, lv1Exp, lv2, lv2Exp, source, dateTime, module);
    }

    public static void GameLoading_5(string trackId, int step, bool firstOpen, int elapsedMs)
    {
        Track("GameLoading", null, trackId, step, firstOpen, elapsedMs);
    }

    public static void CreateRole_8(bool firstRole, string roleType, int level, Hashtable extend)
    {
        Track("CreateRole", extend, firstRole, roleType, level);
    }

    public static void UserStatus_9(bool isNew, int vipLevel, int gameCoin, int happyCoin, int level, int friendship, int energy, int exp,
        int friendNum, int friendActiveNum, int loginNum, int totalNum, int currentStage, int highStage, Hashtable extend)
    {
        Track("UserStatus", extend, isNew, vipLevel, gameCoin, happyCoin, level, friendship, energy, exp, friendNum, friendActiveNum, loginNum, totalNum, currentStage, highStage);
    }

    public static void GameUpdate_12(int category, string gameVersion1, string gameVersion2, int interval)
    {
        Track("GameUpdate", null, category, gameVersion1, gameVersion2, interval);
    }

    public static void StepOfTutorial_15(int step)
    {
        Track("StepOfTutorial", null, step);
    }

    public static void CoinConsume_71(string activityId, string category, string itemId, string itemName, int cost, int revenueCost, int num,
        int coin1, int coin2, string currency, float mainAccount, float secondAccount, int level, int currentStage, int highStage, int stageMode, Hashtable extend)
    {
        Track("CoinConsume", extend, activityId, category, itemId, itemName, cost, revenueCost, num, coin1, coin2, currency, mainAccount, secondAccount, level, currentStage, highStage, stageMode);
    }

    public static void CoinGain_72(string module, string category, string itemId, string itemName, int cost, int num, int coin1, int coin2,
        string currency, int level, int currentStage, int highStage, int stageMode, Hashtable extend)
    {
        Track("CoinGain", extend, module, category, itemId, itemName, cost, num, coin1, coin2, currency, level, currentStage, highStage, stageMode);
    }

    public static void UserLogout_81(long beginTime, long endTime, int cumTime, Hashtable extend)
    {
        Track("UserLogout", extend, beginTime, endTime, cumTime);
    }

    public static void UserTrack_101(string category, string subCategory, Hashtable extend)
    {
        Track("UserTrack", extend, category, subCategory);
    }

    public static void ItemGain_102(string category, string itemId, string itemName, string source, int num, int level, int currentStage, int highStage, int stageMode, Hashtable extend)
    {
        Track("ItemGain", extend, category, itemId, itemName, source, num, level, currentStage, highStage, stageMode);
    }

    public static void ItemUse_103(string category, string itemId, string itemName, string use, int num, int level, int currentStage, int highStage, string stageMode, Hashtable extend)
    {
        Track("ItemUse", extend, category, itemId, itemName, use, num, level, currentStage, highStage, stageMode);
    }

    public static void UserOnline_104(long cumTime)
    {
        Track("UserOnline", null, cumTime);
    }
}
