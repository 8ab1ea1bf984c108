using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace ClientUpdate.v2.Tests
{
    // Runs the built ClientUpdate.v2.exe with Mono, as the launcher does, against an
    // HttpListener on 127.0.0.1 that serves stubs/update-server.
    public class UpdateTests : IDisposable
    {
        readonly HttpListener server = new HttpListener();
        readonly List<string> requests = new List<string>();
        readonly string folder = Directory.CreateTempSubdirectory().FullName;
        readonly string root;
        Process updater;
        string refused;

        public UpdateTests()
        {
            root = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root);
            }
            // Binding port 0 lets the OS pick a free loopback port; the probe is stopped so
            // HttpListener can take that port for the prefix.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/ARKUpdate/";
            probe.Stop();
            server.Prefixes.Add(url);
            server.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            string exe = Path.Combine(root, "src", "ClientUpdate.v2", "bin", "Debug", "net48", "ClientUpdate.v2.exe");
            File.Copy(exe, Path.Combine(folder, "ClientUpdate.v2.exe"));
            // The copied config points the updater at the local listener instead of the configured
            // server.
            File.WriteAllText(Path.Combine(folder, "ClientUpdate.v2.exe.config"),
                File.ReadAllText(exe + ".config").Replace("https://updates.example/ARKUpdate/", url));
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = server.GetContext();
                    string path = context.Request.Url.AbsolutePath;
                    lock (requests)
                    {
                        requests.Add(path);
                    }
                    // Set by a test to make exactly one path fail with 404.
                    if (path == refused)
                    {
                        context.Response.StatusCode = 404;
                        context.Response.Close();
                        continue;
                    }
                    // The request path is appended to the stub folder, so /ARKUpdate/1.0.1.rar
                    // reads stubs/update-server/ARKUpdate/1.0.1.rar; a missing file throws and
                    // ends this loop.
                    byte[] body = File.ReadAllBytes(Path.Combine(root, "stubs", "update-server") + path);
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }
            catch
            {
                // the listener was closed
            }
        }

        void Start(string arguments)
        {
            // Relative files such as Update.bat and Launcher Version.txt land in the temp folder.
            updater = Process.Start(new ProcessStartInfo("mono", "ClientUpdate.v2.exe " + arguments) { WorkingDirectory = folder });
        }

        [Fact]
        public void UpdateDownloadsTheNamedArchiveAndWritesUpdateBat()
        {
            Start("update Launcher.txt Launcher.exe");
            string bat = Path.Combine(folder, "Update.bat");
            Stopwatch clock = Stopwatch.StartNew();
            // Waits for the last line, not just the file, so the batch text is complete; gives up
            // after 60 s.
            while (!(File.Exists(bat) && File.ReadAllText(bat).Contains("del Update.bat")) && clock.Elapsed.TotalSeconds < 60)
            {
                Thread.Sleep(200);
            }
            Assert.Equal(new[] { "/ARKUpdate/Launcher.txt", "/ARKUpdate/1.0.1.rar" }, requests);
            Assert.Equal(File.ReadAllBytes(Path.Combine(root, "stubs", "update-server", "ARKUpdate", "1.0.1.rar")),
                File.ReadAllBytes(Path.Combine(folder, "Update.rar")));
            Assert.Equal("1.0.1", File.ReadAllText(Path.Combine(folder, "Launcher Version.txt")));
            string text = File.ReadAllText(bat);
            Assert.Contains("unrar.exe\" x -o+ Update.rar", text);
            Assert.Contains("del Update.rar", text);
            Assert.Contains("Start \"\" \"Launcher.exe\"", text);
        }

        [Fact]
        public void WithoutTheProgramToStartTheServerIsNotAsked()
        {
            Start("update Launcher.txt");
            // The updater is expected to still be running after 5 s.
            Thread.Sleep(5000);
            Assert.False(updater.HasExited);
            Assert.Empty(requests);
        }

        [Theory]
        [InlineData("/ARKUpdate/Launcher.txt")]
        [InlineData("/ARKUpdate/1.0.1.rar")]
        public void WhenTheServerFailsTheErrorIsShownAndNothingIsWritten(string path)
        {
            refused = path;
            Start("update Launcher.txt Launcher.exe");
            Thread.Sleep(5000);
            Assert.False(updater.HasExited);
            Assert.False(File.Exists(Path.Combine(folder, "Launcher Version.txt")));
            Assert.False(File.Exists(Path.Combine(folder, "Update.bat")));
        }

        public void Dispose()
        {
            // Kill and wait before deleting, so the running exe does not hold files in the folder.
            if (!updater.HasExited)
            {
                updater.Kill();
            }
            updater.WaitForExit();
            server.Close();
            Directory.Delete(folder, true);
        }
    }
}
