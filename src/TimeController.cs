/*
 * Runs the per-level countdown: Start loads the limit for the current scene from a table, and each
 * Update subtracts frame time unless paused, then shows whole seconds left over the limit. A tap
 * whose ray hits the pause button opens the pause dialog and freezes time. When the count goes
 * negative it shows one interstitial, opens the times-up dialog, hides the game controls and
 * freezes time. The static flags isTimeOver, isGamePaused and backpress are shared with the other
 * level scripts, which read or set them.
 */
using System.Collections;
using UnityEngine;

public class TimeController : MonoBehaviour
{

    public static bool isTimeOver = false;
    public GameObject excavator1;
    public GameObject dumper;
    public GameObject gameControler;
    public TextMesh timeTM;
    /// <summary>
    /// Indexed by Application.loadedLevel, so the order of entries must match the build order of
    /// the scenes.
    /// </summary>
    private int[] timeToCompleteLevels = { 180, 0, 0, 200, 160, 100, 160, 180, 160, 160, 200, 200, 200, 200, 150, 140, 130, 120, 120, 120, 120, 120, 120 };
    public float timeToCompleteLevel;
    public static bool isGamePaused;
    public GameObject buttonPaused;
    public Camera cam;
    RaycastHit hit;
    Ray ray;



    bool checkIt;

    public bool charbost;

    public static bool backpress;

    void Awake()
    {
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
    }
    void Start()
    {
        backpress = false;
        timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
        checkIt = false;
        charbost = false;
        isTimeOver = false;
        isGamePaused = false;
    }

    // Update is called once per frame
    void Update()
    {
        ray = cam.ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject == buttonPaused)
                {
                    GetComponent<GameDialogs>().Dia_Paused(true);
                    isGamePaused = true;
                    Time.timeScale = 0;
                }
            }
        }

        // The >= 0 check lets the timer fall just below zero once, and the next block reacts to
        // that first negative value.
        if (timeToCompleteLevel >= 0 && !isGamePaused)
            timeToCompleteLevel -= Time.deltaTime;


        // isTimeOver limits the times-up handling to the first frame after the timer goes
        // negative.
        if ((timeToCompleteLevel < 0) && (!isTimeOver))
        {
            if (!charbost)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
                charbost = true;
            }
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
            if (gameControler)
                gameControler.SetActive(false);
            Time.timeScale = 0;
            backpress = true;
            isTimeOver = true;
        }
        // Example: 37.8 seconds left in a level with a limit of 180 shows "37/180"; the cast
        // truncates toward zero, so -0.2 also shows 0.
        timeTM.text = ((int)timeToCompleteLevel).ToString() + "/"+ timeToCompleteLevels[Application.loadedLevel].ToString();
    }

    IEnumerator Delay(float t)
    {
        yield return new WaitForSeconds(t);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
    }
}
