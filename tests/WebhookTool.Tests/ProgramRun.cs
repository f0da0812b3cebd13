/*
 * Starts the built WebhookTool.dll under the Unix script command so that it runs with a terminal,
 * points XDG_CONFIG_HOME at a fresh temporary folder, waits for the $> prompt, types all keys at
 * once and returns what was shown. Endpoint runs an HttpListener on a free loopback port that
 * queues the path and body of each request, answering 204 under /api/webhooks/ and 404 elsewhere.
 * ClosedUrl gives a port whose listener is already closed.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace dradaTec.Tests
{
    /// <summary>Runs the real program under a pseudo-terminal, with a save folder of its own.</summary>
    public sealed class ProgramRun
    {
        /// <summary>
        /// Made once per instance, so every run of one ProgramRun shares this folder and the tests
        /// expect the save file here.
        /// </summary>
        public string ConfigHome { get; } = Directory.CreateTempSubdirectory().FullName;
        public string SaveFile => Path.Combine(ConfigHome, "webhookSaveFile.txt");

        /// <summary>Types the keys once the menu is drawn, then returns the exit code and the screen.</summary>
        public (int ExitCode, string Output) Type(string keys)
        {
            string program = Path.Combine(AppContext.BaseDirectory, "WebhookTool.dll");
            // -q keeps script quiet, -e passes on the child's exit code and -c runs the command;
            // /dev/null throws away the typescript copy.
            var start = new ProcessStartInfo("script", $"-qec \"dotnet {program}\" /dev/null")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            start.Environment["XDG_CONFIG_HOME"] = ConfigHome;
            using var process = Process.Start(start)!;
            var output = new StringBuilder();
            // Reading one char at a time on its own thread lets the prompt be seen while the
            // program still waits for input; the lock keeps Screen() from reading mid-append.
            var reader = new Thread(() =>
            {
                int c;
                while ((c = process.StandardOutput.Read()) >= 0)
                    lock (output) output.Append((char)c);
            });
            reader.Start();
            var waited = Stopwatch.StartNew();
            // Keys are sent only once the menu prompt is shown, or after 30 seconds.
            while (!Screen().Contains("$>") && waited.Elapsed.TotalSeconds < 30)
                Thread.Sleep(50);
            process.StandardInput.Write(keys);
            process.StandardInput.Close();
            // Kill(true) ends the whole tree, script and dotnet; an exit code of -1 marks a
            // process that had still not exited.
            if (!process.WaitForExit(30000))
                process.Kill(true);
            reader.Join(5000);
            return (process.HasExited ? process.ExitCode : -1, Screen());

            string Screen() { lock (output) return output.ToString(); }
        }
    }

    /// <summary>A webhook endpoint on a free 127.0.0.1 port that records each post; paths outside /api/webhooks/ get 404.</summary>
    public sealed class Endpoint : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public string Url { get; }
        public ConcurrentQueue<(string Path, string Body)> Posts { get; } = new();

        public Endpoint()
        {
            // Port 0 lets the system choose a free loopback port; the probe is stopped so
            // HttpListener can bind the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    var context = listener.GetContext();
                    using var body = new StreamReader(context.Request.InputStream);
                    // Every request is queued, those answered 404 included, so tests can see posts
                    // to wrong paths.
                    Posts.Enqueue((context.Request.Url!.AbsolutePath, body.ReadToEnd()));
                    context.Response.StatusCode = context.Request.Url.AbsolutePath.StartsWith("/api/webhooks/") ? 204 : 404;
                    context.Response.Close();
                }
            }
            catch (HttpListenerException) { }
            catch (ObjectDisposedException) { }
        }

        public void Dispose() => listener.Close();

        /// <summary>The address of an endpoint that has been closed: nothing listens there.</summary>
        public static string ClosedUrl()
        {
            // Disposing before the return closes the listener, so the tests get a connection
            // failure there rather than a 404.
            using var endpoint = new Endpoint();
            return endpoint.Url;
        }
    }
}
