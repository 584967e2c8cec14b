/*
 * Spins the object 30 degrees about y per frame, ignoring frame time.
 */
using UnityEngine;

public class fanrotation : MonoBehaviour
{
    void Start()
    {
    }
    void Update()
    {
        transform.Rotate(0f, 30f, 0f);
    }
}
