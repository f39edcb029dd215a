namespace TalsaNix
{
    /// <summary>
    /// Unsubscription of a campaign message. FormMain.CheckUnsubscriptionLink creates one while it
    /// looks for the unsubscribe link ("UnsubscribeWord=") in the bodies itself; no member of it is
    /// used.
    /// </summary>
    public class C_Unsubscription
    {
    }
}
