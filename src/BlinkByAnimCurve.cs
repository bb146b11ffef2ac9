/*
 * Copies the animator float "blink" each frame into the child mesh's first blend shape, times 100.
 */
using UnityEngine;

public class BlinkByAnimCurve : MonoBehaviour {

    Animator anim;
    SkinnedMeshRenderer mesh;

	void Start () {
        anim = GetComponent<Animator>();
        mesh = GetComponentInChildren<SkinnedMeshRenderer>();
	}
	
	void Update () {
        mesh.SetBlendShapeWeight(0,anim.GetFloat("blink") * 100);

	}
}
