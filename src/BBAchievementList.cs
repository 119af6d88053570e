/*
 * Builds a vertical list of achievement rows under this button, one instantiated prefab per
 * achievement, and accumulates the total height in buttonHeight. Rows are stacked downward
 * starting 50 units below the origin. The whole stack is then raised by half its height.
 */
using System.Collections.Generic;
using UnityEngine;

public class BBAchievementList : BBMenuButton
{
    public GameObject achievementItemPrefab;
    public float minimumHeight = 100;

    public virtual void layoutSubviews()
    {
        List<BBAchievement> achievements = BBAchievementController.instance.itemAchievementList();
        Vector3 top = Vector3.zero;
        top.y -= 50;
        buttonHeight = 0;

        List<GameObject> items = new List<GameObject>();
        foreach (BBAchievement achievement in achievements)
        {
            GameObject item = (GameObject)Instantiate(achievementItemPrefab);
            item.transform.parent = transform;
            item.transform.localPosition = top;
            items.Add(item);

            BBAchievementItem script = (BBAchievementItem)item.GetComponent(typeof(BBAchievementItem));
            script.setAchievement(achievement);
            // Each row takes its measured height plus 10, raised to at least minimumHeight; for
            // example, a 60-unit row becomes 100 with the default.
            float height = script.itemHeight()+10;
            if (height < minimumHeight)
            {
                height = minimumHeight;
            }

            buttonHeight +=  height;
            top.y -= height;
        }

        Vector3 pos;
        // Shifting waits for this second pass because the total height is only known once every
        // row has been measured.
        foreach (GameObject item in items)
        {
            pos = item.transform.position;
            pos.y += buttonHeight/2;
            item.transform.position = pos;

            item.BroadcastMessage("updateMe", SendMessageOptions.DontRequireReceiver);
        }
    }
}
