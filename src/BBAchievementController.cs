/*
 * Loads the achievement list once, when instance is first read, taking one
 * id|wallImage|description line each. A gain is recorded by writing 1 to the PlayerPrefs key built
 * by BBAchievement.idKeyWithAchievement, so hasGainedAchievement must be given that key, not the
 * bare id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The book's achievements, read from Resources/achievements.txt: one id|wallImage|Title:Description
/// a line. Gains are kept in PlayerPrefs.
/// </summary>
public class BBAchievementController
{
    private static BBAchievementController sharedController;
    private List<BBAchievement> achievements = new List<BBAchievement>();

    public static BBAchievementController instance
    {
        get
        {
            if (sharedController == null)
            {
                sharedController = new BBAchievementController();
            }
            return sharedController;
        }
    }

    BBAchievementController()
    {
        TextAsset list = (TextAsset)Resources.Load("achievements");
        foreach (string line in list.text.Split('\n'))
        {
            // The limit of three parts leaves any further '|' in the description:
            // "a1|wall.png|Hero:Won|twice" gives the description "Hero:Won|twice". Blank or
            // shorter lines are skipped, and Trim drops a trailing '\r'.
            string[] parts = line.Trim().Split(new char[] { '|' }, 3);
            if (parts.Length == 3)
            {
                BBAchievement achievement = new BBAchievement();
                achievement.achievementID = parts[0];
                achievement.wallImage = parts[1];
                achievement.description = parts[2];
                achievements.Add(achievement);
            }
        }
    }

    public List<BBAchievement> itemAchievementList()
    {
        return achievements;
    }

    public bool hasGainedAchievement(string idKey)
    {
        // Any stored value other than 1, or no key at all, reads as not gained.
        return PlayerPrefs.GetInt(idKey, 0) == 1;
    }

    /// <summary>
    /// An id that names no achievement gains nothing.
    /// </summary>
    public void gainImageAchievementWithID(string achievementID)
    {
        BBAchievement achievement = achievements.Find(a => a.achievementID == achievementID);
        if (achievement != null)
        {
            PlayerPrefs.SetInt(BBAchievement.idKeyWithAchievement(achievement), 1);
        }
    }
}
