using System.Collections.Generic;

/// <summary>
/// The reader's character: what it carries.
/// </summary>
public class BBCharacter
{
    private Dictionary<string, int> inventory = new Dictionary<string, int>();

    public int inventoryItemQuantity(string itemID)
    {
        int quantity;
        inventory.TryGetValue(itemID, out quantity);
        return quantity;
    }

    /// <summary>
    /// A negative quantity drops items; the count never goes below 0.
    /// </summary>
    public void pickupItemWithID(string itemID, int quantity)
    {
        int newQuantity = inventoryItemQuantity(itemID) + quantity;
        inventory[itemID] = newQuantity < 0 ? 0 : newQuantity;
    }

    /// <summary>
    /// Tells whatever shows the character to show it again.
    /// </summary>
    public void refreshStats()
    {
        BBNotificationServer.instance.postNotification("BBUpdateStats");
    }
}
