/// <summary>
/// Whether touches are taken, and whether a popup is open.
/// </summary>
public class BBTouchController
{
    private static BBTouchController sharedController;
    public bool hasPopup = false;
    public bool inputEnabled = true;

    public static BBTouchController instance
    {
        get
        {
            if (sharedController == null)
            {
                sharedController = new BBTouchController();
            }
            return sharedController;
        }
    }

    public void disableInput()
    {
        inputEnabled = false;
    }

    public void enableInput()
    {
        inputEnabled = true;
    }
}
