/// <summary>
/// One achievement: its id, "Title:Description", and the wall image shown once it is gained.
/// </summary>
public class BBAchievement
{
    public string achievementID;
    public string description;
    public string wallImage;

    /// <summary>
    /// The player preference that records the gain.
    /// </summary>
    public static string idKeyWithAchievement(BBAchievement achievement)
    {
        return "BBAchievement_" + achievement.achievementID;
    }
}
