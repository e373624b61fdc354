using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

namespace HDNetwork
{
    /// <summary>Called once a request has ended, after its Receive.</summary>
    public delegate void NetworkCallBack();

    /// <summary>
    /// Sends the game's server requests: POSTs a request's JSON to its URL and hands the answer to
    /// its Receive, with -1 when the request failed. Web_DirectRequest sends a plain GET to the game
    /// server's host, whose answer is ignored.
    /// </summary>
    public class NetworkManager : Singleton<NetworkManager>
    {
        // The game server: the GAME_SERVER_URL setting, else the server stand-in's default port on
        // this machine.
        public string DefaultURL = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:5080/";

        /// <summary>Signs in; the reply sets DataManager.bSignFlag (see Web_RegistPushToken).</summary>
        public void Web_RegistPushToken(NetworkCallBack del = null)
        {
            SendRequest(new Web_RegistPushToken(del), del);
        }

        /// <summary>Redeems a coupon code; Web_Coupon's Receive takes the indicator down.</summary>
        public void Web_Coupon(string couponText, NetworkCallBack del = null)
        {
            Web_Coupon request = new Web_Coupon(del);
            request.couponText = couponText;
            Indicator.instance.SetIndicator(true);
            SendRequest(request, del);
        }

        public void SendRequest(NetworkBase request, NetworkCallBack del = null)
        {
            StartCoroutine(Send(request, del));
        }

        IEnumerator Send(NetworkBase request, NetworkCallBack del)
        {
            using (UnityWebRequest www = new UnityWebRequest(request.GetURL(), "POST"))
            {
                www.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(request.Request()));
                www.downloadHandler = new DownloadHandlerBuffer();
                yield return www.SendWebRequest();

                request.m_bIsSuccess = string.IsNullOrEmpty(www.error);
                request.Receive(request.m_bIsSuccess ? (int)www.responseCode : -1, www.downloadHandler.text, www.error);
                request.m_bIsFinished = true;
            }
            if (del != null) del();
        }

        /// <summary>Sends url's path and query to the game server's scheme, host and port (DefaultURL).</summary>
        public void Web_DirectRequest(string url)
        {
            Uri server = new Uri(DefaultURL);
            UriBuilder request = new UriBuilder(url) { Scheme = server.Scheme, Host = server.Host, Port = server.Port };
            StartCoroutine(DirectRequest(request.Uri.AbsoluteUri));
        }

        IEnumerator DirectRequest(string url)
        {
            using (UnityWebRequest www = UnityWebRequest.Get(url))
            {
                yield return www.SendWebRequest();
                if (!string.IsNullOrEmpty(www.error)) Debug.Log("Web_DirectRequest failed: " + url + " : " + www.error);
            }
        }
    }
}
