/*
 * Drives the visual-effect components through the scene player and checks what each one leaves
 * behind: a bookmark animation, colour fades, a text fade-in, a blinking cursor, a generated dice
 * texture, removal of an object based on platform, a frame-rate label and a camera size dump. Each
 * test builds objects with the SceneTest helpers and advances time with Player.Frame or
 * Player.Run. It then asserts on transforms, colours, renderer flags or console text. The Run
 * durations sit just past the phase boundaries the assertions expect, so changing a component's
 * timing changes which assertions hold.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class EffectsTest : SceneTest
{
    [Fact]
    public void bookmarkFadesInMovesFadesOutAndIsDeleted()
    {
        // The bookmark parents itself to the camera tagged MenuCamera. With orthographic size 384
        // on the 1024x768 screen from SceneTest, the top-left corner in that camera's local space
        // is (-384 * 1024 / 768, 384) = (-512, 384), which is where the bookmark starts.
        Camera menuCamera = make("menuCamera", "MenuCamera").AddComponent<Camera>();
        menuCamera.orthographicSize = 384;
        GameObject bookmark = make("bookmark");
        BBSpriteController s = sprite(bookmark);
        BBBookmarkAnimator animator = bookmark.AddComponent<BBBookmarkAnimator>();
        animator.fadeIn = true;
        animator.endPosition = new Vector3(100, -100, 0);
        animator.endRotation = new Vector3(0, 0, 90);
        Player.Frame();

        Assert.Same(menuCamera.transform, bookmark.transform.parent);
        Assert.Equal(new Vector3(-512, 384, 0), bookmark.transform.localPosition);
        Assert.Equal(0, s.spriteColor.a);
        Player.Run(1.1f);
        Assert.Equal(1, s.spriteColor.a);
        Player.Run(1.1f);
        // The end position is applied relative to the start: (-512 + 100, 384 - 100) = (-412,
        // 284).
        Assert.Equal(new Vector3(-412, 284, 0), bookmark.transform.localPosition);
        Assert.Equal(90, bookmark.transform.eulerAngles.z);
        Assert.True(s.renderer.enabled);
        // The last 1.2 seconds cover the fade out, and the renderer is expected to be disabled
        // once alpha reaches zero.
        Player.Run(1.2f);
        Assert.Equal(0, s.spriteColor.a);
        Assert.False(s.renderer.enabled);
    }

    [Fact]
    public void fadeChangesTheColourThenRemovesTheObject()
    {
        GameObject g = make("fader", "fader");
        g.AddComponent<Renderer>();
        BBFade fade = g.AddComponent<BBFade>();
        fade.fadeOnStart = true;
        fade.startColor = Color.white;
        fade.endColor = Color.red;
        BBSpriteController s = sprite(child(g, "sprite"));
        Player.Run(1.5f);

        // Green runs from 1 in white to 0 in red, so partway through it lies between 0.3 and 0.7.
        // The wide range absorbs frame timing.
        Assert.InRange(g.renderer.material.color.g, 0.3f, 0.7f);
        Player.Run(0.6f);
        // This uses == rather than Assert.Null because Unity's overloaded equality reports a
        // destroyed object as null even though the reference itself is not.
        Assert.True(g == null);
        Assert.Null(GameObject.FindWithTag("fader"));
        // The child sprite is checked through a reference taken before destruction, and its
        // renderer is expected to be off.
        Assert.False(s.renderer.enabled);
    }

    [Fact]
    public void fadeInRaisesTheTextAlphaAfterTheDelay()
    {
        GameObject g = make("text");
        TextMesh text = g.AddComponent<TextMesh>();
        text.font = new Font();
        g.AddComponent<BBFadeIn>();
        Player.Run(1);

        // After one second the delay has not yet passed, so alpha is still 0. The next 1.1 seconds
        // take it to 1.
        Assert.Equal(0, text.font.material.color.a);
        Player.Run(1.1f);
        Assert.Equal(1, text.font.material.color.a);
    }

    [Fact]
    public void cursorBlinksEachBlinkSpeed()
    {
        GameObject g = make("cursor");
        g.AddComponent<Renderer>();
        g.AddComponent<BBBlinkingCursor>();
        Player.Frame();

        // The first frame already switches the cursor off, and each later 0.25 second step flips
        // it again.
        Assert.False(g.renderer.enabled);
        Player.Run(0.25f);
        Assert.True(g.renderer.enabled);
        Player.Run(0.25f);
        Assert.False(g.renderer.enabled);
    }

    [Fact]
    public void diceGetATwoColourTextureAndSpin()
    {
        GameObject g = make("dice");
        g.AddComponent<Renderer>();
        g.AddComponent<BBDynamicTexture>();
        Player.Run(1);

        Texture2D texture = g.renderer.material.mainTexture;
        // Two neighbouring pixels are expected in different colours, and Point filtering keeps
        // them from blending into each other.
        Assert.Equal(Color.blue, texture.GetPixel(0, 1));
        Assert.Equal(Color.red, texture.GetPixel(1, 0));
        Assert.Equal(FilterMode.Point, texture.filterMode);
        // With zero decimal places of precision, this expects the dice to have turned about 25
        // degrees around y after one second.
        Assert.Equal(25, g.transform.eulerAngles.y, 0);
        Player.Frame();
        // A further frame must keep the same texture object rather than build a new one.
        Assert.Same(texture, g.renderer.material.mainTexture);
    }

    [Fact]
    public void destroyIfNotDesktopDeletesTheSpritesAndTheObject()
    {
        GameObject g = make("mobileOnly");
        g.AddComponent<BBDestroyIfNotDesktop>();
        BBSpriteController s = sprite(child(g, "sprite"));
        Player.Frame();

        // One frame is enough for both the object and its child sprite to be destroyed, and the
        // sprite's renderer is disabled along the way.
        Assert.True(g == null);
        Assert.True(s == null);
        Assert.False(s.renderer.enabled);
    }

    [Fact]
    public void fpsShowsTheFrameRate()
    {
        TextMesh text = make("fps").AddComponent<TextMesh>();
        text.gameObject.AddComponent<BBFps>().textMesh = text;
        Player.Run(0.55f);

        // After 0.55 seconds the label shows the frame rate with two decimals after the x: prefix.
        // The expected 60.00 depends on the rate at which the player steps frames.
        Assert.Equal("x:60.00", text.text);
    }

    [Fact]
    public void cameraDumpPrintsTheSizes()
    {
        // Console output is captured in a StringWriter, and the original writer is restored before
        // asserting, so later tests write to the real console again.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        mainCamera();
        make("dump").AddComponent<BBCameraDump>();
        Player.Frame();
        Console.SetOut(console);

        Assert.Contains("width 1024", output.ToString());
        // The aspect 1024 / 768 = 1.333... is printed to two decimals.
        Assert.Contains("aspect 1.33", output.ToString());
        Assert.Contains("screen 1024", output.ToString());
    }
}
