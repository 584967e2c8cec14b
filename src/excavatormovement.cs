/*
 * Drives the loading step of a level: tapping the joystick sprite plays the loader animation,
 * starts a body swing and counts picks. While status is set, the body turns each frame by a step
 * that grows until it passes 0.69, and then the sand in the dumper is shown. Once status clears,
 * the step shrinks and the turn is reversed. After the clip ends, SwitchVehicle re-enables the
 * joystick, and when the pick count reaches this level's target it shows the dumper arrow and
 * hands control to the dumper through VehicleController.ChangeCar.
 */
using UnityEngine;
using System.Collections;

public class excavatormovement : MonoBehaviour {

   
    public GameObject dumperArrow;
    bool status;
    bool isjoystickup;
    float yamount;
    RaycastHit hit;RaycastHit hit2;
    public Camera hcamera;
    private Ray ray;
    public GameObject excavatorinsand;
    public GameObject sandindumper;

    public GameObject excavatorbody;
    public GameObject joystick;
    public GameObject sandpar;
    public Sprite joyForward;
    public Sprite joyReverse;
    /// <summary>
    /// Required joystick presses per level, indexed by the scene build index, so the order must
    /// match the build order of the scenes.
    /// </summary>
    private int[] picksPerLevel = { 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
    public GameObject fillAgainTextMesh;
    Vector3 fillAgainTextMeshPos;
    public int howManyTimesPick;
    int Counter;
    bool dumped;
    bool isJoyStickPressed;
	void Start () {
        
        if (sandpar)
            sandpar.SetActive(false);
        howManyTimesPick = picksPerLevel[Application.loadedLevel];
        fillAgainTextMeshPos = fillAgainTextMesh.transform.localPosition;
        yamount = 0;
        isjoystickup = true;
        dumped = false;
	}
	
	// Update is called once per frame
	void Update () {

        // yamount is the number of degrees added per frame and grows by 0.005 each frame; starting
        // from 0 it passes 0.69 after about 139 frames, and the forward swing stops there.
        if (status && yamount <= 0.7f)
        {
            excavatorinsand.SetActive(true);
            yamount = yamount + 0.005f;
            if (yamount > 0.69)
            {
                // The dumper's sand grows by 0.5 in y at most once per press, and only from the
                // second press on; dumped blocks repeats until SwitchVehicle clears it.
                if (Counter > 1 && !dumped)
                {
                    sandindumper.transform.localScale = new Vector3(sandindumper.transform.localScale.x, sandindumper.transform.localScale.y + 0.5f, sandindumper.transform.localScale.z);

                    dumped = true;
                }
                Debug.Log(yamount);
                status = false;
                excavatorinsand.SetActive(false);
                sandindumper.SetActive(true);
            }
            excavatorbody.transform.Rotate(0, yamount, 0);
        }
        // The swing back rotates by the shrinking step in the opposite direction each frame,
        // roughly undoing the forward turn, until yamount falls below 0.
        if (!status&&yamount >= 0)
        {
            yamount = yamount - 0.005f;
            excavatorbody.transform.Rotate(0, -yamount, 0);
        }

        ray = hcamera.ScreenPointToRay(Input.mousePosition);
        
            // The ray is cast every frame, but only a new press on the joystick collider acts;
            // isJoyStickPressed ignores taps until SwitchVehicle runs.
            if (Physics.Raycast(ray , out hit)) {
            if (Input.GetMouseButtonDown(0))
            {
                if (hit.collider.gameObject == joystick && !isJoyStickPressed)
                {
                    // Puts the prompt back at the position captured in Start before hiding it.
                    fillAgainTextMesh.transform.localPosition = fillAgainTextMeshPos;
                    fillAgainTextMesh.SetActive(false);
                    Debug.Log("new "+hit.collider.gameObject.name);
                    status = !status;
                    hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
                   
                    isjoystickup = !isjoystickup;
                    isJoyStickPressed = true;
                   
                    animation.Play("Take 001");
                    Counter++;
                    // The wait equals the clip length, so SwitchVehicle runs when "Take 001" ends.
                    StartCoroutine("SwitchVehicle", animation["Take 001"].length);

                }
             }
            }
        
	}
    /// <summary>
    /// Compares the press count with howManyTimesPick for equality: a match hands control to the
    /// dumper, and any other count shows the fill-again prompt for another press.
    /// </summary>
    IEnumerator SwitchVehicle(float t)
    {
        yield return new WaitForSeconds(t);
        isJoyStickPressed = false;
        joystick.GetComponent<SpriteRenderer>().sprite = joyForward;
        if (Counter == howManyTimesPick)
        {
            dumperArrow.SetActive(true);
            joystick.SetActive(false);
            // Calls ChangeTarget on the main camera and its ancestors before ChangeCar switches
            // the driven vehicle.
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
            GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();
            Debug.Log("Car Change");
            dumped = true;
        }
        else
        {
            fillAgainTextMesh.SetActive(true);
            dumped = false;
        }
    }

}
