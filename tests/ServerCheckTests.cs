/*
 * Runs the ServerCheck scene against a local HTTP responder, which the WWW class reaches through
 * WWW_HOST. It checks the success path, a server error, a server that never answers, and the
 * offline popup. The environment variable and SceneManager.loaded are process-wide. HostRun turns
 * off parallel tests, and the first test clears WWW_HOST at its end.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;
using Xunit;

public class ServerCheckTests
{
    /// <summary>
    /// An HTTP responder on 127.0.0.1 answering every request with status.
    /// </summary>
    sealed class Responder : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly List<string> paths = new List<string>();
        public int status = 200;
        public readonly string address;

        public Responder()
        {
            // HttpListener needs a fixed port, so a TcpListener on port 0 gets a free one from the
            // system and is stopped before the prefix is registered.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            address = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://" + address + "/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = await listener.GetContextAsync();
                    paths.Add(context.Request.Url.PathAndQuery);
                    // status is read at each request, so setting it to 500 later changes only the
                    // answers to later requests.
                    context.Response.StatusCode = status;
                    context.Response.Close();
                }
            });
        }

        public void Dispose() => listener.Close();
    }

    [Fact]
    public void OnlineCheckKeepsTheFirstServerAndLoadsTitleThenAnErrorOrATimeoutFallsBack()
    {
        using var server = new Responder();
        Environment.SetEnvironmentVariable("WWW_HOST", server.address);
        var (host, output) = HostRun.Play("ServerCheck");
        Assert.Equal("/yukutoshi/init_and.php?version=101", server.paths[0]);
        Assert.True(ServerExamination.IsDone);
        Assert.Equal("https://primary-server.example/yukutoshi/", ServerExamination.BaseURL);
        int install = output.IndexOf("install check"), log = output.IndexOf("log sent"), xml = output.IndexOf("xml list"), ads = output.IndexOf("ad data");
        // Each index must be above 0 and rise in order: install check, log, xml list, ad data,
        // then the additive Title load.
        Assert.True(0 < install && install < log && log < xml && xml < ads && ads < output.IndexOf("scene load: Title (Additive)"));
        Assert.False(host.objects.Find(o => o.name == "load").activeSelf);

        server.status = 500;
        (_, output) = HostRun.Play("ServerCheck");
        Assert.False(ServerExamination.IsDone);
        Assert.Equal("http://fallback-server.example/yukutoshi/", ServerExamination.BaseURL);
        Assert.Contains("warning: エラーが発生しました。", output);
        Assert.Contains("Title", SceneManager.loaded);

        // A server that takes the connection and never answers: the check's own 5 s timeout.
        var silent = new TcpListener(IPAddress.Loopback, 0);
        // A started TcpListener completes connections in its backlog but never answers. WWW waits
        // without limit, so the timeout warning can only come from the check itself.
        silent.Start();
        Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
        (_, output) = HostRun.Play("ServerCheck");
        silent.Stop();
        Assert.Contains("warning: 通信がタイムアウトしました", output);
        Assert.False(ServerExamination.IsDone);
        Assert.Contains("Title", SceneManager.loaded);
        // Cleared so that hosts built later send no request.
        Environment.SetEnvironmentVariable("WWW_HOST", null);
    }

    [Fact]
    public void OfflineShowsThePopupAndRunsNothingElse()
    {
        Host host = null;
        string output = HostRun.Capture(() => host = new Host("ServerCheck", offline: true));
        // Offline, the popup and the load object stay on, no scene loads, and the activity
        // indicator is never touched.
        Assert.True(host.objects.Find(o => o.name == "popup").activeSelf);
        Assert.True(host.objects.Find(o => o.name == "load").activeSelf);
        Assert.Empty(SceneManager.loaded);
        Assert.DoesNotContain("indicator", output);
    }
}
