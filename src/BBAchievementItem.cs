/*
 * Fills one achievement row from a BBAchievement and measures it so a list can stack rows.
 * setAchievement splits the description into title and body. It then picks the icon by whether the
 * player has gained the achievement: the achievement's wall image if so, otherwise the configured
 * blank image.
 */
using UnityEngine;

public class BBAchievementItem : MonoBehaviour
{
    public BBSpriteController icon;
    public BBAutoSizeText title;
    public BBMultiLineText description;
    private BBAchievement achievement;

    public void setAchievement(BBAchievement anAchievement)
    {
        achievement = anAchievement;
        // The title is the part before the first colon; all after it, later colons too, is the
        // description.
        string[] components = anAchievement.description.Split(new char[] { ':' }, 2);
        setTitle(components[0]);
        if (components.Length > 1)
        {
            setDescription(components[1]);
        }

        // Both branches strip the path extension from the image name before passing it on as an
        // atlas key.
        if (BBAchievementController.instance.hasGainedAchievement(BBAchievement.idKeyWithAchievement(achievement)))
        {
            string key = BBSystemHelper.stringByRemovingPathExtension(anAchievement.wallImage);
            setIconKey(key);
        }
        else
        {
            string key = BBSystemHelper.stringByRemovingPathExtension(BBConfigManager.instance.stringForKey("achievementBlank"));
            setIconKey(key);
        }
    }

    public void setTitle(string content)
    {
        // Title and description fields may be left unassigned, in which case the text is dropped
        // without error.
        if (title == null)
        {
            return;
        }
        title.setContent(content);
    }

    public void setDescription(string content)
    {
        if (description == null)
        {
            return;
        }
        description.setContent(content);
    }

    public void setIconKey(string key)
    {
        icon.setAtlasKey(key);
    }

    public float itemHeight()
    {
        // The height runs from the top of the title's rendered bounds to the bottom of the
        // description's, so both fields and their renderers must be assigned here.
        float maxY =  title.renderer.bounds.max.y;
        float minY =  description.renderer.bounds.min.y;

        return maxY - minY;
    }
}
