/*
 * Loads the main scene at startup and keeps this component alive across scene loads. A
 * ShowLoadingScreenMessage then shows or hides RootPanel in later scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreenController : MonoBehaviour
{
	public GameObject RootPanel;

	public GameObject GameSceneScreen;

	private void Start()
	{
		DontDestroyOnLoad(this);
		CodeControl.Message.AddListener<ShowLoadingScreenMessage>(OnShowLoadingScreenHandler);
		SceneManager.LoadSceneAsync(Constants.MAIN_SCENE);
	}

	protected void OnShowLoadingScreenHandler(ShowLoadingScreenMessage msg)
	{
		RootPanel.SetActive(msg.Visible);
	}
}
