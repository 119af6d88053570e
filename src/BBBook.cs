using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The gamebook: its items and sections, one a line.
///   item ID
///   section ID|text|links
/// Links are separated by spaces: "12" goes to section 12, "r12" after a roll, "t12" after a trade,
/// and "-1" ends the book.
/// </summary>
public class BBBook
{
    public int firstSectionID;
    private Dictionary<int, BBSection> sections = new Dictionary<int, BBSection>();
    private ArrayList gameIDs = new ArrayList();

    /// <summary>
    /// Reads the book that Mercury Mouse left in the persistent data folder, or else the one in
    /// Resources.
    /// </summary>
    public void parseMeta()
    {
        string bookPath = Application.persistentDataPath + "/book.txt";
        string bookText;
        if (File.Exists(bookPath))
        {
            bookText = File.ReadAllText(bookPath);
        }
        else
        {
            bookText = ((TextAsset)Resources.Load("book")).text;
        }

        sections.Clear();
        gameIDs.Clear();
        foreach (string rawLine in bookText.Split('\n'))
        {
            string line = rawLine.Trim();
            if (line.StartsWith("item "))
            {
                gameIDs.Add(line.Substring(5).Trim());
            }
            else if (line.StartsWith("section "))
            {
                string[] parts = line.Substring(8).Split('|');
                BBSection section = new BBSection();
                section.id = int.Parse(parts[0]);
                section.text = parts[1];
                foreach (string link in parts[2].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    section.links.Add(linkWithString(link));
                }
                if (sections.Count == 0)
                {
                    firstSectionID = section.id;
                }
                sections[section.id] = section;
            }
        }
    }

    BBStoryLink linkWithString(string linkString)
    {
        BBStoryLink link = new BBStoryLink();
        if (linkString.StartsWith("r"))
        {
            link = new BBRollLink();
        }
        else if (linkString.StartsWith("t"))
        {
            link = new BBTradeLink();
        }
        link.sectionID = int.Parse(linkString.TrimStart('r', 't'));
        return link;
    }

    public ArrayList allGameIDs()
    {
        return gameIDs;
    }

    /// <summary>
    /// null when the book has no such section.
    /// </summary>
    public BBSection sectionWithID(int sectionID)
    {
        BBSection section;
        sections.TryGetValue(sectionID, out section);
        return section;
    }
}
