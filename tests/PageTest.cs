/*
 * Exercises page navigation: the centre nav strip that turns touches into flip or toggle
 * notifications, the camera page flipper that sweeps a page edge across the screen, and the button
 * slider that moves toolbars in and out. Notifications are posted through
 * BBNotificationServer.instance and heard by a Recorder. Touches reach the strip as singleTouch
 * messages carrying one reused BBTouchEvent. The navStripTouch and send helpers build that setup,
 * while toolbars builds the slider with its four objects and runs one frame so its starting
 * positions are already applied.
 */
using UnityEngine;
using Xunit;

public class PageTest : SceneTest
{
    /// <summary>
    /// Taps at x 100 and 900 flip backward and forward, and a tap at 512 toggles. A horizontal drag
    /// of 100 flips opposite to its direction, so a leftward drag goes forward. A vertical drag of
    /// 100 from x 500 counts as a middle tap and toggles.
    /// </summary>
    [Theory]
    [InlineData(100, 300, 100, 300, "BBFlipBackward")]
    [InlineData(900, 300, 900, 300, "BBFlipForward")]
    [InlineData(512, 300, 512, 300, "BBTogglePageButtons")]
    [InlineData(500, 300, 500, 400, "BBTogglePageButtons")]
    [InlineData(500, 300, 500, 200, "BBTogglePageButtons")]
    [InlineData(500, 300, 400, 300, "BBFlipForward")]
    [InlineData(500, 300, 600, 300, "BBFlipBackward")]
    public void navStripTurnsTapsAndSwipesIntoOneNotification(float x0, float y0, float x1, float y1, string expected)
    {
        BBTouchEvent touch = navStripTouch();
        Recorder recorder = Recorder.listen("BBFlipForward", "BBFlipBackward", "BBTogglePageButtons");

        // Starting the strip stretches it to 1024 wide and tags it touchable.
        Assert.Equal(1024, touch.touchedObject.transform.localScale.x);
        Assert.Equal("touchable", touch.touchedObject.tag);
        // One touch: down, moved twice, and lifted where it began.
        send(touch, TouchPhase.Began, x0, y0);
        send(touch, TouchPhase.Moved, x1, y1);
        send(touch, TouchPhase.Moved, x1, y1);
        send(touch, TouchPhase.Ended, x0, y0);

        // Exactly one notification is expected per touch, despite the repeated Moved phase.
        Assert.Equal(new[] { expected }, recorder.heard);
    }

    [Fact]
    public void navStripTakesEachNewTouchOnTheSameIndexAfreshAfterASwipe()
    {
        // Like a finger index, one touchIndex for three touches in turn.
        BBTouchEvent touch = navStripTouch();
        Recorder recorder = Recorder.listen("BBFlipForward", "BBFlipBackward", "BBTogglePageButtons");
        send(touch, TouchPhase.Began, 500, 300);
        send(touch, TouchPhase.Moved, 400, 300);
        send(touch, TouchPhase.Ended, 400, 300);
        // This tap at 900 must be read on its own after the preceding swipe and give a forward
        // flip.
        send(touch, TouchPhase.Began, 900, 300);
        send(touch, TouchPhase.Ended, 900, 300);
        send(touch, TouchPhase.Began, 500, 300);
        send(touch, TouchPhase.Moved, 500, 400);
        send(touch, TouchPhase.Ended, 500, 300);

        Assert.Equal(new[] { "BBFlipForward", "BBFlipForward", "BBTogglePageButtons" }, recorder.heard);
    }

    [Fact]
    public void pageFlipsForwardAndBackwardWithTheEdgeSweeping()
    {
        GameObject holder = make("pageHolder");
        holder.transform.position = new Vector3(100, 0, 0);
        Camera pageCamera = child(holder, "pageCamera").AddComponent<Camera>();
        pageCamera.transform.localPosition = Vector3.zero;
        BBCameraPageFlipper flipper = pageCamera.gameObject.AddComponent<BBCameraPageFlipper>();
        flipper.pageCell = sprite(make("pageEdge"), 40, 768);
        Player.Frame();
        Assert.False(flipper.pageCell.renderer.enabled);

        // Posting the notification shows the edge sprite immediately, before any frame runs.
        BBNotificationServer.instance.postNotification("BBFlipForward");
        Assert.True(flipper.pageCell.renderer.enabled);
        Player.Run(0.25f);
        Assert.InRange(flipper.pageCell.pixelWidth, 35, 40);
        Assert.InRange(pageCamera.rect.width, 0.4f, 0.6f);
        // Midway through, the camera has slid roughly half way toward -512 and its viewport covers
        // about half the screen.
        Assert.InRange(pageCamera.transform.localPosition.x, -300, -200);
        Player.Run(0.4f);
        // By 0.65 seconds the forward flip is complete: viewport width 0, camera at local -512,
        // and the edge narrowed to 5 pixels and hidden.
        Assert.Equal(0, pageCamera.rect.width);
        Assert.Equal(-512, pageCamera.transform.localPosition.x);
        Assert.Equal(5, flipper.pageCell.pixelWidth);
        Assert.False(flipper.pageCell.renderer.enabled);

        // reset restores the full viewport and returns the camera to local 0, which is world x 100
        // under the holder.
        flipper.reset();
        Assert.Equal(1, pageCamera.rect.width);
        Assert.Equal(100, pageCamera.transform.position.x);

        BBNotificationServer.instance.postNotification("BBFlipBackward");
        Player.Run(0.25f);
        Assert.InRange(flipper.pageCell.pixelWidth, 35, 40);
        Player.Run(0.4f);
        // The backward flip ends with the viewport collapsed at the right side (x 1, width 0) and
        // the edge sprite at local x 560.
        Assert.Equal(1, pageCamera.rect.x);
        Assert.Equal(0, pageCamera.rect.width);
        Assert.Equal(560, flipper.pageCell.transform.localPosition.x);
        Assert.False(flipper.pageCell.renderer.enabled);
    }

