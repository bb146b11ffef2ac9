/*
 * Swaps the first child skinned mesh between unfrozen and frozen materials, chosen by a string
 * argument.
 */
using UnityEngine;

public class SwitchFrozenMaterial : MonoBehaviour {
    public Material unfrozenMaterial;
    public Material frozenMaterial;
    private SkinnedMeshRenderer render;
    void Start()
    {
        render = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
    }

    /// <summary>
    /// Only the exact strings "frozen" and "unfrozen" switch; anything else, including "Frozen",
    /// just logs.
    /// </summary>
    void SetMaterial(string materialType)
    {
        if (materialType == "frozen")
        {
            render.material = frozenMaterial;
        } else if (materialType == "unfrozen")
        {
            render.material = unfrozenMaterial;
        } else {
            Debug.Log("Invalid String");
        }

    }
}
