/*
 * Forwards PlayMaker events to a global FSM and to each selected character's animation and sound
 * FSMs. A CharacterSelectedMessage replaces the character list. After StartAnimationDelay seconds
 * a start event is sent, and each action-button tap alternates between kill and spawn events.
 */
using System.Collections.Generic;
using UnityEngine;

public class InteractionController : MonoBehaviour
{
	public string StartAnimationEvent = "START_ANIMATION";

	public string CharacterKillEvent = "KILL_CHARACTER";

	public string CharacterSpawnEvent = "SPAWN_CHARACTER";

	public float StartAnimationDelay = 1f;

	public PlayMakerFSM GlobalFSM;

	private List<CharacterModel> characters;

	private bool isDead;

	public void Awake()
	{
		characters = new List<CharacterModel>();
		CodeControl.Message.AddListener<CharacterSelectedMessage>(OnCharacterModelSelectedHandler);
	}

	public void Start()
	{
		// Invoke calls StartAnimation by name, using whichever character list has arrived by then.
		Invoke("StartAnimation", StartAnimationDelay);
	}

	public void OnDestroy()
	{
		CodeControl.Message.RemoveListener<CharacterSelectedMessage>(OnCharacterModelSelectedHandler);
	}

	protected void OnCharacterModelSelectedHandler(CharacterSelectedMessage msg)
	{
		characters = msg.Models;
	}

	protected void StartAnimation()
	{
		SendEventToFSM(GlobalFSM, StartAnimationEvent);
		foreach (CharacterModel character in characters)
		{
			SendEventToFSM(character.AnimationFSM, StartAnimationEvent);
			SendEventToFSM(character.SoundFSM, StartAnimationEvent);
		}
	}

	public void OnActionButtonTappedHandler()
	{
		// isDead starts false, so the first tap sends the kill event; the flag flips only after
		// every FSM has been sent the event.
		string eventName = isDead ? CharacterSpawnEvent : CharacterKillEvent;
		SendEventToFSM(GlobalFSM, eventName);
		foreach (CharacterModel character in characters)
		{
			SendEventToFSM(character.AnimationFSM, eventName);
			SendEventToFSM(character.SoundFSM, eventName);
		}
		isDead = !isDead;
	}

	private void SendEventToFSM(PlayMakerFSM fsm, string eventName)
	{
		// Null FSMs are skipped, so a character without a sound or animation FSM still gets the
		// other event.
		if (fsm != null)
		{
			fsm.SendEvent(eventName);
		}
	}
}
