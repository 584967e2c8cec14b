/*
 * Turns the object about y each frame, by speed degrees per frame when isTrue and otherwise by 18
 * degrees per second.
 */
using UnityEngine;

public class rotationexcavator : MonoBehaviour {
    public bool isTrue;
    public float speed;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (isTrue)
        {
            transform.Rotate(0, speed, 0);
            

        }
        else
        {
            transform.Rotate(0,18 * Time.deltaTime,0);  
        }
	}
}
