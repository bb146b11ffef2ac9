/*
 * Plays one of two assigned audio sources when a PlaySoundMessage arrives, listening from Start
 * until OnDestroy removes the handler.
 */
using UnityEngine;
using CodeControl;

public class SoundFXController : MonoBehaviour {

    public AudioSource ButtonPop;
    public AudioSource TitleScreenSFX;

    // Use this for initialization
    void Start () {
        Message.AddListener<PlaySoundMessage>(OnPlaySoundHandler);
    }

    void OnDestroy()
    {
        Message.RemoveListener<PlaySoundMessage>(OnPlaySoundHandler);
    }

    protected void OnPlaySoundHandler(PlaySoundMessage msg)
    {
        // Other sound values play nothing.
        if (msg.Sound == SoundEffect.ButtonPop)
        {
            PlayAudioClip(this.ButtonPop);
        }
        else if (msg.Sound == SoundEffect.TitleScreenSFX)
        {
            PlayAudioClip(this.TitleScreenSFX);
        }

    }

    protected void PlayAudioClip(AudioSource clip)
    {
        // Skips unassigned sources and does not restart one already playing, so repeat requests
        // during playback are dropped.
        if (clip != null && !clip.isPlaying)
        {
            clip.Play();
        }
    }
}
