/*
 * Runs stubs/server.py under python3 as a child process on one HTTP and one FTP port, and makes
 * the program reach it through the SERVER_EXAMPLE_ environment variables that ServerSetting reads.
 * The constructor empties the folder, starts the process, sets both variables and waits until each
 * port accepts a connection. The indexer reads and writes that folder's files, Down redirects one
 * protocol, and Dispose kills the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Madlibs.Tests
{
    /// <summary>
    /// Starts the server stand-in (stubs/server.py) on free loopback ports and points the
    /// program's HTTP and FTP at it through their settings.
    /// </summary>
    public sealed class Server : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "madlibs-server");
        private readonly int http = FreePort();
        private readonly int ftp = FreePort();
        private readonly Process process;

        public Server()
        {
            // Deleting first gives each Server an empty folder, with no files from an earlier run.
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                string.Format("\"{0}\" \"{1}\" {2} {3}", Path.Combine(App.Dir, "server.py"), Folder, http, ftp)) { UseShellExecute = false });
            Point("HTTP", http);
            Point("FTP", ftp);
            // App.Wait tries every 50 ms up to 300 times, so a server that never listens fails
            // with TimeoutException after about 15 seconds.
            foreach (int port in new[] { http, ftp }) App.Wait(() => Accepts(port) ? "up" : null);
        }

        public string this[string file]
        {
            get { return File.ReadAllText(Path.Combine(Folder, file)); }
            set { File.WriteAllText(Path.Combine(Folder, file), value); }
        }

        /// <summary>
        /// Points the protocol at a port where nothing answers.
        /// </summary>
        public void Down(string protocol)
        {
            Point(protocol, FreePort());
        }

        private static void Point(string protocol, int port)
        {
            Environment.SetEnvironmentVariable("SERVER_EXAMPLE_" + protocol, IPAddress.Loopback + ":" + port);
        }

        /// <summary>
        /// Port 0 makes the system pick a free port, which is read back and then released; after
        /// Down the protocol points at a port left unbound, so connections there are refused.
        /// </summary>
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool Accepts(int port)
        {
            try
            {
                using (new TcpClient(IPAddress.Loopback.ToString(), port)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
