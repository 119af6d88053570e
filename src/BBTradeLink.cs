/// <summary>
/// A link taken after a trade.
/// </summary>
public class BBTradeLink : BBStoryLink
{
}
