/*
 * Controls an enemy that fires at Target and wears down the player's life icons. Each frame it
 * turns particle emission off. When the scaled squared distance falls in a firing band, it faces
 * the target, plays the gun sound, emits, spawns an impact at the target and starts a lifeCounter
 * coroutine. lifeCounter hides life icons one by one in 12-second steps. When the last icon goes
 * and lifeCount is already 0, it fails the level: fail dialog, fail clip on the Player's audio
 * source, both rotators stopped and time frozen.
 */
using System.Collections;
using UnityEngine;

public class enem : MonoBehaviour {
    float fireDistance;
    public Transform Target;
    public GameObject[] ayazLife;
    public int lifeCount;
    int life = 150;
    Camera cam;
    public GameObject gun_Emitter_Object;
    public float weapon_Fire_Delay;
    public GameObject bullet_Impact_Prefab;
    private float weapon_Fire_Timer;
    private RaycastHit hit;
    private Ray ray;
    int levels;
    bool abc;


public AudioClip levelfailSound;

	// Use this for initialization
	void Start () {
        // Time scale and listener volume are global and are zeroed by end-of-level code, so they
        // are restored when this enemy starts.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        GameObject.FindWithTag("pause").SetActive(true);
        levels = Application.loadedLevel;
       
            cam = GameObject.FindWithTag("MainCamera").camera;
      
            

        

	}
	
	// Update is called once per frame
	void Update () {
        // Emission is switched off at the start of every frame, so particles flow only on frames
        // that pass the range check.
        gun_Emitter_Object.particleEmitter.emit = false;
        // Squared distance divided by 1000: a target 300 units away gives 90000/1000 = 90 and
        // fires, while 400 units gives 160 and does not.
        fireDistance = (transform.position - Target.position).sqrMagnitude / 1000;
        // The second and third bands together cover everything below 120, so the test amounts to
        // "below 120, or between 200 and 210".
        if ((fireDistance < 210 && fireDistance > 200) || (fireDistance < 120 && fireDistance > 100) || fireDistance <= 100)
        {
            transform.LookAt(Target);
            weapon_Fire_Timer = 0;
            gun_Emitter_Object.audio.Play();

            gun_Emitter_Object.particleEmitter.emit = true;
            Instantiate(bullet_Impact_Prefab, Target.position, Quaternion.LookRotation(Target.position));
            print("fire enemy");
            // Starting by name on each firing frame launches a new lifeCounter every time, so
            // several can run at once.
            StartCoroutine("lifeCounter");
            
        }
          
    }
   
    /// <summary>
    /// With lifeCount 5, the offsets lifeCount-1 to lifeCount-4 hide icons 4, 3, 2 and 1 in turn,
    /// and icon 0 goes last; a check such as ayazLife[4] is false for a missing or destroyed
    /// object.
    /// </summary>
    IEnumerator lifeCounter()
    {
        yield return new WaitForSeconds(12);
        if (ayazLife[4])
        {
            ayazLife[lifeCount - 1].SetActive(false);
        }
        if (ayazLife[3])
        {
            yield return new WaitForSeconds(12);
            ayazLife[lifeCount - 2].SetActive(false);
        }
        yield return new WaitForSeconds(12);
        if (ayazLife[2])
        {
            ayazLife[lifeCount - 3].SetActive(false);
        }
        if (ayazLife[1])
        {
            yield return new WaitForSeconds(12);
            ayazLife[lifeCount - 4].SetActive(false);
        }
        if (ayazLife[0])
        {
            yield return new WaitForSeconds(12);
            transform.audio.Play();
            ayazLife[0].SetActive(false);
            // lifeCount drops by one while positive; the failure branch runs only when it is
            // already 0.
            if (lifeCount > 0)
            {
                lifeCount -= 1;
            }
            else
            {
                // backpress is the shared flag that TimeController and finalpoint also set when a
                // level ends.
                TimeController.backpress = true;
                cam.GetComponent<GameDialogs>().Dia_Failed();
                GameObject.FindWithTag("Player").GetComponent<AudioSource>().clip = levelfailSound;
                GameObject.FindWithTag("Player").GetComponent<AudioSource>().loop = false;
                GameObject.FindWithTag("Player").GetComponent<AudioSource>().volume = 1;
                GameObject.FindWithTag("Player").GetComponent<AudioSource>().Play();
                AudioListener.volume = 1;
                GameObject.FindWithTag("mainrotator").GetComponent<rotationexcavator>().enabled = false;
                GameObject.FindWithTag("backrotator").GetComponent<rotationexcavator>().enabled = false;
                print("gameover");
                Time.timeScale = 0;
                StartCoroutine("fail");
            }
        }
    }
    /// <summary>
    /// Sets global volume to zero after a 3-second WaitForSeconds, which counts scaled time.
    /// </summary>
    IEnumerator fail()
    {
        yield return new WaitForSeconds(3);
        AudioListener.volume = 0;
    }
}
