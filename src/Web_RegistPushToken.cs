/*
 * Registers the device with the server. Request sends app, OS and version data, the device uuid
 * when one is known, the push token and a country code, and Receive acts on the reply. Result 1
 * stores a market URL and opens the update popup, while result 0 stores any new uuid and the
 * purchase state. bSignFlag is raised on every outcome except result 1, including a network error.
 */
using UnityEngine;
using LitJson;
using System.Text;

public class Web_RegistPushToken : NetworkBase
{
    private HDNetwork.NetworkCallBack callback;
    public int nScore;

    public Web_RegistPushToken(HDNetwork.NetworkCallBack del)
    {
        callback = del;
    }

    public override string GetURL()
    {
        return HDNetwork.NetworkManager.instance.DefaultURL + "sign/sign";
    }

    public override string Request()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);

        writer.WriteObjectStart();
        writer.WritePropertyName("app"); writer.Write("heroprotect_jp");
        
        writer.WritePropertyName("os"); writer.Write("and");
        
        writer.WritePropertyName("AppVersion"); writer.Write(CommonHeader.GetInstance().GameVersion);

        // Whether uuid is sent depends on DataManager.UniqueID, but the value written comes from
        // Util.GetUniqueID.
        if(!string.IsNullOrEmpty(DataManager.instance.UniqueID))
        {
            writer.WritePropertyName("uuid"); writer.Write(Util.instance.GetUniqueID());
        }

        // The token property is always present, written as an empty string when no token has
        // arrived.
        writer.WritePropertyName("token");
        if (string.IsNullOrEmpty(DataManager.instance.m_strToken))
        {
            writer.Write(string.Empty);
        }
        else
        {
            writer.Write(DataManager.instance.m_strToken);
        }

        // A country from the native callback is preferred. Otherwise m_eCountryCode is mapped: KR
        // becomes "ko" and the other six become their own letters in lowercase. Any other value
        // leaves country out of the body.
        if (!string.IsNullOrEmpty(DataManager.instance.mCountryCode))
        {
            writer.WritePropertyName("country");
            writer.Write(DataManager.instance.mCountryCode);
        }
        else
        {
            switch (DataManager.instance.m_eCountryCode)
            {
                case DefineEnum.HDCountryCode.KR:
                    {
                        writer.WritePropertyName("country");
                        writer.Write("ko");
                        break;
                    }
                case DefineEnum.HDCountryCode.CN:
                    {
                        writer.WritePropertyName("country");
                        writer.Write("cn");
                        break;
                    }
                case DefineEnum.HDCountryCode.ES:
                    {
                        writer.WritePropertyName("country");
                        writer.Write("es");
                        break;
                    }
                case DefineEnum.HDCountryCode.FR:
                    {
                        writer.WritePropertyName("country");
                        writer.Write("fr");
                        break;
                    }
                case DefineEnum.HDCountryCode.JP:
                    {
                        writer.WritePropertyName("country");
                       writer.Write("jp");
                       break;
                    }
                case DefineEnum.HDCountryCode.TW:
                    {
                        writer.WritePropertyName("country");
                       writer.Write("tw");
                       break;
                    }
                case DefineEnum.HDCountryCode.US:
                    {
                        writer.WritePropertyName("country");
                       writer.Write("us");
                       break;
                    }
            }
        }

        writer.WriteObjectEnd();

        return sb.ToString();
    }

    public override void Receive(int nResultCode, string strResult, string strError)
    {
        if (nResultCode == -1) //network_error
        {
            DataManager.instance.bSignFlag = true;
            return;
        }
        JsonData JsonDic = JsonMapper.ToObject(strResult);
        Debug.Log("strResult : " + strResult);
        int result = int.Parse(JsonDic["result"].ToString());

        if (result == 1)
        {
            // This path leaves bSignFlag unset, unlike every other outcome.
            DataManager.instance.marketURL = JsonDic["marketURL"].ToString();

            HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.AppUpdatePopup, DefineEnum.PopupAddType.Overlap);
        }
        else if (result == 0)
        {
            DataManager.instance.bSignFlag = true;

            if (JsonDic.Keys.Contains("uuid"))
            {
                // The stored uuid is replaced when none exists or the server sends a different
                // one. It is then written under the UUID key and flushed with PlayerPrefs.Save, so
                // it survives a restart.
                if(string.IsNullOrEmpty(DataManager.instance.UniqueID) || !DataManager.instance.UniqueID.Equals(JsonDic["uuid"].ToString()))
                {
                    DataManager.instance.UniqueID = JsonDic["uuid"].ToString();

                    PlayerPrefs.DeleteKey("UUID");
                    PlayerPrefs.SetString("UUID", DataManager.instance.UniqueID);
                    PlayerPrefs.Save();
                }
            }

            if (JsonDic.Keys.Contains("purchased"))
            {
                int purchased = int.Parse(JsonDic["purchased"].ToString());
                // Only a 1 sets PurchaseFlag; a 0 or a missing key leaves any earlier true value
                // in place.
                if (purchased == 1)
                {
                    DataManager.instance.PurchaseFlag = true;
                }
            }
        }
        else
        {
            DataManager.instance.bSignFlag = true;
        }
    }
}
