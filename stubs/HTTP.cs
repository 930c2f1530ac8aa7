// Replacement for the HTTP library (WebRequest and WebResponse), handing on to System.Net.
using System.IO;
using Stubs;

namespace HTTP
{
    public class WebRequest
    {
        private System.Net.WebRequest request;

        public WebRequest(string url)
        {
            System.Uri uri = new System.Uri(url);
            request = System.Net.WebRequest.Create(uri.Scheme + "://" + ServerSetting.Resolve(uri.Authority, "HTTP") + uri.PathAndQuery);
        }

        /// <summary>
        /// Sends the request; a failed request throws.
        /// </summary>
        public System.Net.WebResponse GetResponse()
        {
            return request.GetResponse();
        }
    }

    public class WebResponse
    {
        public System.Net.WebResponse Value;

        /// <summary>
        /// The body as text.
        /// </summary>
        public string GetString()
        {
            using (StreamReader reader = new StreamReader(Value.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        public void Close()
        {
            Value.Close();
        }
    }
}
