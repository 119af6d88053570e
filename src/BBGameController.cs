using UnityEngine;

/// <summary>
/// The reader on the master layout: the book, the character and the section shown.
/// </summary>
public class BBGameController : MonoBehaviour
{
    public static BBGameController instance;
    public BBBook book;
    public BBCharacter character;
    public BBSection section;

    void Awake()
    {
        instance = this;
    }

    public void setBookToLoad()
    {
        book = new BBBook();
        book.parseMeta();
        character = new BBCharacter();
        jumpToSection(book.firstSectionID);
    }

    /// <summary>
    /// Shows the section, remembering the one it came from; an id the book lacks, such as the end
    /// link's -1, leaves the section shown.
    /// </summary>
    public void jumpToSection(int sectionID)
    {
        BBSection nextSection = book.sectionWithID(sectionID);
        if (nextSection == null)
        {
            return;
        }

        nextSection.fromSection = section;
        section = nextSection;
        section.reparseContent(this);
    }
}
