/*
 * Runs the reader on the book loaded by BBAutoLoadBook and checks its sections, links and
 * autoplay. reader builds the master layout and runs one second so section 1 is shown, and links
 * are then found by the touchable tag. The autoplay tests add BBAutoPlayer and run for several
 * seconds, one of them capturing console output to catch the end message.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ReaderTest : SceneTest
{
    [Fact]
    public void loadsTheBookAndShowsItsFirstSection()
    {
        BBGameController controller = reader();

        Assert.Equal(1, controller.section.id);
        TextMesh text = (TextMesh)GameObject.FindWithTag("masterLayout").transform.GetChild(0).GetComponent(typeof(TextMesh));
        Assert.StartsWith("You stand before the gate", text.text);
        // Section 1 has two touchable links: one named Autoplay_activeLink and one whose storyLink
        // is a BBRollLink.
        GameObject[] links = GameObject.FindGameObjectsWithTag("touchable");
        Assert.Equal(2, links.Length);
        Assert.Equal("Autoplay_activeLink", links[0].name);
        Assert.IsType<BBRollLink>(((BBStoryLinkAction)links[1].GetComponent(typeof(BBStoryLinkAction))).storyLink);
    }

    [Fact]
    public void aTouchEndingOnALinkShowsItsSection()
    {
        BBGameController controller = reader();

        // Only the Ended phase follows a link; Began leaves section 1 in place.
        touch(link(0), TouchPhase.Began);
        Assert.Equal(1, controller.section.id);
        touch(link(0), TouchPhase.Ended);
        Assert.Equal(2, controller.section.id);
        Assert.Equal(1, controller.section.fromSection.id);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("touchable").Length);

        // Jumping to 99 is expected to leave section 2 current.
        controller.jumpToSection(99);
        Assert.Equal(2, controller.section.id);
    }

    [Fact]
    public void autoPlayTapsARestartTargetBeforeAnyLinkAfterAScanThatFoundNothing()
    {
        // The autoplayer runs for two seconds before the reader exists. Once the reader is up, it
        // is expected to choose the touchable named AutoPlay_Restart, which points at section 4,
        // over any story link.
        make("autoPlayer").AddComponent<BBAutoPlayer>();
        Player.Run(2);
        BBGameController controller = reader();
        GameObject restart = make("AutoPlay_Restart", "touchable");
        restart.AddComponent<BBStoryLinkAction>().storyLink = new BBStoryLink { sectionID = 4 };

        Player.Run(2);

        Assert.Equal(4, controller.section.id);
    }

    [Fact]
    public void autoPlayReadsTheBookToAnEnd()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        BBGameController controller = reader();
        make("autoPlayer").AddComponent<BBAutoPlayer>();

        Player.Run(20);
        Console.SetOut(console);

        Assert.Equal(4, controller.section.id);
        Assert.Contains("end link", output.ToString());
    }
}
