using UnityEngine;

/// <summary>
/// Guarantees an Animator on this object, so the lookup in Start finds one.
/// </summary>
[RequireComponent(typeof(Animator))]

public class AnimLayerOpacity : MonoBehaviour {

    // Animator Interactions Variables
    private Animator animalAnimator;
    private AnimationCurve layerBlend;

	void Start () {
        animalAnimator = GetComponent<Animator>();

	}
	void Update () {
        SetLayerOpacityFunction();
	}

    
    /// <summary>
    /// The layer name comes from the event's string parameter and the weight from its float. A name
    /// the Animator lacks gives index -1.
    /// </summary>
    void SetLayerOpacity(AnimationEvent animationEvent)
    {
        // Get the layer name from the animation event from the incoming string in the parameter
        string layerName = animationEvent.stringParameter;
        // Get the float from the animation event parameter.
        float layerWeightOpacity = animationEvent.floatParameter;
        int animationLayerNumber = animalAnimator.GetLayerIndex(layerName);
        // Set the opacity to the incoming float
        animalAnimator.SetLayerWeight(animationLayerNumber, layerWeightOpacity);
    }
   


    void SetAnimatorValue(float value)
    {        
        animalAnimator.SetFloat("layerBlend", value);
    }

    /// <summary>
    /// Runs every frame, so the "layerBlend" parameter always drives the weight of the "Tail"
    /// layer. That parameter can be set by a curve or by SetAnimatorValue.
    /// </summary>
    void SetLayerOpacityFunction()
    {
        float incomingFloat = animalAnimator.GetFloat("layerBlend");
        int layerIndexOfTail = animalAnimator.GetLayerIndex("Tail");

        animalAnimator.SetLayerWeight(layerIndexOfTail, incomingFloat);
    }


}
