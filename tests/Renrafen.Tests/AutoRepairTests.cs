/*
 * Tests the repair check of DownOrUpgradeToolService against a one-shot local HTTP server that
 * stands in for the upgrade server. Each test makes a uniquely named folder next to the test
 * program's folder and writes local files into it. It then builds a reply whose file list points
 * at that folder and gives the MD5 and size of the content the server says each file should have.
 * UpgradeService.Domain is pointed at the local server before NeedDownloadOrUpdateInternal is
 * called, and the finally block cleans up the server thread, the listener and the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Renrafen.ApiClient.Upgrade;
using Renrafen.AutoRepair;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The repair decision of 073 Renrafen.AutoRepair: which of the files on the Upgrade server's
    /// list are missing from, or differ in, the install folder (the folder above the program's).
    /// </summary>
    public class AutoRepairTests
    {
        /// <summary>
        /// Gives the hash as uppercase hex: BitConverter writes the bytes as pairs joined by
        /// dashes, and the dashes are removed to leave 32 hex digits.
        /// </summary>
        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// Builds one JSON entry of the reply's UpgradeFileInfoList. The Md5 and Size (the UTF-8
        /// byte count, e.g. 4 for "good") describe the content the server lists, not the local
        /// file. The test passes the bare folder name as Path.
        /// </summary>
        private static string Bean(string name, string path, string content)
        {
            return "{\"Name\":\"" + name + "\",\"Path\":\"" + path + "\",\"Md5\":\"" + Md5(content) + "\",\"Size\":"
                + Encoding.UTF8.GetByteCount(content) + ",\"FilePath\":\"files/" + name + "\"}";
        }

        [Fact]
        public void CheckListsTheDllsThatDifferAndTheFilesThatAreMissing()
        {
            string folder = "AutoRepairTests" + Guid.NewGuid().ToString("N");
            // BaseDirectory ends with a separator. Trimming it makes GetDirectoryName return the
            // parent folder instead of the base directory itself.
            string installFolder = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string localFolder = Path.Combine(installFolder, folder);
            Directory.CreateDirectory(localFolder);
            File.WriteAllText(Path.Combine(localFolder, "same.dll"), "same");
            // The local content "broken" differs from the "good" the server lists, so the hashes
            // do not match.
            File.WriteAllText(Path.Combine(localFolder, "changed.dll"), "broken");
            // notes.txt also differs from the server's content, yet the test expects it to be left
            // off the list, which holds only missing files and differing dlls.
            File.WriteAllText(Path.Combine(localFolder, "notes.txt"), "old notes");

            string reply = "{\"ErrorCode\":\"0\",\"IsError\":false,\"NeedUpdate\":false,\"LatestVer\":\"1.0.0.0\",\"UpgradeFileInfoList\":["
                + Bean("same.dll", folder, "same") + "," + Bean("changed.dll", folder, "good") + ","
                + Bean("missing.dll", folder, "new") + "," + Bean("notes.txt", folder, "new notes") + "]}";
            // Port 0 lets the system pick a free loopback port. The probe is stopped at once so
            // HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            // Answers exactly one request with the prepared reply, whatever its path.
            Thread server = new Thread(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                byte[] answer = Encoding.UTF8.GetBytes(reply);
                ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                ctx.Response.Close();
            });
            // Runs in the background, so a thread still waiting in GetContext cannot keep the test
            // process alive.
            server.IsBackground = true;
            server.Start();
            try
            {
                // This is a static setting shared by every test, which is one reason the assembly
                // turns off parallel test runs.
                UpgradeService.Domain = url + "upgrade";
                DownOrUpgradeToolService.NeedDownloadOrUpdateResult result = new DownOrUpgradeToolService().NeedDownloadOrUpdateInternal();

                // The reply itself says NeedUpdate is false, so a true result here comes from the
                // local comparison.
                Assert.True(result.NeedUpdate);
                // The list keeps the server's order. same.dll matches and is left out; notes.txt
                // exists and is not a dll.
                Assert.Equal(new[] { "changed.dll", "missing.dll" }, result.Files.Select(f => f.Name).ToArray());
            }
            finally
            {
                // Waits up to 5 seconds for the server thread before the listener is closed.
                server.Join(5000);
                listener.Close();
                Directory.Delete(localFolder, true);
            }
        }

        /// <summary>
        /// A dll that cannot be read (held open by another program) is skipped, and the dlls after
        /// it on the list are still checked.
        /// </summary>
        [Fact]
        public void CheckStillListsTheChangedDllsAfterOneThatCannotBeRead()
        {
            string folder = "AutoRepairTests" + Guid.NewGuid().ToString("N");
            string installFolder = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string localFolder = Path.Combine(installFolder, folder);
            Directory.CreateDirectory(localFolder);
            File.WriteAllText(Path.Combine(localFolder, "locked.dll"), "locked");
            File.WriteAllText(Path.Combine(localFolder, "changed.dll"), "broken");

            string reply = "{\"ErrorCode\":\"0\",\"IsError\":false,\"NeedUpdate\":false,\"LatestVer\":\"1.0.0.0\",\"UpgradeFileInfoList\":["
                + Bean("locked.dll", folder, "locked") + "," + Bean("changed.dll", folder, "good") + "]}";
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Thread server = new Thread(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                byte[] answer = Encoding.UTF8.GetBytes(reply);
                ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                ctx.Response.Close();
            });
            server.IsBackground = true;
            server.Start();
            // FileShare.None makes any other open of locked.dll fail until this stream is closed.
            // Its listed hash matches its content, so it is expected on the list in neither case.
            FileStream locked = new FileStream(Path.Combine(localFolder, "locked.dll"), FileMode.Open, FileAccess.Read, FileShare.None);
            try
            {
                UpgradeService.Domain = url + "upgrade";
                DownOrUpgradeToolService.NeedDownloadOrUpdateResult result = new DownOrUpgradeToolService().NeedDownloadOrUpdateInternal();

                // changed.dll comes after the locked file on the list, so finding it shows that
                // the check went on past the read failure.
                Assert.Equal(new[] { "changed.dll" }, result.Files.Select(f => f.Name).ToArray());
            }
            finally
            {
                // The stream is closed before the delete, which would otherwise fail on the open
                // file.
                locked.Close();
                server.Join(5000);
                listener.Close();
                Directory.Delete(localFolder, true);
            }
        }
    }
}
