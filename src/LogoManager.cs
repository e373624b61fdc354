/*
 * Runs the startup scene. Start keeps the screen awake, fixes the resolution, loads text data and
 * the saved language, and starts text and native services. LateUpdate then launches, once, a
 * coroutine that fades two splash images in and out on changing backgrounds and finally loads the
 * "Title" scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

using DraleRia;

public class LogoManager : MonoBehaviour {

	public TweenAlpha LogoAlpha;
	public TweenScale LogoScale;
	public TweenAlpha SolviriaAlpha;
	public TweenScale SolviriaScale;

	public UISprite Background;

	bool m_bIsLoading;

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.SetResolution(720, 1280, true);

		m_bIsLoading = false;

		//1. File Load
		DataManager.instance.ReadTextData();
		// Runs after ReadTextData, so a saved language index overrides any country code set before
		// it.
		LoadLanguageData();

		//2. Initialize
		HDTextLanguage.TextManager.instance.TextInitialize();
		NativeManager.instance.GCMInit();
		DataManager.instance.InternalStoragePathLoad();

	}

	public long LoadLanguageData()
	{
		// Nothing changes this value, so the method always returns 0.
		long result = 0;

		//Language Load - 선택사항
		if (PlayerPrefs.HasKey("LanguageSave") == true)
		{
			// The saved int is cast straight to the enum, so a stored index outside it becomes an
			// unnamed enum value.
			DataManager.instance.m_eCountryCode = (DefineEnum.HDCountryCode)PlayerPrefs.GetInt("LanguageSave");
		}

		return result;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// The flag lets the coroutine start only on the first LateUpdate, after the Start calls of
		// that frame have run.
		if(m_bIsLoading == false)
		{
			StartCoroutine(LogoPlay());
			m_bIsLoading = true;
		}
	}

	IEnumerator LogoPlay( )
	{
		Background.color = Color.white;
		// Counting every wait, the sequence takes 0.5 + 1.5 + 0.5 + 0.5 + 1.5 + 0.1 = 4.6 seconds
		// before the scene load begins.
		yield return new WaitForSeconds(0.5f);

		SolviriaAlpha.duration = 0.2f;
		SolviriaAlpha.Play(true);
		SolviriaScale.duration = 0.2f;
		SolviriaScale.Play(true);
		yield return new WaitForSeconds(1.5f);

		SolviriaAlpha.duration = 0.1f;
		SolviriaAlpha.Play(false);
		yield return new WaitForSeconds(0.5f);

		Background.color = Color.black;
		yield return new WaitForSeconds(0.5f);
		
		LogoAlpha.duration = 0.2f;
		LogoAlpha.Play(true);
		LogoScale.duration = 0.2f;
		LogoScale.Play(true);
		yield return new WaitForSeconds(1.5f);
		
		LogoAlpha.duration = 0.1f;
		LogoAlpha.Play(false);
		yield return new WaitForSeconds(0.1f);

		StartCoroutine(LoadGameScene());
	}


	IEnumerator LoadGameScene()
	{
		AsyncOperation sync = SceneManager.LoadSceneAsync("Title");
		while (!sync.isDone)
		{
			// Any yielded value waits one frame, so isDone is polled once per frame until the
			// scene has loaded.
			yield return true;
		}
	}
}
