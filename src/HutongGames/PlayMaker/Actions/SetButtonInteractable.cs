/*
 * PlayMaker action that, on entering its state, copies the Interactable field onto the UI Button
 * of the chosen object and finishes in the same call without waiting any frames.
 */
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Colors)]
    [Tooltip("Sets the Interactable flag for a button.")]
    public class SetButtonInteractable : FsmStateAction
    {
        [RequiredField]
        [CheckForComponent(typeof(Button))]
        public FsmGameObject Button;

        public bool Interactable;

        public override void OnEnter()
        {
            Button.Value.GetComponent<Button>().interactable = Interactable;
            Finish();
        }
    }
}
