using System.Collections;
using SLua;
using UnityEngine;

/// <summary>
/// CS_User_Tracker
/// </summary>
[CustomLuaClass]
public class UserTracker
{
	/// <summary>
	/// Zero means no step has been recorded yet. It is set once and then kept for the process
	/// lifetime, so every step shares one trackId.
	/// </summary>
	private static long timestampOfFirstStep;
	private static long _BeginTime = 0;

	/// <summary>
	/// 玩家id
	/// </summary>
	[DoNotToLua]
	static string UserId = "12345";

	/// <summary>
	/// 是否第一次运行游戏
	/// </summary>
	/// <value><c>true</c> if is first open; otherwise, <c>false</c>.</value>
	public static bool IsFirstOpen
	{
        get
        {
			// True until the key is written, so a fresh install or cleared prefs reads as a first
			// open.
			return !PlayerPrefs.HasKey("IsFirstOpen");
        }
        set
        {
			// Setting true deletes the key and setting false writes it, which keeps the getter's
			// absent-key rule.
			if(value)
            {
				PlayerPrefs.DeleteKey("IsFirstOpen");
			}
            else{
				PlayerPrefs.SetInt("IsFirstOpen", 1);
			}
        }
	}

	/// <summary>
	/// 设置玩家id
	/// </summary>
	/// <param name="gameUserId"></param>
	public static void SetGameUserId(string gameUserId)
	{
		// Logout treats null, empty and the default "12345" as not logged in and sends nothing.
		UserId = gameUserId;
	}

    [DoNotToLua]
	public static string GetGameUserId()
	{
		return UserId;
	}

	/// <summary>
	/// 新用户
	/// </summary>
	public static void NewUser()
	{
		NewUser(null);
	}

	/// <summary>
	/// 新用户
	/// </summary>
	/// <param name="table"></param>
	public static void NewUser(LuaTable table)
	{
		// A null or empty table reaches the tracker as null, not as an empty Hashtable.
		GspTracker.NewUser_1(GetExtendInfo(table));
	}

	/// <summary>
	/// 每日活跃用户
	/// </summary>
	/// <param name="level"></param>
	public static void DailyActiveUser(int level)
	{
		DailyActiveUser(level, null);
	}

	/// <summary>
	/// 每日活跃用户
	/// </summary>
	/// <param name="level"></param>
	/// <param name="luaTable"></param>
	public static void DailyActiveUser(int level, LuaTable luaTable)
	{
		GspTracker.ActiveUser_2(level, GetExtendInfo(luaTable));
	}

	/// <summary>
	/// 完成新手教程
	/// </summary>
	public static void TutorialComplete()
	{
		GspTracker.Tutorial_3();
	}

	/// <summary>
	/// 有人升级了,玩所有的玩家任何一个升级了都要调用
	/// </summary>
	/// <param name="table"></param>
	public static void LevelUp(LuaTable table)
	{
		// The table is dereferenced directly, so unlike the ext arguments it must not be null.
		GspTracker.LevelUp_4(table.GetInt("lv1"), table.GetInt("lv1_exp"), table.GetInt("lv2"), table.GetInt("lv2_exp"),
			table.GetString("source"), table.GetString("date_time"), table.GetString("module"));
	}

	/// <summary>
	/// 用户体验度，记录用户进度
	/// </summary>
	/// <param name="step"></param>
	public static void UserPerformance(int step)
	{
		if(timestampOfFirstStep==0){
			// Only the first call stamps the start. Later calls measure elapsed time from it.
			timestampOfFirstStep = Util.CurrentUnixTimeMS();
		}
		// For example, UserId "abc" with a first step at 1000 ms gives "abc_1000".
		string trackId = UserId + "_" + timestampOfFirstStep;
		// Elapsed milliseconds are cast to int, which holds only about 24.8 days before
		// overflowing.
		GspTracker.GameLoading_5(trackId, step, IsFirstOpen, (int)(Util.CurrentUnixTimeMS() - timestampOfFirstStep));
	}

