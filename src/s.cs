using UnityEngine;

public class s : MonoBehaviour {
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Called every frame, restarting the clip so it never plays past the first frame.
        transform.audio.Play();
	}
}
