using System;
using System.IO;
using System.Linq;
using System.Net;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Sign-in and coupons through NetworkManager, and the comeback banner's request,
// against the server stand-in started here on a free port and named by GAME_SERVER_URL, as the
// start does.
[Collection("Engine")]
public class NetworkTests : IDisposable
{
    readonly HttpListener server = GameServer.Start(0);

    public NetworkTests() { Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Prefixes.First()); }
    public void Dispose() { server.Stop(); Environment.SetEnvironmentVariable("GAME_SERVER_URL", null); }

    [Fact]
    public void TitleSignsInKeepsItsUuidAndAnOldAppGetsTheUpdate()
    {
        string folder = GameRun.NewSaveFolder();
        GameRun.Start(folder);
        string uuid = DataManager.instance.UniqueID;
        Assert.False(string.IsNullOrEmpty(uuid));
        Assert.Equal(uuid, PlayerPrefs.GetString("UUID"));
        Assert.Equal("Game", SceneManager.GetActiveScene().name);

        // The next start signs in with the uuid it was given (checked before Game reads the save).
        Engine.Reset();
        SceneManager.LoadScene("Logo");
        GameRun.RunUntil(() => DataManager.instance.bSignFlag, 10);
        Assert.Equal("Title", SceneManager.GetActiveScene().name);
        Assert.Equal(uuid, DataManager.instance.UniqueID);

        // An app older than the server's minimum stays on the title with the update popup, whose
        // button opens the market page of the reply.
        CommonHeader.GetInstance().GameVersion = "0.9.0";
        try
        {
            Engine.Reset();
            SceneManager.LoadScene("Logo");
            GameRun.RunUntil(() => UnityEngine.Object.FindObjectOfType<AppUpdatePopup>() != null, 10);
        }
        finally { CommonHeader.GetInstance().GameVersion = "1.0.0"; }
        Assert.Equal("OpenURL market://details?id=com.example.game", Printed(UnityEngine.Object.FindObjectOfType<AppUpdatePopup>().ClickUpdateButton).Trim());
        Assert.False(DataManager.instance.bSignFlag);
    }

    [Fact]
    public void CouponGrantsItsRewardsAWaveCouponRestartsThereUnknownAndNetworkErrorGrantNothing()
    {
        string folder = GameRun.NewSaveFolder();
        GameRun.Start(folder);
        DataManager dm = DataManager.instance;
        long gold = dm.m_nGold;
        int stones = dm.m_nMagicStone;

        Redeem("WELCOME");
        Assert.Equal(gold + 50000, dm.m_nGold);
        Assert.Equal(stones + 100, dm.m_nMagicStone);
        CouponTextPopup popup = UnityEngine.Object.FindObjectOfType<CouponTextPopup>();
        Assert.StartsWith(string.Format(Text("Coupon_GoldText"), 50000) + "\n" + string.Format(Text("Coupon_GemText"), 100), popup.TextLabel.text);
        Assert.False(Indicator.instance.m_bIndicatorFlag);
        popup.ClosePopup();

        Redeem("NOT-A-COUPON");
        Assert.Equal(Text("Coupon_NotCouponText"), TextPopupText());

        // A wave coupon's popup, closed, quits the game; the next start is at that wave.
        Redeem("WAVE30");
        UnityEngine.Object.FindObjectOfType<CouponTextPopup>().ClosePopup();
        Assert.True(Engine.HasQuit);
        GameRun.Start(folder);
        dm = DataManager.instance;
        Assert.Equal(30, dm.m_nNowWave);

        server.Stop();
        Redeem("WELCOME");
        Assert.Equal(Text("Common_NetworkError"), TextPopupText());
        Assert.Equal(gold + 50000, dm.m_nGold);
        Assert.Equal(stones + 100, dm.m_nMagicStone);
    }

    [Fact] // the comeback popup's banner request goes to the game server
    public void ComebackBannerRequestReachesTheServer()
    {
        GameMain gm = GameRun.Start();
        gm.ClickComebackGoldButton();
        Engine.Step();
        OfflineMoneyPopup popup = UnityEngine.Object.FindObjectOfType<OfflineMoneyPopup>();
        string printed = Printed(() => { popup.ClickBannerButton(); Engine.Run(0.1f); });
        Assert.Contains("server: GET /logger/event?appName=mywife&deviceId=%7B" + DataManager.instance.UniqueID + "%7D", printed);
        Assert.Contains("server: answers 200", printed);
    }

    static string Printed(Action act)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { act(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    static void Redeem(string code)
    {
        HDNetwork.NetworkManager.instance.Web_Coupon(code);
        Engine.Run(0.1f);
    }

    static string Text(string key) { return HDTextLanguage.TextManager.instance.GetText(key); }

    static string TextPopupText()
    {
        GameObject popup = GameObject.Find("TextPopup");
        string text = popup.transform.FindChild("TextLabel").GetComponent<UILabel>().text;
        popup.GetComponent<HDPopup.PopupBase>().ClosePopup();
        Engine.Step();
        return text;
    }
}
