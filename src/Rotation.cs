using UnityEngine;

/// <summary>
/// Turns its vehicle about the up axis by the "Horizontal" axis, turnSpeed degrees per second.
/// </summary>
public class Rotation : MonoBehaviour {

    public float turnSpeed = 45;

	// Update is called once per frame
	void Update () {
        transform.Rotate(0, Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0);
	}
}
