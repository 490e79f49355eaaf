// Stand-in for the web server that ErrorWebReporter (error reports) and EmailGenerator (form to
// mail) post to: listens on a local address, records each posted form and answers "OK".
// Run: mono WebFormServer.exe http://127.0.0.1:8765/ [posts.log]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public class WebFormServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    private readonly string logPath;
    public readonly List<NameValueCollection> Posts = new List<NameValueCollection>();

    public WebFormServer(string prefix, string logPath)
    {
        this.logPath = logPath;
        listener.Prefixes.Add(prefix);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    private void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (HttpListenerException) { return; }
            catch (ObjectDisposedException) { return; }
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            NameValueCollection form = HttpUtility.ParseQueryString(body);
            lock (Posts) Posts.Add(form);
            if (logPath != null)
                File.AppendAllText(logPath, context.Request.Url.AbsolutePath + " " + body + Environment.NewLine);
            byte[] reply = Encoding.ASCII.GetBytes("OK");
            context.Response.ContentLength64 = reply.Length;
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Close();
    }

    public static void Main(string[] args)
    {
        using (new WebFormServer(args.Length > 0 ? args[0] : "http://127.0.0.1:8765/", args.Length > 1 ? args[1] : null))
        {
            Console.WriteLine("listening; Ctrl+C to stop");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
