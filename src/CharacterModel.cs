/*
 * Component that pairs a character's animation and sound PlayMaker state machines.
 */
using UnityEngine;

public class CharacterModel : MonoBehaviour
{
    public PlayMakerFSM AnimationFSM;
    public PlayMakerFSM SoundFSM;
}
