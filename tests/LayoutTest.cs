/*
 * Checks the components that adapt cameras and objects to screen size and orientation. Each case
 * calls newScene with a resolution, adds one component, usually runs a frame, and compares scale,
 * position, visibility or colour with values worked out from that resolution. Three aspect bands
 * recur: 4:3 landscape, wide landscape such as 1136x640, and portrait. The offset theories give
 * each band a distinct x so the chosen branch shows in the result. Tests that must set fields
 * before the component acts deactivate the object first and reactivate it afterwards.
 */
using UnityEngine;
using Xunit;

public class LayoutTest : SceneTest
{
    /// <summary>
    /// In landscape the expected size keeps half the visible width at 512 units: 512 * 1536 / 2048
    /// = 384 and 512 * 640 / 1136 = 288.45. Portrait expects 512. The x offsets 1, 2 and 3 identify
    /// the landscape, wide and portrait branches.
    /// </summary>
    [Theory]
    [InlineData(2048, 1536, 384, 1)]
    [InlineData(1136, 640, 288.45f, 2)]
    [InlineData(768, 1024, 512, 3)]
    public void cameraAdjusterSizesTheCameraAndPicksTheOffset(int width, int height, float size, float x)
    {
        newScene(width, height);
        Camera cam = mainCamera(5);
        BBCameraAdjuster adjuster = cam.gameObject.AddComponent<BBCameraAdjuster>();
        adjuster.landscapeCameraOffset = new Vector2(1, 0);
        adjuster.landscapeWideOffset = new Vector2(2, 0);
        adjuster.portraitCameraOffset = new Vector2(3, 0);
        Player.Frame();

        Assert.Equal(size, cam.orthographicSize, 2);
        Assert.Equal(x, cam.transform.position.x);
    }

    /// <summary>
    /// The 576x1024 screen replaces the starting size 5 with 441.6, while 1024x768 leaves it at 5.
    /// Both are compared to two decimals.
    /// </summary>
    [Theory]
    [InlineData(576, 1024, 441.6f)]
    [InlineData(1024, 768, 5)]
    public void aspectFixerZoomsOutOnlyOnNarrowScreens(int width, int height, float size)
    {
        newScene(width, height);
        Camera cam = mainCamera(5);
        cam.gameObject.AddComponent<BBCameraAspectFixer>();
        Player.Frame();

        Assert.Equal(size, cam.orthographicSize, 2);
    }

    /// <summary>
    /// Each band picks its own x offset. The child sprite with pixel width 30 must end with local x
    /// scale 30, showing the sprite was refreshed after the move.
    /// </summary>
    [Theory]
    [InlineData(1024, 768, 1)]
    [InlineData(1136, 640, 2)]
    [InlineData(768, 1024, 3)]
    public void aspectPositionerShiftsAndRefreshesItsSprites(int width, int height, float x)
    {
        newScene(width, height);
        GameObject g = make("positioned");
        BBAspectDependentPositioner positioner = g.AddComponent<BBAspectDependentPositioner>();
        positioner.landscapeOffset = new Vector2(1, 0);
        positioner.landscapeWideOffset = new Vector2(2, 0);
        positioner.portraitOffset = new Vector2(3, 0);
        BBSpriteController s = sprite(child(g, "sprite"), 30, 40);
        Player.Frame();

        Assert.Equal(x, g.transform.position.x);
        Assert.Equal(30, s.transform.localScale.x);
    }

    [Fact]
    public void edgerPinsToTheScreenEdgesInLandscape()
    {
        newScene(2048, 1536);
        mainCamera(384);
        GameObject g = make("edged");
        // The object is inactive while the edger's fields are set, so reactivating it places it
        // with those fields already in effect. No frame is run in this test.
        g.active = false;
        BBGUIEdger edger = g.AddComponent<BBGUIEdger>();
        edger.topEdge = true;
        edger.rightEdge = true;
        edger.centerLeftColumn = true;
        edger.offset = new Vector3(0, -10, 0);
        g.active = true;

        // The top edge at the camera's 384 plus the -10 offset gives y = 374.
        Assert.Equal(new Vector3(256, 374, 0), g.transform.localPosition);
    }

    [Fact]
    public void edgerHidesItsSpritesInPortraitWhenAsked()
    {
        newScene(768, 1024);
        mainCamera(512);
        GameObject g = make("edged");
        g.active = false;
        g.AddComponent<BBGUIEdger>().hideInPortrait = true;
        BBSpriteController s = sprite(child(g, "sprite"));
        g.active = true;

        // With hideInPortrait on a 768x1024 screen, activation switches the object back off and
        // disables the child sprite's renderer.
        Assert.False(g.active);
        Assert.False(s.renderer.enabled);
    }

    [Theory]
    [InlineData(2048, 1536, 384, 1024, 0)]
    [InlineData(768, 1024, 512, 1536, -384)]
    public void multiRezSizerStretchesToTheScreenWidth(int width, int height, float size, float scaleX, float x)
    {
        newScene(width, height);
        mainCamera(size);
        GameObject g = make("strip");
        // No frame runs, so the scale and position are expected immediately after AddComponent. In
        // landscape the visible width is 2 * 384 * 2048 / 1536 = 1024.
        g.AddComponent<BBMultiRezSizer>();

        Assert.Equal(scaleX, g.transform.localScale.x);
        Assert.Equal(x, g.transform.localPosition.x);
    }

