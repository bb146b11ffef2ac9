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
		// -1 is SleepTimeout.NeverSleep, so the display stays on while this scene runs.
		Screen.sleepTimeout = -1;
		float num = ScreenUtil.PhysicalScreenHeightInches();
		Debug.Log("physicalScreenHeight = " + num);
		// InverseLerp clamps the result. Devices at or below MinDeviceHeight give 0, and devices
		// at or above MaxDeviceHeight give 1.
		float scaleFactor = Mathf.InverseLerp(ScreenUtil.MinDeviceHeight, ScreenUtil.MaxDeviceHeight, num);
		UpdateScale(scaleFactor);
		// Hides the loading panel now that this scene has started.
		CodeControl.Message.Send(new ShowLoadingScreenMessage(false, Topic.NONE));
	}

	protected void UpdateScale(float scaleFactor)
	{
		// With the defaults, a factor of 0.5 gives an offset halfway from 4.03 to
		// MaxPlaceHintOffsetY, a holo scale of 1.25 and a trap scale of 1.75.
		float num = Mathf.Lerp(MinPlaceHintOffsetY, MaxPlaceHintOffsetY, scaleFactor);
		Vector3 localPosition = PlaceHint.localPosition;
		localPosition.y = num;
		PlaceHint.localPosition = localPosition;
		float num2 = Mathf.Lerp(MinHoloPanelScale, MaxHoloPanelScale, scaleFactor);
		HoloPanel.localScale = new Vector3(num2, num2, num2);
		float num3 = Mathf.Lerp(MinTrapTextureScale, MaxTrapTextureScale, scaleFactor);
		TrapTexture.localScale = new Vector3(num3, num3, num3);
		Debug.Log("scaleFactor = " + scaleFactor);
		Debug.Log("placeHintOffset = " + num);
		Debug.Log("holoScale = " + num2);
		Debug.Log("trapScale = " + num3);
	}

	public void HomeButtonClicked()
	{
		CodeControl.Message.Send(new PlaySoundMessage(SoundEffect.ButtonPop));
		CodeControl.Message.Send(new UpdateBackgroundMusicMessage(Topic.NONE));
		LoadMainScene();
	}

	private void LoadMainScene()
	{
		// The panel is shown before the async load begins, so it covers the scene switch.
		CodeControl.Message.Send(new ShowLoadingScreenMessage(true, Topic.NONE));
		SceneManager.LoadSceneAsync(Constants.MAIN_SCENE);
	}
}
