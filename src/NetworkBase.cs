/*
 * Base for one web call: subclasses supply its URL, JSON request body and response handler.
 */
using UnityEngine;

public abstract class NetworkBase
{
    public bool m_bIsFinished = false;
    public bool m_bIsSuccess = false;

    public abstract string GetURL();
    public abstract string Request();
    public abstract void Receive(int nResultCode, string strResult, string strError);
}