	/// <summary>
	/// 角色创建
	/// </summary>
	/// <param name="first_role">是否是首角色</param>
	/// <param name="role_type">角色类型</param>
	/// <param name="level">创建时等级</param>
	public static void CreateRole(bool first_role, string role_type, int level)
	{
		CreateRole(first_role, role_type, level, null);
	}

	/// <summary>
	/// 角色创建
	/// </summary>
	/// <param name="first_role"></param>
	/// <param name="role_type"></param>
	/// <param name="level"></param>
	/// <param name="ext"></param>
	public static void CreateRole(bool first_role, string role_type, int level, LuaTable ext)
	{
		GspTracker.CreateRole_8(first_role, role_type, level, GetExtendInfo(ext));
	}

	/// <summary>
	/// 用户数据情况
	/// </summary>
	/// <param name="table"></param>
	public static void UserDataStatus(LuaTable table)
	{
		UserDataStatus(table, null);
	}

	/// <summary>
	/// 用户数据情况
	/// </summary>
	/// <param name="table"></param>
	/// <param name="ext"></param>
	public static void UserDataStatus(LuaTable table, LuaTable ext)
	{
		// The table must not be null. Each key is read separately, and only ext may be omitted.
		GspTracker.UserStatus_9(table.GetBool("is_new"), table.GetInt("vip_level"), table.GetInt("game_coin"),
			table.GetInt("happy_coin"), table.GetInt("level"), table.GetInt("friendship"), table.GetInt("energy"),
			table.GetInt("exp"), table.GetInt("friend_num"), table.GetInt("friend_active_num"), table.GetInt("login_num"),
			table.GetInt("total_num"), table.GetInt("current_stage"), table.GetInt("high_stage"), GetExtendInfo(ext));
	}

	/// <summary>
	/// 遊戲更新
	/// </summary>
	/// <param name="gu_category">1: first time  2: 版本有更動  3. 版本无更动</param>
	/// <param name="gameversion1">客户端版本</param>
	/// <param name="gameversion2">热更版本</param>
	/// <param name="interval">执行时间</param>
	public static void GameUpdate(int gu_category, string gameversion1, string gameversion2, int interval)
	{
		GspTracker.GameUpdate_12(gu_category, gameversion1, gameversion2, interval);
	}

	/// <summary>
	/// 新手教程进度
	/// </summary>
	/// <param name="step"></param>
	public static void TutorialStep(int step)
	{
		GspTracker.StepOfTutorial_15(step);
	}

	/// <summary>
	/// 支出
	/// </summary>
	/// <param name="table"></param>
	public static void CoinConsume(LuaTable table)
	{
		CoinConsume(table, null);
	}

	/// <summary>
	/// 支出
	/// </summary>
	/// <param name="table"></param>
	/// <param name="ext"></param>
	public static void CoinConsume(LuaTable table, LuaTable ext)
	{
		// The table must not be null. Only ext goes through the null-tolerant GetExtendInfo.
		GspTracker.CoinConsume_71(table.GetString("activity_id"), table.GetString("category"), table.GetString("item_id"),
			table.GetString("item_name"), table.GetInt("cost"), table.GetInt("revenue_cost"), table.GetInt("num"),
			table.GetInt("coin1"), table.GetInt("coin2"), table.GetString("currency"), table.GetFloat("main_account"),
			table.GetFloat("second_account"), table.GetInt("level"), table.GetInt("current_stage"),
			table.GetInt("high_stage"), table.GetInt("stage_mode"), GetExtendInfo(ext));

	}

	/// <summary>
	/// 获得
	/// </summary>
	/// <param name="table"></param>
	public static void CoinGain(LuaTable table)
	{
		CoinGain(table, null);
	}

