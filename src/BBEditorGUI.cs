/*
 * Draws an in-game debug window with Unity's immediate-mode GUI, redrawn every OnGUI call. The
 * mode string picks which page fills the editor pane: inventory pickup and drop, jump to a
 * section, a searchable read-only config listing, or plain notes. drawWindow runs first each frame
 * and computes navRect and editorRect, which the page methods then lay out from. Opening the
 * window loads game IDs and the character and disables touch input; close restores input.
 */
using System.Collections;
using UnityEngine;

public class BBEditorGUI : MonoBehaviour
{
    public GUISkin skin;
    public Vector2 startPoint;

    public float windowWidth = 800.0f;
    public float windowHeight = 600.0f;

    public float labelWidth = 100.0f;
    public float labelHeight = 40;
    public float gutter = 20;

    /// <summary>
    /// This defaults to true, so the window can be open before preloadData has ever run; the
    /// inventory page then lists no rows until the window is closed and reopened.
    /// </summary>
    public bool windowIsOpen = true;
    /// <summary>
    /// Each value must match one of the exact strings compared in OnGUI, and it is also shown as
    /// the editor box's title.
    /// </summary>
    public string mode = "Inventory";
    private Vector2 scrollViewVector = Vector2.zero;

    ArrayList allGameIDs = new ArrayList();
    string sectionText = "1";
    string searchText = string.Empty;
    /// <summary>
    /// Holds the filtered row count from the previous frame, used to size the scroll area before
    /// this frame's count is known; the 1 covers the header row.
    /// </summary>
    int searchRowCount = 1;

    Rect windowRect;
    Rect navRect;
    Rect editorRect;
    BBCharacter theCharacter;

    void Start()
    {
        float winX = (Screen.width - windowWidth) / 2;
        float winY = (Screen.height - windowHeight) / 2;
        windowRect = new Rect(winX, winY, windowWidth, windowHeight);
    }

    void preloadData()
    {
        allGameIDs = BBGameController.instance.book.allGameIDs();
        theCharacter = BBGameController.instance.character;
    }

    void OnGUI()
    {
        // When closed, only the small Editor button is drawn, near the bottom-right of the screen.
        if (!windowIsOpen)
        {
            drawOpenEditorButton();
            return;
        }

        if (skin != null)
        {
            GUI.skin = skin;
        }

        // drawWindow must come first because it sets navRect and editorRect, which every later
        // draw call reads.
        drawWindow();
        drawNavButtons();

        if (mode == "Inventory")
        {
            drawPickup();
        }

        if (mode == "Go To Section")
        {
            drawSection();
        }

        if (mode == "Configuration")
        {
            drawConfig();
        }

        if (mode == "Achievements")
        {
            drawNote("Nope! Not yet! but soon!!!");
        }

        if (mode == "Achievements")
        {
            drawNote("Nope! Not yet! but soon!!!");
        }

        // This mode is only set by the show or hide back buttons toggle, so the note appears right
        // after a change.
        if (mode == "backButton")
        {
                drawNote("Back buttons allow you to traverse the gamebook" +
                     "\nin reverse. This will totally mess up your character.");
        }

        drawCloseButton();
    }

    void drawWindow()
    {
        float winX = (Screen.width - windowWidth) / 2;
        float winY = (Screen.height - windowHeight) / 2;
        // The window is re-centred on every call, so it follows changes in screen size.
        windowRect = new Rect(winX, winY, windowWidth, windowHeight);

        navRect = windowRect;
        navRect.x += gutter;
        navRect.y += gutter * 5;
        // The nav column starts 5 gutters down and stops 40 plus 2 gutters above the window
        // bottom, leaving room for Close. With the defaults it is 600 - 180 = 420 tall.
        navRect.height -= gutter * 7 + 40;
        navRect.width = 140;

        editorRect = navRect;
        editorRect.x += gutter + navRect.width;
        // The editor pane fills the remaining width: 800 - 140 - 60 = 600 with the defaults.
        editorRect.width = windowRect.width - navRect.width - (gutter * 3);

        GUI.Box(windowRect, "Debug Editor");
        GUI.Box(navRect, "Options");
        GUI.Box(editorRect, mode);
    }