    /// <summary>
    /// The visible area is 1024x768. A 50x100 picture is limited by height: 768 high and 384 wide.
    /// A 1000x100 picture is limited by width: 1024 wide and 1024 * 100 / 1000 = 102.4 high.
    /// </summary>
    [Theory]
    [InlineData(50, 100, 384, 768)]
    [InlineData(1000, 100, 1024, 102.4f)]
    public void fitToScreenFitsTheVisibleArea(float width, float height, float fittedWidth, float fittedHeight)
    {
        newScene(2048, 1536);
        mainCamera(384);
        GameObject g = make("picture");
        g.transform.localScale = new Vector3(width, height, 1);
        g.AddComponent<BBFitToScreen>();
        Player.Frame();

        Assert.Equal(fittedWidth, g.transform.localScale.x, 2);
        Assert.Equal(fittedHeight, g.transform.localScale.y, 2);
    }

    /// <summary>
    /// Portrait takes portraitScale 2, and landscape keeps the default scale of 1.
    /// </summary>
    [Theory]
    [InlineData(768, 1024, 2)]
    [InlineData(1024, 768, 1)]
    public void orientationDimensionsScaleOnlyInPortrait(int width, int height, float scale)
    {
        newScene(width, height);
        GameObject g = make("scaled");
        g.AddComponent<BBOrientationDimentions>().portraitScale = new Vector3(2, 2, 2);
        Player.Frame();

        Assert.Equal(scale, g.transform.localScale.x);
    }

    /// <summary>
    /// The third case sets neither flag but is still hidden, because 1136 / 640 = 1.775 exceeds
    /// aspectMax 1.5. The second case shows because only landscape hiding is requested.
    /// </summary>
    [Theory]
    [InlineData(1024, 768, true, false, 100, false)]
    [InlineData(768, 1024, true, false, 100, true)]
    [InlineData(1136, 640, false, false, 1.5f, false)]
    public void orientationHiderHidesTheSprites(int width, int height, bool inLandscape, bool inPortrait, float aspectMax, bool shows)
    {
        newScene(width, height);
        GameObject g = make("hider");
        BBOrientationHider hider = g.AddComponent<BBOrientationHider>();
        hider.hideInLandscape = inLandscape;
        hider.hideInPortrait = inPortrait;
        hider.aspectMax = aspectMax;
        BBSpriteController s = sprite(child(g, "sprite"));
        Player.Frame();

        Assert.Equal(shows, s.renderer.enabled);
    }

    [Theory]
    [InlineData(1024, 768, 1, 1)]
    [InlineData(768, 1024, 0.2f, 0.1f)]
    public void orientationColorTakesTheConfigColour(int width, int height, float r, float g)
    {
        newScene(width, height);
        GameObject text = make("quickstats");
        text.AddComponent<Renderer>();
        text.AddComponent<TextMesh>().font = new Font();
        text.AddComponent<BBOrientationColor>();
        Player.Frame();

        // The expected blue is 1 when r is 1 (landscape white) and 0 otherwise. The renderer's
        // material and the font's material must both carry the colour.
        Assert.Equal(new Color(r, g, r == 1 ? 1 : 0, 1), text.renderer.material.color);
        Assert.Equal(new Color(r, g, r == 1 ? 1 : 0, 1), ((TextMesh)text.GetComponent(typeof(TextMesh))).font.material.color);
    }

    [Fact]
    public void pageMarkersAreCentredWithTheCurrentOneActive()
    {
        GameObject prefab = make("marker");
        prefab.AddComponent<Renderer>();
        prefab.transform.localScale = new Vector3(10, 10, 1);
        BBPageMarker prefabMarker = prefab.AddComponent<BBPageMarker>();
        prefabMarker.inactiveScaleFactor = 0.5f;
        GameObject row = make("markers");
        BBPageMarkerController controller = row.AddComponent<BBPageMarkerController>();
        controller.markerPrefab = prefab;
        controller.markerIndex = 2;
        Player.Frame();

        // Five markers at a spacing of 20 sit at -40, -20, 0, 20 and 40. markerIndex 2 marks the
        // second child (index 1) as current, with full scale 10 and white, while the others get 10
        // * 0.5 = 5 and grey.
        Assert.Equal(5, row.transform.childCount);
        Transform second = row.transform.GetChild(1);
        Assert.Equal(-40, row.transform.GetChild(0).localPosition.x);
        Assert.Equal(-20, second.localPosition.x);
        Assert.Equal(10, second.localScale.x);
        Assert.Equal(Color.white, second.renderer.material.color);
        Assert.Equal(5, row.transform.GetChild(0).localScale.x);
        Assert.Equal(Color.grey, row.transform.GetChild(0).renderer.material.color);

        // Lowering pageCount and calling updateMarker deactivates surplus markers rather than
        // removing them, so child 3 still exists to be checked.
        controller.pageCount = 3;
        controller.updateMarker();
        Assert.False(row.transform.GetChild(3).gameObject.active);
        Assert.True(row.transform.GetChild(2).gameObject.active);
    }

    [Fact]
    public void pageMarkerSpacingNarrowsToFitTheScreen()
    {
        newScene(640, 960);
        GameObject prefab = make("marker");
        prefab.AddComponent<Renderer>();
        prefab.AddComponent<BBPageMarker>();
        BBPageMarkerController controller = make("markers").AddComponent<BBPageMarkerController>();
        controller.markerPrefab = prefab;
        controller.pageCount = 60;
        Player.Frame();

        // Sixty markers run from -315 to 315, giving a spacing of 630 / 59 ≈ 10.68 units on the
        // 640 wide screen.
        Assert.Equal(-315, controller.transform.GetChild(0).localPosition.x, 2);
        Assert.Equal(315, controller.transform.GetChild(59).localPosition.x, 2);
    }
}
