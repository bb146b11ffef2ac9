/*
 * Each frame copies an animator float onto a ghost object's emission color, as white scaled by
 * that value.
 */
using UnityEngine;

public class SkelterGlowCurve : MonoBehaviour {
    public string animatorFloatName = "GlowCurve";
    public GameObject helterSkelterGhost;

    private Animator animControl;
    private Renderer render;
    private float glowStrength;

	void Start ()
    {
        animControl = gameObject.GetComponent<Animator>();
        render = helterSkelterGhost.GetComponent<Renderer>();
	}
	
	void Update () {
        glowStrength = animControl.GetFloat(animatorFloatName);
        // render.material makes a per-renderer instance, leaving other users of the shared
        // material unchanged.
        render.material.SetColor("_EmissionColor", Color.white * glowStrength);
	}
}