    void drawNavButtons()
    {
        Rect buttonRect = navRect;
        buttonRect.x += gutter;
        buttonRect.y += gutter * 5;
        buttonRect.width -= (gutter * 2);
        buttonRect.height = labelHeight;
        if (GUI.Button(buttonRect, "Inventory"))
        {
            mode = "Inventory";
        }

        // Each button sits one button height plus a gutter (60 by default) below the previous one.
        buttonRect.y += gutter + buttonRect.height;
        if (GUI.Button(buttonRect, "Go To Section"))
        {
            mode = "Go To Section";
        }

        buttonRect.y += gutter + buttonRect.height;
        if (GUI.Button(buttonRect, "Achievements"))
        {
            mode = "Achievements";
        }

        buttonRect.y += gutter + buttonRect.height;
        if (GUI.Button(buttonRect, "Configuration"))
        {
            searchText = string.Empty;
            mode = "Configuration";
        }

        buttonRect.y += gutter + buttonRect.height;
        // The setting is stored in PlayerPrefs, so it persists between runs, and the button offers
        // the opposite of the stored state. After a flip, the current section is reparsed and
        // BBUpdateFont is posted so the visible text reflects the change.
        if (PlayerPrefs.GetInt("BBShowBackButtons", 0) == 0)
        {
            if (GUI.Button(buttonRect, "Show Back Buttons"))
            {
                int showBackButtons = 1;
                PlayerPrefs.SetInt("BBShowBackButtons", showBackButtons);
                BBGameController.instance.section.reparseContent(null);
                BBNotificationServer.instance.postNotification("BBUpdateFont");
                mode = "backButton";
            }
        }
        else
        {
            if (GUI.Button(buttonRect, "Hide Back Buttons"))
            {
                int showBackButtons = 0;
                PlayerPrefs.SetInt("BBShowBackButtons", showBackButtons);
                BBGameController.instance.section.reparseContent(null);
                BBNotificationServer.instance.postNotification("BBUpdateFont");
                mode = "backButton";
            }
        }
    }

    void drawOpenEditorButton()
    {
        Rect openRect = new Rect(Screen.width - 80, Screen.height - 40, 55, 23);
        if (GUI.Button(openRect, "Editor"))
        {
            windowIsOpen = true;
            // Data is reloaded on each opening, so the inventory page shows current items and
            // quantities. Touch input is disabled so clicks meant for the window do not reach the
            // game.
            preloadData();
            BBTouchController.instance.disableInput();
        }
    }

    void drawCloseButton()
    {
        Rect closeRect = new Rect(0, 0, 150, 40);
        // Places the Close button in the window's bottom-right corner, inset by one gutter.
        closeRect.x = windowRect.x + windowRect.width - closeRect.width - gutter;
        closeRect.y = windowRect.y + windowRect.height - closeRect.height - gutter;

        if (GUI.Button(closeRect, "Close"))
        {
            close();
        }
    }

    /// <summary>
    /// Refreshes the reader's character, so a window that started open and never ran preloadData
    /// closes too.
    /// </summary>
    void close()
    {
        windowIsOpen = false;
        // Restores the touch input that was disabled when the window opened.
        BBTouchController.instance.enableInput();
        BBGameController.instance.character.refreshStats();
    }

    void drawPickup()
    {
        Rect r = editorRect;
        r.x += gutter;
        r.y += gutter * 5;
        r.width = 390;
        r.height -= gutter * 6;

        Rect innerSV = r;
        // The scroll content holds one row of label height plus gutter (60 by default) per game
        // ID; for example, 10 IDs give 600 units.
        innerSV.height = allGameIDs.Count * (labelHeight + gutter);
        innerSV.width = 370;
        scrollViewVector = GUI.BeginScrollView(r, scrollViewVector, innerSV);
        GUI.Box(innerSV, string.Empty);

        // innerSV keeps r's origin, so rows placed from r line up with the content box.
        Rect lineRect = r;
        lineRect.width = 70;
        lineRect.height = labelHeight;
        lineRect.x += gutter + 210;
        lineRect.y += gutter;

        Rect dropRect = lineRect;
        dropRect.x += gutter + lineRect.width;

        Rect labelRect = lineRect;
        labelRect.width = 200;
        labelRect.x = r.x + gutter;
        for (int i = 0; i < allGameIDs.Count; i++)
        {
            string id = allGameIDs[i] as string;
            int quantity = theCharacter.inventoryItemQuantity(id);

            string name = id;
            // Names over 25 characters are cut to 25 plus an ellipsis to fit the 200-wide label,
            // and the held quantity is appended in brackets.
            if (name.Length > 25)
            {
                name = id.Substring(0, 25) + "...";
            }
            string label = name + "(" + quantity + ")";
            GUI.Label(labelRect, label);
            if (GUI.Button(lineRect, "pickup"))
            {
                theCharacter.pickupItemWithID(id, 1);
            }

            if (GUI.Button(dropRect, "drop"))
            {
                // Drop reuses the pickup call with a quantity of -1.
                theCharacter.pickupItemWithID(id, -1);
            }

            lineRect.y += gutter + lineRect.height;
            labelRect.y = lineRect.y;
            dropRect.y = lineRect.y;
        }

        GUI.EndScrollView();
    }

