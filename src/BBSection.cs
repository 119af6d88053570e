using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One section of the book: its text, its links and the section it was entered from.
/// </summary>
public class BBSection
{
    public int id;
    public string text;
    public List<BBStoryLink> links = new List<BBStoryLink>();
    public BBSection fromSection;

    private static GameObject content;
    private const float linkSpacing = 60;

    /// <summary>
    /// Rebuilds what the reader shows under the master layout: the text, and one touchable object
    /// per link. While BBShowBackButtons is on, a link back to the section it came from is added.
    /// What the last parse made goes.
    /// </summary>
    public void reparseContent(object sender)
    {
        if (content != null)
        {
            Object.Destroy(content);
        }

        content = new GameObject("sectionContent");
        content.transform.parent = GameObject.FindWithTag("masterLayout").transform;
        content.AddComponent<TextMesh>().text = text;

        float y = 0;
        foreach (BBStoryLink link in links)
        {
            y -= linkSpacing;
            addLink("Autoplay_activeLink", link, y);
        }

        if (PlayerPrefs.GetInt("BBShowBackButtons", 0) == 1 && fromSection != null)
        {
            BBStoryLink backLink = new BBStoryLink();
            backLink.sectionID = fromSection.id;
            addLink("backLink", backLink, y - linkSpacing);
        }
    }

    void addLink(string name, BBStoryLink link, float y)
    {
        GameObject linkObject = new GameObject(name);
        linkObject.tag = "touchable";
        linkObject.transform.parent = content.transform;
        linkObject.transform.localPosition = new Vector3(0, y, 0);
        BBStoryLinkAction action = linkObject.AddComponent<BBStoryLinkAction>();
        action.storyLink = link;
    }
}
