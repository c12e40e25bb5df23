/*
 * Keeps level unlock flags, the selected level and the int under key Shoop in PlayerPrefs. Level 0
 * counts as unlocked without a flag, and unlocking a level also selects it.
 */
using UnityEngine;

public static class CUtils
{
    public static int GetPlayerType()
    {
        return PlayerPrefs.GetInt("Shoop");
    }

    public static bool IsLevelUnlocked(int level)
    {
        return level == 0 || PlayerPrefs.GetInt("level_unlocked_" + level) == 1;
    }

    public static void SetlevelUnlock(int level)
    {
        PlayerPrefs.SetInt("level_unlocked_" + level, 1);
        PlayerPrefs.SetInt("level_selected", level);
    }

    public static int GetLevel()
    {
        return PlayerPrefs.GetInt("level_selected");
    }
}
