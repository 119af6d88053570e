using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh scene on a 1024x768 screen; the engine's state is static.
/// </summary>
public class SceneTest
{
    public SceneTest()
    {
        newScene(1024, 768);
    }

    protected static void newScene(int width, int height)
    {
        Player.NewScene(width, height);
        BBTouchController.instance.hasPopup = false;
        BBTouchController.instance.enableInput();
    }

    protected static GameObject make(string name, string tag = "Untagged")
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        return g;
    }

    /// <summary>The main camera; orthographic size 384 on the 1024 wide base.</summary>
    protected static Camera mainCamera(float orthographicSize = 384)
    {
        Camera cam = make("Main Camera", "MainCamera").AddComponent<Camera>();
        cam.orthographicSize = orthographicSize;
        return cam;
    }

    /// <summary>The master layout with the reader, its book loaded.</summary>
    protected static BBGameController reader()
    {
        GameObject board = make("masterLayout", "masterLayout");
        BBGameController controller = board.AddComponent<BBGameController>();
        board.AddComponent<BBAutoLoadBook>();
        Player.Run(1);
        return controller;
    }

    /// <summary>A sprite with its renderer on this object.</summary>
    protected static BBSpriteController sprite(GameObject g, float width = 10, float height = 10)
    {
        g.AddComponent<Renderer>();
        BBSpriteController s = g.AddComponent<BBSpriteController>();
        s.pixelWidth = width;
        s.pixelHeight = height;
        return s;
    }

    protected static GameObject child(GameObject parent, string name)
    {
        GameObject g = make(name);
        g.transform.parent = parent.transform;
        return g;
    }

    protected static GameObject link(int index)
    {
        return GameObject.FindGameObjectsWithTag("touchable")[index];
    }

    protected static void touch(GameObject target, TouchPhase phase, float x = 0, float y = 0)
    {
        BBTouchEvent touchEvent = new BBTouchEvent();
        touchEvent.touchedObject = target;
        touchEvent.phase = phase;
        touchEvent.screenPosition = new Vector2(x, y);
        target.SendMessage("singleTouch", touchEvent);
    }

    protected static GUI.Drawn drawn(string text)
    {
        return GUI.drawn.Find(d => d.text == text);
    }

    /// <summary>Clicks the middle of what the last frame drew with this text; one frame takes the
    /// click and the next draws what follows.</summary>
    protected static void click(string text)
    {
        click(drawn(text));
    }

    protected static void click(GUI.Drawn button)
    {
        Player.Click(new Vector2(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2));
        Player.Frame();
        Player.Frame();
    }

    /// <summary>Types into the text area that the last frame drew.</summary>
    protected static void type(string text)
    {
        Rect area = GUI.drawn.Find(d => d.kind == "TextArea").rect;
        Player.Type(new Vector2(area.x + 1, area.y + 1), text);
        Player.Frame();
    }
}
