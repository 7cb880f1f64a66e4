using System;
using System.Net;
using System.Text;

namespace DhtmlNet
{
    /// <summary>
    /// Fetches the page at an http address. On failure Get returns the error text and HasError is set.
    /// </summary>
    public class WebUtil
    {
        private string url;
        private bool hasError = false;

        public WebUtil(string url)
        {
            this.url = url;
        }

        public bool HasError
        {
            get
            {
                return hasError;
            }
        }

        public string Get()
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    return client.DownloadString(url);
                }
            }
            catch (Exception ex)
            {
                hasError = true;
                return ex.Message;
            }
        }
    }
}
