/// <summary>
/// A link from one section to another; a sectionID of -1 ends the book.
/// </summary>
public class BBStoryLink
{
    public int sectionID;
}
