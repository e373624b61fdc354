// Stand-in for the game server (HDNetwork.NetworkManager.DefaultURL): a small HTTP server on
// 127.0.0.1 that answers sign/sign and sign/coupon from the table beside it (ServerTable.json:
// the minimum app version and market URL of the update reply, the uuids that have purchased,
// the coupons with their rewards), answers any other GET with an empty object and prints each
// request it gets.
// Port: the first argument, else GAME_SERVER_PORT, else 5080.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

public static class GameServer
{
    public static void Main(string[] args)
    {
        int port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "5080");
        Console.WriteLine("game server stand-in at " + Start(port).Prefixes.First());
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>Answers on 127.0.0.1:port (0: a free port) until the listener is stopped.</summary>
    public static HttpListener Start(int port)
    {
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() => Serve(listener)) { IsBackground = true }.Start();
        return listener;
    }

    static void Serve(HttpListener listener)
    {
        // The coupons each uuid has used, as "uuid code".
        var used = new HashSet<string>();
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            Console.WriteLine("server: " + context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + body);
            JsonNode table = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerTable.json")));
            JsonObject reply = null;
            try
            {
                switch (context.Request.Url.AbsolutePath)
                {
                    case "/sign/sign": reply = Sign(JsonNode.Parse(body), table); break;
                    case "/sign/coupon": reply = Coupon(JsonNode.Parse(body), table, used); break;
                    // A plain GET (Web_DirectRequest, such as the banner's click) is only printed.
                    default: if (context.Request.HttpMethod == "GET") reply = new JsonObject(); break;
                }
            }
            catch (Exception e) { Console.WriteLine("server: bad request: " + e.Message); }
            context.Response.StatusCode = reply == null ? 400 : 200;
            byte[] answer = Encoding.UTF8.GetBytes(reply == null ? "" : reply.ToJsonString());
            Console.WriteLine("server: answers " + context.Response.StatusCode + " " + (reply == null ? "" : reply.ToJsonString()));
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }
    }

    // result 1 (with marketURL) when the app is older than MinAppVersion, else result 0 with the
    // uuid it was sent (or a new one) and purchased 1 for a uuid listed in Purchased.
    static JsonObject Sign(JsonNode request, JsonNode table)
    {
        string min = (string)table["MinAppVersion"];
        Version version;
        if (!string.IsNullOrEmpty(min) && !(Version.TryParse((string)request["AppVersion"], out version) && version >= Version.Parse(min)))
            return new JsonObject { ["result"] = 1, ["marketURL"] = (string)table["MarketURL"] };

        string uuid = (string)request["uuid"];
        if (string.IsNullOrEmpty(uuid)) uuid = Guid.NewGuid().ToString("N");
        bool purchased = table["Purchased"].AsArray().Any(u => (string)u == uuid);
        return new JsonObject { ["result"] = 0, ["uuid"] = uuid, ["purchased"] = purchased ? 1 : 0 };
    }

    // result 1 with the coupon's rewards, -2 for a code not in the table, -3 for a coupon this
    // uuid has used already (the game shows nothing for it).
    static JsonObject Coupon(JsonNode request, JsonNode table, HashSet<string> used)
    {
        string code = (string)request["CouponCode"] ?? "";
        JsonNode rewards = table["Coupons"][code];
        if (rewards == null) return new JsonObject { ["result"] = -2 };
        if (!used.Add(request["uuid"] + " " + code)) return new JsonObject { ["result"] = -3 };
        var reply = (JsonObject)rewards.DeepClone();
        reply["result"] = 1;
        return reply;
    }
}
