/*
 * Plays a topic-specific music clip and moves the audio mixer to a snapshot when an
 * UpdateBackgroundMusicMessage arrives. The listener is added in Start and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.Audio;

public class BackgroundMusicController : MonoBehaviour
{
	public AudioClip GhostbustersBackgroundMusic;

	public AudioClip PrincessesBackgroundMusic;

	public AudioMixer Mixer;

	public float AmbienceFadeTime = 1.5f;

	protected AudioSource audioSource;

	protected Topic currentTopic;

	protected string DefaultSnapshot = "Default";

	protected string AmbienceSnapshot = "Ambience";

	private void Awake()
	{
		audioSource = GetComponent<AudioSource>();
	}

	private void Start()
	{
		CodeControl.Message.AddListener<UpdateBackgroundMusicMessage>(OnUpdateBackgroundMusicHandler);
	}

	private void OnDestroy()
	{
		CodeControl.Message.RemoveListener<UpdateBackgroundMusicMessage>(OnUpdateBackgroundMusicHandler);
	}

	protected void OnUpdateBackgroundMusicHandler(UpdateBackgroundMusicMessage msg)
	{
		// Repeating the same topic returns early, so its clip is not restarted.
		if (msg.SelectedTopic == currentTopic)
		{
			return;
		}
		// The topic is recorded before the audioSource check, so a message handled without a
		// source still counts as the current topic.
		currentTopic = msg.SelectedTopic;
		if (audioSource == null)
		{
			return;
		}
		if (msg.SelectedTopic == Topic.GHOSTBUSTERS)
		{
			PlayAudioClip(GhostbustersBackgroundMusic);
			FadeToSnapshot(AmbienceSnapshot);
		}
		else if (msg.SelectedTopic == Topic.PRINCESSES)
		{
			PlayAudioClip(PrincessesBackgroundMusic);
			FadeToSnapshot(AmbienceSnapshot);
		}
		else
		{
			// Other topics leave the clip playing and only fade back to the Default snapshot.
			FadeToSnapshot(DefaultSnapshot);
		}
	}

	protected void PlayAudioClip(AudioClip clip)
	{
		// A missing clip leaves whatever was already playing.
		if (clip)
		{
			audioSource.clip = clip;
			audioSource.Play();
		}
	}

	protected void FadeToSnapshot(string name)
	{
		AudioMixerSnapshot audioMixerSnapshot = Mixer.FindSnapshot(name);
		// A snapshot name not found in Mixer is ignored; both fade directions take
		// AmbienceFadeTime seconds.
		if (audioMixerSnapshot)
		{
			audioMixerSnapshot.TransitionTo(AmbienceFadeTime);
		}
	}
}
