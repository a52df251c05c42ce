using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The stand-in servers of bin/Release (VendorServer, PlatformServer, built with the solution).
    /// </summary>
    internal static class StandIns
    {
        /// <summary>
        /// bin/Release/&lt;name&gt;.exe under Mono on a free port, the folders after the port; returns once it says it listens.
        /// </summary>
        public static Process Start(string name, out int port, params string[] folders)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string arguments = "\"" + Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "bin", "Release", name + ".exe")) + "\" " + port;
            foreach (string folder in folders)
            {
                arguments += " \"" + folder + "\"";
            }
            Process server = Process.Start(new ProcessStartInfo("mono", arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.StartsWith(name + " on", server.StandardOutput.ReadLine());
            return server;
        }
    }
}
