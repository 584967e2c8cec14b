/*
 * Copies the first nine materials of t's renderer into materials, so the renderer needs at least
 * nine. It then tints the first material gray or white, depending on whether
 * excavatorselectionscript.selection is false or true at start.
 */
using UnityEngine;

public class shift : MonoBehaviour
{
    public Material[] materials;
    public GameObject van1;
    public GameObject van2;
    public Material mat;
    public GameObject t;
    void Start()
    {
        
        materials = new Material[9];
        for (int i = 0; i < materials.Length; i++)
        {
            materials[i] = t.transform.renderer.materials[i];
        }
  

        if (!excavatorselectionscript.selection)
        {
            t.transform.renderer.materials[0].color = Color.gray;
        }
        else if (excavatorselectionscript.selection)
        {
            t.transform.renderer.materials[0].color = Color.white;

        }


    }
    void Update()
    {


    }
}
