using System;

namespace Stubs
{
    /// <summary>
    /// Where the HTTP and FTP replacements reach the vendor's server server.example: the
    /// environment variable SERVER_EXAMPLE_HTTP or SERVER_EXAMPLE_FTP (host:port) stands for it.
    /// </summary>
    internal static class ServerSetting
    {
        public static string Resolve(string host, string protocol)
        {
            string setting = host == "server.example" ? Environment.GetEnvironmentVariable("SERVER_EXAMPLE_" + protocol) : null;
            return string.IsNullOrEmpty(setting) ? host : setting;
        }
    }
}
