/*
 * Sets which vehicle is driven. At start it deactivates every entry of exc except the one at the
 * saved "choice" index, and ChangeCar later moves control from that vehicle to the dumper by
 * disabling the vehicle's CarController and Rotation and enabling the dumper's.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour {

    public GameObject excavator1;
    public GameObject excavator2;
    public GameObject dumper;
    public GameObject[] exc;

	// Use this for initialization
	void Start () {
        ActiveExc();
        GetComponent<AudioListener>().enabled = true;
      
	}
    public void ActiveExc()
    {
        for (int i = 0; i < exc.Length; i++)
        {
            // PlayerPrefs.GetInt returns 0 when "choice" was never saved, so in that case exc[0]
            // stays active.
            if (i != PlayerPrefs.GetInt("choice"))
            {

                exc[i].SetActive(false);
               
            }

        }
   
    }
	// Update is called once per frame
	void Update () { 
	
	}
    public void ChangeCar()
    {
        for (int i = 0; i < exc.Length; i++)
        {
            if ( i == PlayerPrefs.GetInt("choice"))
            {
                exc[i].GetComponent<CarController>().enabled = false;
                exc[i].GetComponent<Rotation>().enabled = false;
            }
            
        }

        // The dumper is made non-kinematic so physics moves it once it is being driven.
        dumper.rigidbody.isKinematic = false;
        dumper.GetComponent<CarController>().enabled = true;
        dumper.GetComponent<CarController>().Default();
        
        dumper.GetComponent<Rotation>().enabled = true;
       
    }
      public void ApplyBreaks(bool a)
       {
           excavator1.SendMessage("ApplyBreaks");
           dumper.SendMessage("ApplyBreaks");
       
       }
       
    }
