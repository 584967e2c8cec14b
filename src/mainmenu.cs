/*
 * Runs the main menu. Awake sets up the top-left banner and preloads three interstitials; Start
 * shows the banner, plus the game-end interstitial when the player returns from play. Each Update
 * a mouse ray picks the clicked control: play loads scene 2, moreapps opens a store page and
 * feedback sends mail. Exit or the Escape key hides the menu buttons behind a confirmation whose
 * yes quits the app and whose no restores them; both also show the exit interstitial.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour
{
    private Ray ray;
    private RaycastHit hit;
    public GameObject dialogexit;
    public  static bool ads = false;
    /// <summary>
    /// Static, so it survives scene loads: once play has been pressed, each later return to this
    /// scene shows the game-end interstitial.
    /// </summary>
    public static bool isBackToMainMenu;
    public GameObject fb, exit, play, moreapps, yes, no;
    void Awake()
    {
        // The ads are requested in Awake so they can load before Start shows the banner and before
        // any showAd call.
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.loadAd(MoPubAds._interstitialOnExit);
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
    }
    // Use this for initialization
    void Start()
    {
        MoPubAds.showBanner();
       
        if (isBackToMainMenu)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        }
        AudioListener.volume = 1f;
    }

    // Update is called once per frame
    void Update()
    {

        // Escape opens the same exit confirmation as the exit button and hides the four menu
        // buttons behind it.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
               MoPubAds.showAd(MoPubAds._interstitialOnExit);
                fb.SetActive(false);
                exit.SetActive(false);
                play.SetActive(false);
                moreapps.SetActive(false);
                dialogexit.SetActive(true);
           
        }
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        // Most controls are matched by collider name, but yes and no are matched by object
        // reference, and moreapps by either.
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                print(hit.collider.name);
                if (hit.collider.name == "play")
                {
                    isBackToMainMenu = true;

                    // Loads build index 2 directly rather than relative to this scene.
                    Application.LoadLevel(2);

                }
                if (hit.collider.name == "moreapps" || hit.collider.gameObject == moreapps)
                {
                    Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en");

                }
               

                if (hit.collider.name == "feedback")
                {
                    AGameUtils.SendFeedbackMail();
                   
                }



                if (hit.collider.name == "exit")
                {

                    fb.SetActive(false);
                    exit.SetActive(false);
                    play.SetActive(false);
                    moreapps.SetActive(false);
                    dialogexit.SetActive(true);
                    MoPubAds.showAd(MoPubAds._interstitialOnExit);
                }
                if (hit.collider.gameObject == yes)
                {
                      Application.Quit();
                }
                // no closes the exit dialog and restores the four buttons that Escape or exit hid.
                if (hit.collider.gameObject == no)
                {
                    print("quit");
                    dialogexit.SetActive(false);
                    fb.SetActive(true);
                    exit.SetActive(true);
                    play.SetActive(true);
                    moreapps.SetActive(true);
                }
            }

        }          

    }
    IEnumerator changecolor(GameObject gob)
    {
        yield return new WaitForSeconds(0.2f);
        gob.GetComponent<SpriteRenderer>().color = Color.white;
       
    }
}
