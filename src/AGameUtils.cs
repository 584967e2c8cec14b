using UnityEngine;

public class AGameUtils
{
    /// <summary>
    /// Opens the player's mail app on a new feedback mail; the player picks the address.
    /// </summary>
    public static void SendFeedbackMail()
    {
        Application.OpenURL("mailto:?subject=Feedback");
    }
}
