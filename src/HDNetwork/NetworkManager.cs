using System;
using UnityEngine;

namespace HDNetwork
{
    public delegate void NetworkCallBack();

    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager instance { get { throw new NotImplementedException(); } }
        public string DefaultURL;
        public void Web_DirectRequest(string url) { throw new NotImplementedException(); }
    }
}
