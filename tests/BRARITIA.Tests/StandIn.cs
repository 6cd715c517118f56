using System;
using System.Diagnostics;
using System.IO;

namespace BRARITIA.Tests
{
    /// <summary>
    /// Starts a stand-in of stubs/ (its server.py, from the repository's root) on a free port of
    /// 127.0.0.1 and stops it again.
    /// </summary>
    internal static class StandIn
    {
        public static Process Start(string name, out string url)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", name, "server.py")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            Process process = Process.Start(new ProcessStartInfo("python3", "stubs/" + name + "/server.py --port 0") { WorkingDirectory = root, UseShellExecute = false, RedirectStandardOutput = true });
            // The stand-in's first line ends with the port it listens on.
            string line = process.StandardOutput.ReadLine().TrimEnd('/');
            url = "http://127.0.0.1:" + line.Substring(line.LastIndexOf(':') + 1) + "/";
            return process;
        }

        public static void Stop(Process process)
        {
            process.Kill();
            process.WaitForExit();
            process.Dispose();
        }
    }
}
