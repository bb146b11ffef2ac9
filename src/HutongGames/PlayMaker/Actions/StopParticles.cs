/*
 * PlayMaker action that stops the ParticleSystem on the assigned object when its state is entered
 * and finishes in the same call, with the same component lookup as the play action.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Material)]
    [Tooltip("Plays an Particle System at a position defined by a Game Object or Vector3.")]
    public class StopParticles : FsmStateAction
    {
        [RequiredField]
        [CheckForComponent(typeof(ParticleSystem))]
        public FsmGameObject ParticleObject;

        public override void OnEnter()
        {
            ParticleObject.Value.GetComponent<ParticleSystem>().Stop();
            Finish();
        }
    }
}
