/*
 * Drives the desktop pieces through the scene: the exit prompt and its popup, the menu hide
 * toggle, the Mercury Mouse hand-off through files in the persistent data folder and environment
 * variables, and the stats reader. Each test builds its objects and runs one frame so Start has
 * been called. It then sends messages, clicks drawn buttons or sends focus changes, and checks the
 * state after more frames.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class DesktopTest : SceneTest
{
    [Fact]
    public void exitPromptQuitsOnConfirmAndOnlyClosesOnCancel()
    {
        make("popup").AddComponent<BBPopupController>();
        GameObject exitTab = make("exitTab");
        exitTab.AddComponent<BBExitGamePrompt>();
        Recorder recorder = Recorder.listen("BBPopupDidClose");
        // Player.Frame calls Start on new behaviours, so this first frame comes before any message
        // is sent.
        Player.Frame();

        // doTouchUp opens the prompt, and the next frame draws it through OnGUI so drawn can find
        // its text.
        exitTab.SendMessage("doTouchUp");
        Player.Frame();
        Assert.True(BBTouchController.instance.hasPopup);
        Assert.NotNull(drawn("Do you really want to leave the book?"));
        click("Keep reading");
        Assert.Null(drawn("Do you really want to leave the book?"));
        Assert.False(BBTouchController.instance.hasPopup);
        Assert.False(Player.quit);

        exitTab.SendMessage("doTouchUp");
        Player.Frame();
        click("Quit");
        Assert.True(Player.quit);
        Assert.False(BBTouchController.instance.hasPopup);
        // Each close, by cancel or by quit, posts exactly one BBPopupDidClose.
        Assert.Equal(new[] { "BBPopupDidClose", "BBPopupDidClose" }, recorder.heard);
    }

    [Fact]
    public void menuHideTogglesTheMenuAndAClosingPopupShowsIt()
    {
        GameObject menu = make("menu");
        GameObject buttons = child(menu, "buttons");
        GameObject menuCamera = child(menu, "menuCamera");
        menuCamera.AddComponent<Camera>();
        BBDesktopMenuHide hide = menuCamera.AddComponent<BBDesktopMenuHide>();
        Player.Frame();

        // The first toggle disables the camera and deactivates the menu and its buttons, but
        // leaves the camera's own object active, so the second toggle can still run on it.
        hide.toggleVisible();
        Assert.False(menuCamera.camera.enabled);
        Assert.False(menu.active);
        Assert.False(buttons.active);
        Assert.True(menuCamera.active);
        hide.toggleVisible();
        Assert.True(menuCamera.camera.enabled);
        Assert.True(buttons.active);

        // The menu is hidden again, so that a closing popup can be shown to bring it back.
        hide.toggleVisible();
        BBNotificationServer.instance.postNotification("BBPopupDidClose");
        Assert.True(menuCamera.camera.enabled);
        Assert.True(menu.active);
    }

    [Fact]
    public void mercuryMouseDataMakesTheReaderReparseAndJump()
    {
        newScene(1920, 1080);
        BBGameController controller = reader();
        string data = Application.persistentDataPath;
        // mmLocation.txt points at the mercury-mouse folder beside the test binaries, and book.txt
        // holds a section 50 that only this data has, so reaching it shows the reader reparsed.
        File.WriteAllText(data + "/mmLocation.txt", Path.Combine(AppContext.BaseDirectory, "mercury-mouse"));
        File.WriteAllText(data + "/book.txt", "section 50|A section that only Mercury Mouse's book has.|-1\n");
        // These variables are set for the whole process and stay set after the test.
        Environment.SetEnvironmentVariable("MM_READER_DATA", data);
        Environment.SetEnvironmentVariable("MM_DESTINATION", "50");
        BBMercuryMouseIntegration integration = make("mercuryMouse").AddComponent<BBMercuryMouseIntegration>();
        Player.Frame();

        BBNotificationServer.instance.postNotification("BBOpenMercuryMouse");
        Player.Focus(true);
        Player.Frame();
        Assert.Equal("Wait for it...", integration.status);
        // A 500 by 80 box centred on 1920 by 1080 gives x = (1920 − 500) / 2 = 710 and y = (1080 −
        // 80) / 2 = 500.
        Assert.Equal(new Rect(710, 500, 500, 80), drawn(string.Empty).rect);

        Stopwatch watch = Stopwatch.StartNew();
        // The lock file comes in real time, not in frames, so this polls the folder for up to ten
        // seconds before running half a second of frames.
        while (!File.Exists(data + "/lock.txt") && watch.Elapsed.TotalSeconds < 10)
        {
            Thread.Sleep(50);
        }
        Player.Run(0.5f);
        Assert.Equal(50, controller.section.id);
        Assert.Equal(string.Empty, integration.status);
        Assert.Null(drawn(string.Empty));

        // After a jump to 50, a destination file of 1 followed by focus is expected to leave the
        // reader at 50.
        controller.jumpToSection(50);
        File.WriteAllText(data + "/destinationSection.txt", "1");
        Player.Focus(true);
        Player.Run(0.5f);
        Assert.Equal(50, controller.section.id);
    }

    [Fact]
    public void mercuryMouseGivesUpAfterTenSecondsWithoutALockAndTakesALockWithoutADestination()
    {
        newScene(1920, 1080);
        reader();
        BBMercuryMouseIntegration integration = make("mercuryMouse").AddComponent<BBMercuryMouseIntegration>();
        Player.Frame();
        Player.Focus(true);
        // 9.5 seconds of frames still waits; one more second passes the ten-second limit and the
        // failure message shows.
        Player.Run(9.5f);
        Assert.Equal("Wait for it...", integration.status);

        Player.Run(1);
        Assert.Equal("Something has gone wrong.", integration.status);
        click("Something has gone wrong.");
        Assert.Equal(string.Empty, integration.status);

        // A lock file with no destination file is expected to leave the status empty after focus.
        File.WriteAllText(Application.persistentDataPath + "/lock.txt", "new data");
        Player.Focus(true);
        Player.Frame();
        Assert.Equal(string.Empty, integration.status);
    }

    [Fact]
    public void statsShowTheCompanionFileOrTheNotFoundMessage()
    {
        TextMesh stats = make("stats").AddComponent<TextMesh>();
        stats.gameObject.AddComponent<BBMMStats>().statsMesh = stats;
        // Without stats.txt the not-found message shows; after the file is written and focus
        // returns, its content replaces the message.
        Player.Run(0.5f);
        Assert.StartsWith("MM Files not found.", stats.text);

        File.WriteAllText(Application.persistentDataPath + "/stats.txt", "Luck 7");
        Player.Focus(true);
        Player.Run(0.5f);
        Assert.Equal("Luck 7", stats.text);
    }
}