    void drawConfig()
    {
        Rect r = editorRect;
        r.x += 50;
        r.y += 7 + (gutter * 3);
        r.width = 100;
        r.height = labelHeight;

        GUI.Label(r, "narrow search:");
        r.x += r.width + gutter;
        r.width = 240;

        // searchText is read back each frame; it is cleared whenever the Configuration page is
        // entered.
        searchText = GUI.TextArea(r, searchText);

        Rect re = editorRect;
        re.x += gutter;
        re.y += gutter * 10;
        re.width = 540 + 80;
        re.height -= gutter * 11;

        Rect innerSV = re;
        // With a filter active, the previous frame's match count sizes the scroll area, because
        // this frame's matches are only counted further down.
        if (searchText.Length > 0)
        {
            innerSV.height = searchRowCount * (labelHeight + gutter);
        }
        else
        {
            innerSV.height = BBConfigManager.instance.configuration.Keys.Count * (labelHeight + gutter);
        }
        innerSV.width = 610;
        scrollViewVector = GUI.BeginScrollView(re, scrollViewVector, innerSV);
        GUI.Box(innerSV, string.Empty);

        Rect lineRect = re;
        lineRect.width = 150 + 160;
        lineRect.height = labelHeight;
        lineRect.x += gutter + 140 + 135;
        lineRect.y += gutter;

        Rect labelRect = lineRect;
        labelRect.x += gutter + lineRect.width;

        Rect keyRect = lineRect;
        keyRect.width = 130 + 135;
        keyRect.x = re.x + gutter;

        // GetStyle hands back the skin's own Label style object, so alignment changes here affect
        // later labels too. That is why alignment is set per column and reset at the end.
        GUIStyle lineStyle = GUI.skin.GetStyle("Label");
        lineStyle.alignment = TextAnchor.UpperLeft;
        lineStyle.alignment = TextAnchor.UpperRight;
        GUI.Label(keyRect, "KEY");

        lineStyle.alignment = TextAnchor.UpperLeft;
        GUI.Label(lineRect, "VALUE");

        lineRect.y += gutter + lineRect.height;
        keyRect.y = lineRect.y;
        labelRect.y = lineRect.y;

        ArrayList allKeys = new ArrayList();
        // Keys are copied into an ArrayList so they can be listed in alphabetical order.
        foreach (string key in BBConfigManager.instance.configuration.Keys)
        {
            allKeys.Add(key);
        }

        allKeys.Sort();
        searchRowCount = 1;

        foreach (string key in allKeys)
        {
            // Concatenating with an empty string turns any value type into text, and a null value
            // becomes an empty string.
            string value = string.Empty + BBConfigManager.instance.configuration[key];
            if (searchText.Length > 0)
            {
                bool found = false;
                // Matching is case-insensitive on either the key or the value; rows that match
                // neither are skipped and take up no space.
                if (value.ToLower().Contains(searchText.ToLower()))
                {
                    found = true;
                }
                if (key.ToLower().Contains(searchText.ToLower()))
                {
                    found = true;
                }

                if (!found)
                {
                    continue;
                }
            }

            lineStyle.alignment = TextAnchor.UpperRight;
            GUI.Label(keyRect, key);
            lineStyle.alignment = TextAnchor.UpperLeft;
            GUI.Label(lineRect, value);

            lineRect.y += gutter + lineRect.height;
            keyRect.y = lineRect.y;
            labelRect.y = lineRect.y;
            searchRowCount++;
        }

        GUI.EndScrollView();
        lineStyle.alignment = TextAnchor.UpperRight;
    }

    void drawSection()
    {
        Rect r = editorRect;
        r.x += 50;
        r.y += 23 + (gutter * 5);
        r.width = 100;
        r.height = labelHeight;

        GUI.Label(r, "Jump To Section:");
        r.x += r.width + gutter;
        r.width = 40;

        sectionText = GUI.TextArea(r, sectionText);
        r.x += r.width + gutter;
        r.width = 80;

        if (GUI.Button(r, "GO!"))
        {
            // Empty or non-numeric input does nothing and leaves the window open.
            if (sectionText.Length < 1)
            {
                return;
            }

            int sectionID;
            if (!int.TryParse(sectionText, out sectionID))
            {
                return;
            }

            // The jump is handed by message to the object tagged masterLayout, which must exist.
            // DontRequireReceiver only suppresses the error when that object has no jumpToSection
            // handler.
            GameObject board = GameObject.FindWithTag("masterLayout");
            board.SendMessage("jumpToSection", sectionID, SendMessageOptions.DontRequireReceiver);
            // Closing after a jump restores input and refreshes the character's stats.
            close();
        }
    }

    void drawNote(string note)
    {
        Rect r = editorRect;
        r.x += 50;
        r.y += 23 + (gutter * 5);
        r.width = 400;
        r.height = labelHeight * 5;

        GUIStyle lineStyle = GUI.skin.GetStyle("Label");
        lineStyle.alignment = TextAnchor.UpperLeft;
        GUI.Label(r, note, lineStyle);
        // Resets the shared label style to right alignment, matching how drawConfig leaves it.
        lineStyle.alignment = TextAnchor.UpperRight;
    }
}
