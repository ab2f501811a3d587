// Stands in for the game's activity and complaint server (ActivityOnlineCtl posts to
// http://activity.example:9448/...; run the game with GAME_HOST_MAP="activity.example:9448=127.0.0.1:9448").
// It answers the complaint (POST /complain/index.php), writing each complaint it receives to standard
// output, and the activity calls (POST /act/award.php?act=...) with the keys the game reads, as a
// server that grants nothing: no award is saved, every exchange code is refused, and the odds are a
// short list it holds. Every other path gets 404.
// Start: dotnet run --project stubs/ActivityServer [port]   (port 9448 by default; runs until stopped)
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public static class Program
{
    public static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 9448;
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + port);
        listener.BeginGetContext(OnRequest, listener);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    static void OnRequest(IAsyncResult result)
    {
        HttpListener listener = (HttpListener)result.AsyncState;
        HttpListenerContext context;
        try
        {
            context = listener.EndGetContext(result);
            listener.BeginGetContext(OnRequest, listener);
        }
        catch (Exception) { return; }
        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
        string path = context.Request.Url.AbsolutePath;
        string reply = null;
        if (context.Request.HttpMethod == "POST" && path == "/complain/index.php")
        {
            Console.WriteLine("complaint " + body);
            reply = "{\"status\":\"1\"}";
        }
        else if (context.Request.HttpMethod == "POST" && path == "/act/award.php")
        {
            string act = context.Request.QueryString["act"];
            Console.WriteLine("act=" + act + " " + body);
            switch (act)
            {
                case "status": reply = "{\"ActivityEnabled\":true}"; break;
                case "click":
                case "eggsclick": reply = "{\"UserEnabled\":1,\"Probability\":[60,30,10]}"; break;
                case "getAward":
                case "getEggsAward": reply = "{\"SaveSuccessful\":false}"; break;
                case "exchange": reply = "{\"Successful\":false,\"AwardPrize\":\"\",\"isGoods\":0}"; break;
                case "clean": reply = "{\"clean\":0,\"sumPrice\":\"0\"}"; break;
                case "getCode": reply = "{\"status\":\"0\",\"code\":\"\"}"; break;
            }
        }
        if (reply == null) Console.WriteLine("no such call " + context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery);
        context.Response.StatusCode = reply == null ? 404 : 200;
        byte[] bytes = Encoding.UTF8.GetBytes(reply ?? "{}");
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }
}
