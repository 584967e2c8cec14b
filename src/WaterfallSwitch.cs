/*
 * Clicking this object's collider activates the waterfall, which is never deactivated here.
 */
using UnityEngine;

public class WaterfallSwitch : MonoBehaviour
{
    public GameObject water;
    public GameObject waterfall;
    void Start()
    {
    }
    void Update()
    {
    }

    void OnMouseDown()
    {
        waterfall.SetActive(true);
    }
}
