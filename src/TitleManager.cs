using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using DraleRia;

/// <summary>
/// The title scene: asks the device for its country and waits for the answer (eNextState) and
/// for the push token that LogoManager asked for (m_GCMTokenCallbackFlag), then loads Game.
/// </summary>
public class TitleManager : MonoBehaviour
{
    void Start()
    {
        NativeManager.instance.CountryCodeInit();
        StartCoroutine(TitleProcess());
    }

    IEnumerator TitleProcess()
    {
        while (DataManager.instance.eNextState == DefineEnum.NextEnum.GettingPath || !DataManager.instance.m_GCMTokenCallbackFlag)
        {
            yield return null;
        }

        AsyncOperation sync = SceneManager.LoadSceneAsync("Game");
        while (!sync.isDone)
        {
            yield return null;
        }
    }
}
