/// <summary>
/// A link taken after a dice roll.
/// </summary>
public class BBRollLink : BBStoryLink
{
}
