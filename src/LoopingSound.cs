using UnityEngine;

public class LoopingSound : MonoBehaviour {
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Checked every frame, so the clip starts again once it ends.
        if (!transform.audio.isPlaying)
            transform.audio.Play();
	}
}
