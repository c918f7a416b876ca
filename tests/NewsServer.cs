using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace Tests
{
    /// <summary>
    /// A test's own news and update server (stubs/server) on a free port, with the test's copies of
    /// the settings (TaskNews.xml, UpdateInfro.xml) pointed at it.
    /// </summary>
    public sealed class NewsServer : IDisposable
    {
        readonly Process process;
        public readonly string Record = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".log");

        public NewsServer()
        {
            // Port 0 lets the system choose a free port; the record file name is new for each
            // instance.
            ProcessStartInfo start = new ProcessStartInfo("python3", "server.py --port 0 --record " + Record);
            start.WorkingDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            // ReadLine blocks until the server prints its first line, whose third space-separated
            // word is the port.
            string port = process.StandardOutput.ReadLine().Split(' ')[2];
            foreach (string settings in new[]
            {
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataFile", "UpdateFile", "TaskNews.xml"),
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataFile", "UpdateFile", "UpdateInfro.xml")
            })
                File.WriteAllText(settings, Regex.Replace(File.ReadAllText(settings), @"127\.0\.0\.1:\d+", "127.0.0.1:" + port));
        }

        public string Posted
        {
            get { return File.Exists(Record) ? File.ReadAllText(Record) : ""; }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
