using UnityEngine;

/// <summary>
/// Drives its vehicle along its forward axis; the "Vertical" axis raises and lowers the speed,
/// which stays within topSpeed either way.
/// </summary>
public class CarController : MonoBehaviour {

    public float topSpeed = 5;
    public float acceleration = 2;
    float speed;

	// Update is called once per frame
	void Update () {
        speed = Mathf.Clamp(speed + Input.GetAxis("Vertical") * acceleration * Time.deltaTime, -topSpeed, topSpeed);
        transform.position += transform.forward * speed * Time.deltaTime;
	}
    public void Default()
    {
        speed = 0;
    }
    public void ApplyBreaks()
    {
        speed = 0;
    }
}
