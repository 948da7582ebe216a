/*
 * Keeps small client settings in Unity PlayerPrefs so they survive restarts: login id and
 * password, chosen server index, per-player equipment auto-cost flags, seen-story markers and
 * texture level. It also hands out a counter id that is held only in memory.
 */
using UnityEngine;

public class CacheData
{
	public static long guid = 9527;

	public static long GetUniquedId
	{
		get
		{
			// Post-increment: the first call yields 9527, the next 9528, and the counter restarts
			// each run.
			return guid++;
		}
	}

	public static string GetLoginId()
	{
		// Until a value is stored, both login getters fall back to the device's unique identifier.
		return PlayerPrefs.GetString("login_id", SystemInfo.deviceUniqueIdentifier);
	}

	public static string GetLoginPassward()
	{
		return PlayerPrefs.GetString("login_passward", SystemInfo.deviceUniqueIdentifier);
	}

    public static void SetLoginId(string accountName)
    {
        PlayerPrefs.SetString("login_id", accountName);
    }

    public static void SetLoginPassward(string loginPassawrd)
    {
        PlayerPrefs.SetString("login_passward", loginPassawrd);
    }

    public static int GetLoginServerIndex()
    {
        return PlayerPrefs.GetInt("loginServerIndex", 0);
    }

    public static void SetLoginServerIndex(int loginServerIndex)
    {
        // Negative indexes are stored as 0.
        loginServerIndex = Mathf.Max(0, loginServerIndex);
        PlayerPrefs.SetInt("loginServerIndex", loginServerIndex);
    }

    public static bool GetAutoCostEquipQulity(long playerId, int qulity)
    {
        // Key example: player 42 with quality 3 gives "42GetAutoCostEquipQulity:3"; only a stored
        // 1 reads true.
        return 1 == PlayerPrefs.GetInt(playerId + "GetAutoCostEquipQulity:"+qulity, 0);
    }

    public static void SetAutoCostEquipQulity(long playerId, int qulity, bool auto)
    {
        PlayerPrefs.SetInt(playerId + "GetAutoCostEquipQulity:"+qulity, auto ? 1 : 0);
    }

    //是否看过剧情战斗
    public static bool GetStoryId(long playerId, string battle_boss_story_id)
    {
        // Set stores the story id itself, so any stored value other than the "nil" default counts
        // as seen.
        return "nil" != PlayerPrefs.GetString(playerId + "battle_boss_story_id:" + battle_boss_story_id, "nil");
    }

    //是否看过剧情战斗
    public static void SetStoryId(long playerId, string battle_boss_story_id)
    {
        PlayerPrefs.SetString(playerId + "battle_boss_story_id:" + battle_boss_story_id, battle_boss_story_id);
    }

    //贴图设置
    public static int GetTextureLevel()
    {
        return PlayerPrefs.GetInt("GetTextureLevel", 0);
    }

    public static void SetTextureLevel(int level)
    {
        PlayerPrefs.SetInt("GetTextureLevel", level);
    }

}