	/// <summary>
	/// 获得
	/// </summary>
	/// <param name="table"></param>
	/// <param name="ext"></param>
	public static void CoinGain(LuaTable table, LuaTable ext)
	{
		GspTracker.CoinGain_72(table.GetString("module"), table.GetString("category"), table.GetString("item_id"),
			table.GetString("item_name"), table.GetInt("cost"), table.GetInt("num"), table.GetInt("coin1"),
			table.GetInt("coin2"), table.GetString("currency"), table.GetInt("level"), table.GetInt("current_stage"),
			table.GetInt("high_stage"), table.GetInt("stage_mode"), GetExtendInfo(ext));
	}

	/// <summary>
	/// 用戶登出
	/// </summary>
	/// <param name="isLogout"> 是否是登出操作 </param>
	public static void Logout(bool isLogout)
	{
		Logout(isLogout, null);
	}

	/// <summary>
	/// 用戶登出
	/// </summary>
	/// <param name="isLogout"> 是否是登出操作 </param>
	public static void Logout(bool isLogout, LuaTable ext)
	{
		//未登入不上传Log
		if (string.IsNullOrEmpty(UserId) || UserId == "12345")
		{
			return;
		}

		// false marks the session start, and true reports the session measured from the last
		// start.
		if (!isLogout)
		{
			_BeginTime = Util.CurrentUnixTimeMS();
		}
		else
		{
			long EndTime = Util.CurrentUnixTimeMS();
			// Integer division truncates to whole seconds. For example, begin 1000 and end 62500
			// give 61.
			int cum_time = (int) ((EndTime - _BeginTime) / 1000);
			GspTracker.UserLogout_81(_BeginTime, EndTime, cum_time, GetExtendInfo(ext));
		}
	}

	/// <summary>
	/// 用户行为跟踪
	/// </summary>
	public static void UserBehaviorTrack(string cate, string sub_cate, LuaTable hash)
	{
		// hash may be null. An empty table is also sent as null.
		GspTracker.UserTrack_101(cate, sub_cate, GetExtendInfo(hash));
	}

	/// <summary>
	/// 增加道具
	/// </summary>
	/// <param name="table"></param>
	public static void ItemGain(LuaTable table)
	{
		ItemGain(table, null);
	}

	/// <summary>
	/// 增加道具
	/// </summary>
	/// <param name="table"></param>
	/// <param name="ext"></param>
	public static void ItemGain(LuaTable table, LuaTable ext)
	{
		// The table must not be null, as with the other field-table events.
		GspTracker.ItemGain_102(table.GetString("category"), table.GetString("item_id"), table.GetString("item_name"),
			table.GetString("source"), table.GetInt("num"), table.GetInt("level"), table.GetInt("current_stage"),
			table.GetInt("high_stage"), table.GetInt("stage_mode"), GetExtendInfo(ext));
	}

	/// <summary>
	/// 使用道具
	/// </summary>
	/// <param name="table"></param>
	public static void ItemUse(LuaTable table)
	{
		ItemUse(table, null);
	}

	/// <summary>
	/// 使用道具
	/// </summary>
	/// <param name="table"></param>
	/// <param name="ext"></param>
	public static void ItemUse(LuaTable table, LuaTable ext)
	{
		GspTracker.ItemUse_103(table.GetString("category"), table.GetString("item_id"), table.GetString("item_name"),
			table.GetString("use"), table.GetInt("num"), table.GetInt("level"), table.GetInt("current_stage"),
			table.GetInt("high_stage"), table.GetString("stage_mode"), GetExtendInfo(ext));
	}

	/// <summary>
	/// 累计线上时间
	/// </summary>
	public static void UserOnline(long cum_time)
	{
		GspTracker.UserOnline_104(cum_time);
	}

	[DoNotToLua]
	private static Hashtable GetExtendInfo(LuaTable luaTable)
	{
		// Null and empty tables both map to null, so callers never pass an empty Hashtable.
		if (luaTable == null)
		{
			return null;
		}
		var table = new Hashtable();
		foreach (LuaTable.TablePair pair in luaTable)
		{
			// Add throws on a duplicate key, but keys from a single Lua table are distinct.
			table.Add(pair.key, pair.value);
		}
		if (table.Count == 0)
		{
			return null;
		}
		return table;
	}
}