    /// <summary>
    /// The top bar at y 300 and the bottom bar at -300 are the shown positions. After the frame the
    /// tests expect both moved 150 further out.
    /// </summary>
    BBButtonSlider toolbars(bool nonGameBook)
    {
        BBButtonSlider slider = make("toolbars").AddComponent<BBButtonSlider>();
        slider.topButtons = make("top");
        slider.topButtons.transform.position = new Vector3(0, 300, 0);
        slider.bottomButtons = make("bottom");
        slider.bottomButtons.transform.position = new Vector3(0, -300, 0);
        slider.bottomButtonsNonGame = make("bottomNonGame");
        slider.pageMarker = make("pageMarker");
        slider.nonGameBook = nonGameBook;
        Player.Frame();
        return slider;
    }

    [Fact]
    public void toolbarsSlideInAndOutOnToggle()
    {
        BBButtonSlider slider = toolbars(false);
        Assert.Equal(450, slider.topButtons.transform.position.y);
        Assert.Equal(-450, slider.bottomButtons.transform.position.y);

        BBNotificationServer.instance.postNotification("BBTogglePageButtons");
        Player.Run(0.6f);
        Assert.Equal(300, slider.topButtons.transform.position.y);
        Assert.Equal(-300, slider.bottomButtons.transform.position.y);
        // While the buttons are shown, the page marker sits at -450, and it returns to -300 when
        // they hide, so the marker and the bottom bar trade places.
        Assert.Equal(-450, slider.pageMarker.transform.position.y);

        BBNotificationServer.instance.postNotification("BBTogglePageButtons");
        Player.Run(0.6f);
        Assert.Equal(450, slider.topButtons.transform.position.y);
        Assert.Equal(-450, slider.bottomButtons.transform.position.y);
        Assert.Equal(-300, slider.pageMarker.transform.position.y);
    }

    [Fact]
    public void nonGameToolbarShowsAndHidesButNotUnderAPopup()
    {
        BBButtonSlider slider = toolbars(true);
        // With a popup open, both show and toggle are ignored, so the non-game bar stays at its
        // hidden -450.
        BBTouchController.instance.hasPopup = true;
        BBNotificationServer.instance.postNotification("BBShowPageButtons");
        BBNotificationServer.instance.postNotification("BBTogglePageButtons");
        Player.Run(0.6f);
        Assert.Equal(-450, slider.bottomButtonsNonGame.transform.position.y);

        BBTouchController.instance.hasPopup = false;
        BBNotificationServer.instance.postNotification("BBShowPageButtons");
        Player.Run(0.6f);
        Assert.Equal(-300, slider.bottomButtonsNonGame.transform.position.y);
        // In a non-game book only the non-game bottom bar is shown, and the top bar stays hidden
        // at 450.
        Assert.Equal(450, slider.topButtons.transform.position.y);

        BBNotificationServer.instance.postNotification("BBHidePageButtons");
        Player.Run(0.6f);
        Assert.Equal(-450, slider.bottomButtonsNonGame.transform.position.y);
    }

    /// <summary>The nav strip, started, and a touch on it.</summary>
    static BBTouchEvent navStripTouch()
    {
        mainCamera(384);
        GameObject strip = make("navStrip");
        strip.AddComponent<Collider>();
        strip.AddComponent<BBCenterNavButton>();
        // One frame lets BBCenterNavButton start, and the tests expect it to have stretched the
        // strip before any touch arrives.
        Player.Frame();
        BBTouchEvent touch = new BBTouchEvent();
        touch.touchedObject = strip;
        return touch;
    }

    static void send(BBTouchEvent touch, TouchPhase phase, float x, float y)
    {
        // The same event object is reused for every phase, with only phase and position changed
        // before it is delivered to the touched object.
        touch.phase = phase;
        touch.screenPosition = new Vector2(x, y);
        touch.touchedObject.SendMessage("singleTouch", touch);
    }
}
