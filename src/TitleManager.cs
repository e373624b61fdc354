using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using DraleRia;

/// <summary>
/// The title scene: asks the device for its country and waits for the answer (eNextState) and
/// for the push token that LogoManager asked for (m_GCMTokenCallbackFlag), signs in with the uuid
/// this device was given before (PlayerPrefs "UUID", none on the first start) and loads Game once
/// the sign-in has answered (bSignFlag; an update reply leaves it down and shows AppUpdatePopup).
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

        DataManager.instance.UniqueID = PlayerPrefs.GetString("UUID");
        HDNetwork.NetworkManager.instance.Web_RegistPushToken();
        while (!DataManager.instance.bSignFlag)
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
