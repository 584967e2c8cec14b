using UnityEngine;

/// <summary>
/// Keeps the camera at its starting offset from target; ChangeTarget, sent by excavatormovement
/// once digging is done, turns it to the dumper.
/// </summary>
public class CameraFollow : MonoBehaviour {

    public Transform target;
    public Transform dumper;
    Vector3 offset;

	void Start () {
        offset = transform.position - target.position;
	}

	// Update is called once per frame
	void Update () {
        transform.position = target.position + offset;
	}
    void ChangeTarget()
    {
        target = dumper;
    }
}
