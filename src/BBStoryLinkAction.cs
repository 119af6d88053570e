using UnityEngine;

/// <summary>
/// The touchable object of a link: a touch that ends on it takes the reader to the link's section.
/// </summary>
public class BBStoryLinkAction : BBTouchable
{
    public BBStoryLink storyLink;

    override public void singleTouch(BBTouchEvent touch)
    {
        if (touch.touchedObject != gameObject || touch.phase != TouchPhase.Ended)
        {
            return;
        }

        GameObject board = GameObject.FindWithTag("masterLayout");
        board.SendMessage("jumpToSection", storyLink.sectionID, SendMessageOptions.DontRequireReceiver);
    }
}
