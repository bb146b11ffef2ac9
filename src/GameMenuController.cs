/*
 * Sets up a game scene. It keeps the display awake and scales the place hint, holo panel and trap
 * texture by the device's physical height. It also hides the loading screen, and its home button
 * returns to the main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMenuController : MonoBehaviour
{
	[Header("Place Hint Offset Settings")]
	public RectTransform PlaceHint;

	public float MinPlaceHintOffsetY = 4.03f;

	public float MaxPlaceHintOffsetY;

	[Header("Holo Panel Scale Settings")]
	public RectTransform HoloPanel;

	public float MinHoloPanelScale = 1f;

	public float MaxHoloPanelScale = 1.5f;

	[Header("Trap Texture Scale Settings")]
	public RectTransform TrapTexture;

	public float MinTrapTextureScale = 1f;

	public float MaxTrapTextureScale = 2.5f;

	private void Start()
	{
		// The display stays on while this scene runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		float physicalScreenHeight = ScreenUtil.PhysicalScreenHeightInches();
		Debug.Log("physicalScreenHeight = " + physicalScreenHeight);
		// InverseLerp clamps to 0..1: a height at MinDeviceHeight gives 0, at MaxDeviceHeight
		// gives 1, and halfway gives 0.5.
		float scaleFactor = Mathf.InverseLerp(ScreenUtil.MinDeviceHeight, ScreenUtil.MaxDeviceHeight, physicalScreenHeight);
		UpdateScale(scaleFactor);
		// Hides the loading screen that was shown before this scene was loaded.
		CodeControl.Message.Send(new ShowLoadingScreenMessage(false, Topic.NONE));
	}

	protected void UpdateScale(float scaleFactor)
	{
		// With scaleFactor 0.5 and the default settings, the offset is about 2.015
		// (MaxPlaceHintOffsetY defaults to 0), holoScale is 1.25 and trapScale is 1.75.
		float placeHintOffset = Mathf.Lerp(MinPlaceHintOffsetY, MaxPlaceHintOffsetY, scaleFactor);
		Vector3 localPosition = PlaceHint.localPosition;
		localPosition.y = placeHintOffset;
		PlaceHint.localPosition = localPosition;
		float holoScale = Mathf.Lerp(MinHoloPanelScale, MaxHoloPanelScale, scaleFactor);
		HoloPanel.localScale = new Vector3(holoScale, holoScale, holoScale);
		float trapScale = Mathf.Lerp(MinTrapTextureScale, MaxTrapTextureScale, scaleFactor);
		TrapTexture.localScale = new Vector3(trapScale, trapScale, trapScale);
		Debug.Log("scaleFactor = " + scaleFactor);
		Debug.Log("placeHintOffset = " + placeHintOffset);
		Debug.Log("holoScale = " + holoScale);
		Debug.Log("trapScale = " + trapScale);
	}

	public void HomeButtonClicked()
	{
		CodeControl.Message.Send(new PlaySoundMessage(SoundEffect.ButtonPop));
		// Topic.NONE makes the music controller fade back to its Default snapshot.
		CodeControl.Message.Send(new UpdateBackgroundMusicMessage(Topic.NONE));
		LoadMainScene();
	}

	private void LoadMainScene()
	{
		// The loading screen is shown before the asynchronous load starts, so it covers the scene
		// switch.
		CodeControl.Message.Send(new ShowLoadingScreenMessage(true, Topic.NONE));
		SceneManager.LoadSceneAsync(Constants.MAIN_SCENE);
	}
}
