/*
 * Tests the debug editor window over a reader scene: opening and closing it, the inventory
 * buttons, the go-to-section box, the configuration list with its search, and the back-button
 * toggle. xUnit builds a new instance for each test, so each one starts from the reader with the
 * window just opened through its Editor button. Each test reads results from the controls
 * GUI.drawn recorded in the last frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EditorTest : SceneTest
{
    BBGameController controller;
    Recorder recorder;

    /// <summary>The reader with its book, and the editor opened through its button.</summary>
    public EditorTest()
    {
        controller = reader();
        // windowIsOpen false starts the window closed, so only the Editor button is drawn until it
        // is clicked.
        make("editor").AddComponent<BBEditorGUI>().windowIsOpen = false;
        // Only these two notifications are recorded, so heard lists which of them the editor's
        // actions posted.
        recorder = Recorder.listen("BBUpdateStats", "BBUpdateFont");
        Player.Frame();
        click("Editor");
    }

    static List<string> labels()
    {
        // Only labels are kept, in the order they were drawn; buttons are left out.
        return GUI.drawn.FindAll(d => d.kind == "Label").ConvertAll(d => d.text);
    }

    [Fact]
    public void editorTurnsTouchOffWhileOpenAndRefreshesTheStatsOnClose()
    {
        Assert.NotNull(drawn("Debug Editor"));
        Assert.False(BBTouchController.instance.inputEnabled);

        click("Close");
        Assert.Null(drawn("Debug Editor"));
        Assert.NotNull(drawn("Editor"));
        Assert.True(BBTouchController.instance.inputEnabled);
        Assert.Equal(new[] { "BBUpdateStats" }, recorder.heard);

        // A window that starts open closes too.
        make("openEditor").AddComponent<BBEditorGUI>();
        Player.Frame();
        click("Close");
        Assert.Null(drawn("Debug Editor"));
        Assert.Equal(new[] { "BBUpdateStats", "BBUpdateStats" }, recorder.heard);
    }

    [Fact]
    public void inventoryPicksUpAndDropsButNeverBelowNothing()
    {
        Assert.Equal(new[] { "lantern(0)", "rope(0)", "gold coin(0)" }, labels());
        GUI.Drawn rope = drawn("rope(0)");
        // Each row's pickup and drop buttons share its label's y, which is what tells them apart
        // from other rows' buttons.
        GUI.Drawn pickup = GUI.drawn.Find(d => d.text == "pickup" && d.rect.y == rope.rect.y);
        GUI.Drawn drop = GUI.drawn.Find(d => d.text == "drop" && d.rect.y == rope.rect.y);

        click(pickup);
        click(pickup);
        // Two pickups and one drop leave 1; the next two drops would reach −1, but the count stays
        // at 0.
        click(drop);
        Assert.Equal("rope(1)", labels()[1]);
        click(drop);
        click(drop);
        Assert.Equal(0, controller.character.inventoryItemQuantity("rope"));
    }

    [Fact]
    public void goToSectionJumpsAndClosesOnlyForANumber()
    {
        click("Go To Section");
        // Empty and non-numeric text both leave the window open at section 1.
        type("");
        click("GO!");
        type("three");
        click("GO!");
        Assert.NotNull(drawn("Debug Editor"));
        Assert.Equal(1, controller.section.id);

        type("3");
        click("GO!");
        Assert.Equal(3, controller.section.id);
        Assert.Null(drawn("Debug Editor"));
    }

    [Fact]
    public void configurationListsEveryKeySortedAndNarrowsBySearch()
    {
        click("Configuration");
        List<string> shown = labels();
        Assert.Equal(new[] { "narrow search:", "KEY", "VALUE", "achievementBlank", "achievementBlank.png", "coverAchievementID" }, shown.GetRange(0, 6));
        // Three header labels, then a key and a value label for each of seven keys: 3 + 2 × 7 =
        // 17.
        Assert.Equal(3 + 2 * 7, shown.Count);

        type("QUIT");
        // The key "desktop exit confirm" does not contain the text but its value "Quit" does, and
        // "portrait" matches a key in another case, so the search covers keys and values without
        // regard to case; 5 labels is the headers plus one pair.
        Assert.Equal(new[] { "desktop exit confirm", "Quit" }, labels().GetRange(3, 2));
        Assert.Equal(5, labels().Count);
        type("portrait");
        Assert.Equal("quickstatsTextColorPortrait", labels()[3]);
        Assert.Equal(5, labels().Count);
    }

    [Fact]
    public void backButtonsAppearAndGoAtOnce()
    {
        controller.jumpToSection(2);
        click("Show Back Buttons");
        Assert.Equal(1, PlayerPrefs.GetInt("BBShowBackButtons"));
        // After the jump to 2, showing back buttons adds a touchable backLink to section 1 and
        // posts BBUpdateFont.
        GameObject back = System.Array.Find(GameObject.FindGameObjectsWithTag("touchable"), g => g.name == "backLink");
        Assert.Equal(1, ((BBStoryLinkAction)back.GetComponent(typeof(BBStoryLinkAction))).storyLink.sectionID);
        Assert.Equal(new[] { "BBUpdateFont" }, recorder.heard);

        click("Hide Back Buttons");
        Assert.Equal(0, PlayerPrefs.GetInt("BBShowBackButtons"));
        // Hiding removes the backLink at once, leaving two touchables.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("touchable").Length);
    }
}
