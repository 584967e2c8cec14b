/*
 * Watches the vehicle's surroundings with five short raycasts each frame and ends the level on
 * what they touch. The front, back, left and right rays reach 3 units and the downward ray 2
 * units, each from its own offset point. A collider tagged fail calls levelfailed while the static
 * detect flag is still true. Standing on a finalbase collider clears detect and, after a 2-second
 * delay, calls levelComplete unless TimeController has already flagged time over. Both outcomes
 * stop the fans, play a non-looping clip, open a dialog, freeze time and set
 * TimeController.backpress.
 */
using System.Collections;
using UnityEngine;

public class finalpoint : MonoBehaviour {
    public GameObject explosion_Prefab;
    public GameObject gamecontrols;
    public GameObject dialogFail;
    public Vector3 frontoffSets;
    public Vector3 backoffSets;
    public Vector3 leftoffSets;
    public Vector3 rightoffSets;
    public Vector3 bottomoffSets;
    public AudioClip levelfailSound;
    public AudioClip levelCompleteSound;
    Camera cam;

    bool charbost;
    bool charbost2;
   

   
    RaycastHit hitB;
    RaycastHit hitL;
    RaycastHit hitR;
    RaycastHit hitD;
    RaycastHit hitF;

    /// <summary>
    /// Static, so every instance and other scripts share it; Start sets it back to true in each new
    /// scene.
    /// </summary>
    public static bool detect = true;

    void Awake()
    {
       
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
    }

	void Start () {
        detect = true;
        cam = GameObject.FindWithTag("MainCamera").camera;
        GameObject.FindWithTag("pause").SetActive(true);
        AudioListener.volume = 1f;
        charbost = false;
        charbost2 = false;

	}
	
	// Update is called once per frame
	void Update () {
        Vector3 frontdirection = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position + transform.TransformDirection(frontoffSets), frontdirection, Color.red);
        // Offsets are rotated with the vehicle, as the directions are.
        if (Physics.Raycast(transform.position + transform.TransformDirection(frontoffSets), frontdirection, out hitF, 3)) 
        {
            Debug.Log("name " + hitF.collider.name);
            
            // detect is cleared by the first fail or the final base, so levelfailed runs once.
            if (hitF.collider.tag == "fail" && detect)
            {
                

                    levelfailed();
                    detect = false;
                }

         
      
       }

        // The back, left and right checks repeat the front one with their own offsets and
        // directions; colliders without the fail tag are only logged.
        Vector3 backdirection = transform.TransformDirection(Vector3.back);
        Debug.DrawRay(transform.position + transform.TransformDirection(backoffSets), backdirection, Color.green);
        if (Physics.Raycast(transform.position + transform.TransformDirection(backoffSets), backdirection, out hitB, 3))
        {
            Debug.Log("name " + hitB.collider.name);
     
            if (hitB.collider.tag == "fail" && detect)
            {
                

                    levelfailed();
                    detect = false;
           }
   
        }

        Vector3 leftdirection = transform.TransformDirection(Vector3.left);
        Debug.DrawRay(transform.position + transform.TransformDirection(leftoffSets), leftdirection, Color.white);
        if (Physics.Raycast(transform.position + transform.TransformDirection(leftoffSets), leftdirection, out hitL, 3 ))
        {
            Debug.Log("name " + hitL.collider.name);
            
            if (hitL.collider.tag == "fail" && detect)
            {
   

                    levelfailed();
                    detect = false;
                }

          
      
        }

        Vector3 rightdirection = transform.TransformDirection(Vector3.right);
        Debug.DrawRay(transform.position + transform.TransformDirection(rightoffSets), rightdirection, Color.red);
        if (Physics.Raycast(transform.position + transform.TransformDirection(rightoffSets), rightdirection, out hitR , 3))
        {
            Debug.Log("name " + hitR.collider.name);
      
            if (hitR.collider.tag == "fail" && detect)
            {
             

                    levelfailed();
                    detect = false;
                

          }

       
        }


        // The downward ray is shorter, at 2 units, and is the only one that detects finalbase, so
        // the goal counts only when the vehicle is on top of it.
        Vector3 bottomDirection = transform.TransformDirection(Vector3.down);
        Debug.DrawRay(transform.position + transform.TransformDirection(bottomoffSets), bottomDirection, Color.red);
        if (Physics.Raycast(transform.position + transform.TransformDirection(bottomoffSets), bottomDirection, out hitD, 2))
        {
            Debug.Log("name " + hitD.collider.name);
            // This branch does not check detect, so a new delay coroutine starts on every frame
            // that the ray touches the base.
            if (hitD.collider.tag == "finalbase")
            {
                detect = false;
                StartCoroutine("delay");
            }
            else if (hitD.collider.tag == "fail" && detect)
            {
               
               
                    levelfailed();
                    detect = false;
          }
          
        }


     

        if (Input.GetKeyDown(KeyCode.Return))
        {
            transform.GetComponent<AudioSource>().clip = levelfailSound;
            transform.GetComponent<AudioSource>().loop = false;
            transform.GetComponent<AudioSource>().volume = 1.0f;
            audio.Play();
        }
	}
	/// <summary>
	/// Waits 2 seconds of scaled time, so the wait pauses while Time.timeScale is 0.
	/// </summary>
	IEnumerator delay()
	{
		yield return new WaitForSeconds(2);

		levelComplete();
	}
    /// <summary>
    /// Ends the level as failed: it stops both fans, spawns the explosion at the vehicle, plays the
    /// fail clip once, shows the fail dialog and freezes time; the callers clear detect right
    /// after, so it runs once per level.
    /// </summary>
    public void levelfailed()
    {
        GameObject.FindWithTag("ffan").GetComponent<fanrotation>().enabled = false;
        GameObject.FindWithTag("bfan").GetComponent<fanrotation>().enabled = false;
        Instantiate(explosion_Prefab, transform.position, transform.rotation);
        transform.GetComponent<AudioSource>().clip = levelfailSound;
        transform.GetComponent<AudioSource>().loop = false;
        transform.GetComponent<AudioSource>().volume = 1.0f;
        audio.Play();
        cam.GetComponent<GameDialogs>().Dia_Failed();
        TimeController.backpress = true;
       
        // With timeScale at 0, physics and scaled timers stop, but Update keeps running.
        Time.timeScale = 0;
        
        // Volume is forced back to 1 so the fail clip can be heard even if the listener was muted
        // elsewhere.
        AudioListener.volume = 1;
         if (!charbost)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
                charbost = true;

            }
        
    }

    public void levelComplete()
    {
        // Completion is ignored once TimeController has flagged time over, so a landing after the
        // timeout does not win.
        if (TimeController.isTimeOver != true)
        {
            TimeController.backpress = true;
            transform.GetComponent<AudioSource>().clip = levelCompleteSound;
            transform.GetComponent<AudioSource>().loop = false;
            transform.GetComponent<AudioSource>().volume = 1.0f;
            transform.audio.Play();
            audio.Play();
            GameObject.FindWithTag("ffan").GetComponent<fanrotation>().enabled = false;
            GameObject.FindWithTag("bfan").GetComponent<fanrotation>().enabled = false;
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
            Time.timeScale = 0;
            // Setting isGamePaused also stops TimeController's countdown.
            TimeController.isGamePaused = true;
            gamecontrols.SetActive(false);
           
            transform.GetComponent<AudioSource>().volume = 1.0f;
            
        }
    }

   
}
