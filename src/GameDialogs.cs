using UnityEngine;

/// <summary>
/// Opens the level's dialogs; sits on the main camera, where TimeController, finalpoint and enem
/// look it up.
/// </summary>
public class GameDialogs : MonoBehaviour {

    public GameObject dialogPaused;
    public GameObject dialogTimesUp;
    public GameObject dialogFailed;
    public GameObject dialogSuccess;

    public void Dia_Paused(bool show)
    {
        dialogPaused.SetActive(show);
    }
    public void Dia_TimesUp()
    {
        dialogTimesUp.SetActive(true);
    }
    public void Dia_Failed()
    {
        dialogFailed.SetActive(true);
    }
    public void Dia_Success()
    {
        dialogSuccess.SetActive(true);
    }
}
