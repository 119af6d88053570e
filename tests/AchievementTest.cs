/*
 * Builds an achievement list from a hand-made row prefab and checks how its rows are stacked, what
 * text each row carries and which icon it shows. The helper assembles the prefab, gives it to a
 * new list with a minimum height and lays the list out once; the tests then read the list's child
 * rows by index.
 */
using UnityEngine;
using Xunit;

public class AchievementTest : SceneTest
{
    BBAchievementList achievementList(float minimumHeight)
    {
        // The assertions read each row's children by index, 0 icon, 1 title, 2 description, which
        // is the order they are added here.
        GameObject prefab = make("achievementItem");
        BBAchievementItem item = prefab.AddComponent<BBAchievementItem>();
        item.icon = sprite(child(prefab, "icon"));
        GameObject title = child(prefab, "title");
        title.transform.localScale = new Vector3(1, 20, 1);
        title.AddComponent<Renderer>();
        title.AddComponent<TextMesh>();
        item.title = title.AddComponent<BBAutoSizeText>();
        GameObject description = child(prefab, "description");
        description.transform.localPosition = new Vector3(0, -40, 0);
        description.transform.localScale = new Vector3(1, 40, 1);
        description.AddComponent<Renderer>();
        description.AddComponent<TextMesh>();
        item.description = description.AddComponent<BBMultiLineText>();

        BBAchievementList list = make("achievements").AddComponent<BBAchievementList>();
        list.achievementItemPrefab = prefab;
        list.minimumHeight = minimumHeight;
        // Layout runs only after the prefab and minimum height are assigned, because the rows are
        // built from these fields.
        list.layoutSubviews();
        return list;
    }

    /// <summary>
    /// Reads the text of a row's child at this index, 1 for the title and 2 for the description;
    /// the cast throws if that child has no TextMesh.
    /// </summary>
    static string text(Transform row, int part)
    {
        return ((TextMesh)row.GetChild(part).GetComponent(typeof(TextMesh))).text;
    }

    /// <summary>
    /// With a minimum of 100 each row is 100 high; with 50 the rows are 80, so the content sets the
    /// height when it is taller. For 50: buttonHeight is 2 × 80 = 160, the first row sits at 80 −
    /// 50 = 30 and the second at −50.
    /// </summary>
    [Theory]
    [InlineData(100, 100)]
    [InlineData(50, 80)]
    public void listShowsARowPerAchievementStackedAndCentred(float minimumHeight, float rowHeight)
    {
        BBAchievementList list = achievementList(minimumHeight);

        Assert.Equal(2, list.transform.childCount);
        Assert.Equal(2 * rowHeight, list.buttonHeight);
        Transform first = list.transform.GetChild(0);
        Transform second = list.transform.GetChild(1);
        Assert.Equal(rowHeight - 50, first.position.y);
        Assert.Equal(-50, second.position.y);
        Assert.Equal("Opened", text(first, 1));
        Assert.Equal("You opened the book.", text(first, 2));
        Assert.Equal("Climber", text(second, 1));
        Assert.Equal("Reached the tower: top to bottom.", text(second, 2));
        Assert.Equal("achievementBlank", ((BBSpriteController)first.GetChild(0).GetComponent(typeof(BBSpriteController))).atlasKey);
    }

    [Fact]
    public void theCoverGainsItsAchievementAndTheListShowsItsWallImage()
    {
        // The cover achievement gets a frame, so its Start has run, before the list is built; only
        // then does the first row show the wall image instead of the blank one.
        make("cover").AddComponent<BBBookCoverAchievement>();
        Player.Frame();
        BBAchievementList list = achievementList(100);

        Assert.Equal("coverWall", ((BBSpriteController)list.transform.GetChild(0).GetChild(0).GetComponent(typeof(BBSpriteController))).atlasKey);
        Assert.Equal("achievementBlank", ((BBSpriteController)list.transform.GetChild(1).GetChild(0).GetComponent(typeof(BBSpriteController))).atlasKey);
    }
}
