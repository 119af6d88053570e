/*
 * popupMultiButton stores a message, paired lists of button labels and method names, and a target,
 * then marks the touch controller as having a popup. Every OnGUI pass draws the box and buttons
 * until one is pressed. That press closes the popup, sends the button's method to the target and
 * posts BBPopupDidClose.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// A popup with a message and a row of buttons, drawn centred on the screen. Pressing a button
/// sends its method to the target and closes the popup.
/// </summary>
public class BBPopupController : MonoBehaviour
{
    public static BBPopupController instance;
    public float width = 400;
    public float height = 200;
    public float gutter = 20;

    private string message;
    private ArrayList buttonTexts;
    private ArrayList methods;
    private GameObject target;

    void Awake()
    {
        instance = this;
    }

    public void popupMultiButton(string aMessage, ArrayList theButtonTexts, ArrayList theMethods, GameObject aTarget)
    {
        message = aMessage;
        buttonTexts = theButtonTexts;
        methods = theMethods;
        target = aTarget;
        BBTouchController.instance.hasPopup = true;
    }

    void OnGUI()
    {
        if (message == null)
        {
            return;
        }

        Rect box = new Rect((BBGameScreen.Width() - width) / 2, (BBGameScreen.Height() - height) / 2, width, height);
        GUI.Box(box, message);

        // Buttons share the width left after a gutter on each side and between them: width 400,
        // gutter 20 and two buttons give (400 - 60) / 2 = 170 each, placed at box.x + 20 and box.x
        // + 210.
        float buttonWidth = (width - gutter * (buttonTexts.Count + 1)) / buttonTexts.Count;
        Rect buttonRect = new Rect(box.x + gutter, box.y + height - gutter - 40, buttonWidth, 40);
        for (int i = 0; i < buttonTexts.Count; i++)
        {
            if (GUI.Button(buttonRect, buttonTexts[i] as string))
            {
                close(methods[i] as string);
                return;
            }
            buttonRect.x += buttonWidth + gutter;
        }
    }

    void close(string method)
    {
        // Clearing before the method is sent lets a method that opens a new popup keep it open.
        message = null;
        BBTouchController.instance.hasPopup = false;
        target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
        BBNotificationServer.instance.postNotification("BBPopupDidClose");
    }
}
