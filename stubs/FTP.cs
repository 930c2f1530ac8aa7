// Replacement for the FTP library, handing on to System.Net's FtpWebRequest.
using System.IO;
using System.Net;
using Stubs;

namespace FTP
{
    public class FTP
    {
        private string server;
        private NetworkCredential credential;

        /// <summary>
        /// Logs in; a refused login or a server that does not answer throws.
        /// </summary>
        public void Open(string host, string user, string password)
        {
            server = "ftp://" + ServerSetting.Resolve(host, "FTP") + "/";
            credential = new NetworkCredential(user, password);
            Request("", WebRequestMethods.Ftp.PrintWorkingDirectory).GetResponse().Close();
        }

        public void GetFile(string remote, string local)
        {
            using (WebResponse response = Request(remote, WebRequestMethods.Ftp.DownloadFile).GetResponse())
            using (FileStream file = File.Create(local))
            {
                response.GetResponseStream().CopyTo(file);
            }
        }

        public void PutFile(string local, string remote)
        {
            FtpWebRequest request = Request(remote, WebRequestMethods.Ftp.UploadFile);
            using (Stream upload = request.GetRequestStream())
            using (FileStream file = File.OpenRead(local))
            {
                file.CopyTo(upload);
            }
            request.GetResponse().Close();
        }

        public void Close()
        {
            server = null;
        }

        private FtpWebRequest Request(string remote, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(server + remote);
            request.Method = method;
            request.Credentials = credential;
            request.KeepAlive = false;
            return request;
        }
    }
}
