/*
 * Issues HTTP requests and shares one CookieContainer across Download, Get, Post and Upload, so
 * cookies set by one response are sent with later requests from the same instance. Download
 * streams a response body to a file, and Upload builds a multipart body on a callback thread while
 * the caller waits on a ManualResetEvent. Both update Position and Total. Stop sets a flag that
 * only the Download loop checks. GetPage is static, uses no cookies and swallows every failure.
 * GroupUrl turns a link found on a page into an absolute address.
 */
using System;
using System.Text;
using System.Threading;
using System.IO;
using System.Net;
using System.Web;

namespace GALVATRA.Common
{
    public class CWebClient
    {
        private System.Net.CookieContainer _Cookies = new System.Net.CookieContainer();
        private System.Text.Encoding _Encoding = System.Text.Encoding.Default;

        /// <summary>
        /// Starts unsignalled; Upload resets it before each request, and UploadCallback sets it
        /// when the body is done.
        /// </summary>
        private ManualResetEvent _ManualReset = new ManualResetEvent(false);
        private long _Position = 0;
        private bool _Stop = false;
        private long _Total = 0;

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="Url">下载地址</param>
        /// <param name="FileName">文件保存路径</param>
        public void Downoad(string Url, string FileName)
        {
            // Passes no type or size limit, so Download skips both checks.
            this.Download(Url, FileName, null, 0);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="Url">文件地址</param>
        /// <param name="FileName">文件保存路径</param>
        /// <param name="extName">文件类型(如.jpg)</param> 
        /// <param name="MaxUploadSize">最大文件大小 (单位：KB)</param>
        public void Download(string Url, string FileName, string extName, int MaxUploadSize)
        {
            // Only the stop flag is reset; _Position keeps adding across downloads on the same
            // instance.
            _Stop = false;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.KeepAlive = true;
            request.Timeout = 60000;
            request.Method = "GET";
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; Maxthon)";
            request.CookieContainer = _Cookies;

            WebResponse response = null;
            try
            {
                // On a protocol error such as 404 the error response is still used, so its body is
                // written to the file. Other WebException statuses leave response null, and
                // nothing is written.
                response = request.GetResponse();
            }
            catch (WebException ex)
            {
                Console.WriteLine(ex.Message);
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    response = ex.Response as HttpWebResponse;
                }
            }

            if (response != null)
            {
                if (!Utils.StrIsNullOrEmpty(extName))
                {
                    // The types are compared as whole strings, ignoring case. On a mismatch a
                    // script is written to the current ASP.NET response, and Response.End stops
                    // the request. This needs HttpContext.Current, so it only works inside a web
                    // request.
                    if (response.ContentType.ToLower() != Utils.GetContentType(extName).ToLower())
                    {
                        HttpContext.Current.Response.Write("<script>alert('上传文件格式不正确');window.parent.cancel();</script>");
                        HttpContext.Current.Response.End();
                    }
                }

                // When the server sends no length this is -1, and the size check below passes.
                _Total = response.ContentLength;

                // MaxUploadSize is in KB; for example, 200 gives a limit of 204800 bytes, so a
                // 300000-byte response is rejected.
                if (MaxUploadSize != 0 && _Total > MaxUploadSize * 1024)
                {
                    HttpContext.Current.Response.Write("<script>alert('上传图片大小超出了限制');window.parent.cancel();</script>");
                    HttpContext.Current.Response.End();
                }

                Stream stream = response.GetResponseStream();
                FileStream fs = new FileStream(FileName, FileMode.Create);

                // The file is copied in 1 KB chunks until the stream ends or Stop is called. After
                // a stop, the partial file stays on disk.
                byte[] tmp = new byte[1024];
                long nSize = stream.Read(tmp, 0, tmp.Length);

                while (nSize > 0 && !_Stop)
                {
                    fs.Write(tmp, 0, (int)nSize);
                    _Position += nSize;
                    nSize = stream.Read(tmp, 0, tmp.Length);
                }

                fs.Close();
                fs.Dispose();
                response.Close();
            }
            // Aborting after the close releases the request even when no response was obtained.
            request.Abort();
        }

        /// <summary>
        /// Get 方式远程调用网页, 返回调用后的网页内容
        /// </summary>
        /// <param name="Url">被调用的网页</param>
        /// <returns>调用后的网页内容</returns>
        public string Get(string Url)
        {
            string Text = string.Empty;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "GET";
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; Maxthon)";
            request.CookieContainer = _Cookies;

            WebResponse response = null;

            try
            {
                response = request.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    response = ex.Response as HttpWebResponse;
                }
            }

            if (response != null)
            {
                // The body is decoded with the system default encoding, not with _Encoding.
                StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.Default);
                Text = sr.ReadToEnd();

                sr.Close();
                sr.Dispose();
                response.Close();
            }
            request.Abort();

            // Returns an empty string when no response could be read.
            return Text;
        }

        /// <summary>
        /// 取出网页数据
        /// 原理:先发起一个请求给服务器,取得响应,然后直接去出最原始数据
        /// </summary>
        /// <param name="url"></param> 设置网页地址
        /// <param name="encoding"></param> 设置被抓网页编码
        /// 备注：标准编码简体中文 System.Text.Encoding.GetEncoding("GB2312")
        /// <returns>返回字符串型</returns>
        public static string GetPage(string url, Encoding encoding)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            StreamReader reader = null;

            try
            {
                request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 60000;
                // Redirects are not followed, so a 3xx status fails the OK test and yields an
                // empty string.
                request.AllowAutoRedirect = false;
                response = (HttpWebResponse)request.GetResponse();

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    reader = new StreamReader(response.GetResponseStream(), encoding);
                    return reader.ReadToEnd();
                }
            }
            catch
            {
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                    response = null;
                }

                if (reader != null)
                {
                    reader.Close();
                }

                if (request != null)
                {
                    request = null;
                }
            }

            return string.Empty;
        }

        public string GroupUrl(string Host, string Url)
        {
            if (
                Url.StartsWith("http://", true, null) ||
                Url.StartsWith("https://", true, null) ||
                Url.StartsWith("ftp:", true, null)
                )
            {
                try { return new Uri(Url).AbsoluteUri; }
                catch { return string.Empty; }
            }

            Uri uriHost = new Uri(Host);
            if (Url.StartsWith("?", true, null))
            {
                return (uriHost.Query.Length > 0 ? uriHost.AbsoluteUri.Replace(uriHost.Query, "") : uriHost.AbsoluteUri) + Url;
            }

            Uri urlUrl;
            Uri.TryCreate(uriHost, Url, out urlUrl);
            return urlUrl.AbsoluteUri;
        }

        /// <summary>
        /// Post 方式远程调用网页, 返回调用后的网页内容
        /// </summary>
        /// <param name="Url">被调用的网页</param>
        /// <param name="Querys">调用时提交的表单数据</param>
        /// <returns>调用后的网页内容</returns>
        public string Post(string Url, Common.CHash Querys)
        {
            string Text = string.Empty;

            string PostData = string.Empty;

            if (Querys != null)
            {
                // Pairs are URL-encoded in _Encoding, the system default, and joined, e.g. {a:1, b:2}
                // becomes "a=1&b=2".
                foreach (string item in Querys.Keys)
                    PostData += (string.IsNullOrEmpty(PostData) ? "" : "&") + HttpUtility.UrlEncode(item, _Encoding) + "=" + HttpUtility.UrlEncode(Querys.GetString(item), _Encoding);
            }

            // ContentLength is set from this byte count, so the data must be encoded with the same
            // encoding that is used for writing.
            byte[] DataArray = _Encoding.GetBytes(PostData);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "POST";
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; Maxthon)";
            request.CookieContainer = _Cookies;
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = DataArray.Length;

            // The body is written and the stream closed before GetResponse sends the request.
            Stream dataStream = request.GetRequestStream();
            dataStream.Write(DataArray, 0, DataArray.Length);
            dataStream.Close();

            WebResponse response = null;

            try
            {
                response = request.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    response = ex.Response as HttpWebResponse;
                }
            }

            if (response != null)
            {
                StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.Default);
                Text = sr.ReadToEnd();

                sr.Close();
                sr.Dispose();
                response.Close();
            }
            request.Abort();

            return Text;
        }

        public void Stop()
        {
            this._Stop = true;
        }

        /// <summary>
        /// 以 Post 方式传送文件
        /// </summary>
        /// <param name="Url">处理文件的 Action</param>
        /// <param name="Querys">表单数据</param>
        /// <param name="Files">文件路径</param>
        /// <returns>响应内容</returns>
        public string Upload(string Url, Common.CHash Querys, Common.CHash Files)
        {
            string Text = string.Empty;

            // The boundary is built from the current tick count in hex, so each call gets a
            // different separator.
            string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            _ManualReset.Reset();
            // The request, fields, files and boundary go to the callback as one four-element
            // array, which UploadCallback unpacks by position.
            request.BeginGetRequestStream(new AsyncCallback(UploadCallback), new object[] { request, Querys, Files, boundary });

            // Blocks until UploadCallback has written and closed the body, so GetResponse below
            // never runs on an unfinished request.
            _ManualReset.WaitOne();

            WebResponse response = null;

            try
            {
                response = request.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    response = ex.Response as HttpWebResponse;
                }
            }

            if (response != null)
            {
                StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.Default);
                Text = sr.ReadToEnd();

                sr.Close();
                sr.Dispose();
                response.Close();
            }
            request.Abort();

            return Text;
        }

        /// <summary>
        /// 上传处理的回调函数
        /// </summary>
        /// <param name="asynchronousResult"></param>
        private void UploadCallback(IAsyncResult asynchronousResult)
        {
            HttpWebRequest request;

            try
            {
            object[] objs = (object[])asynchronousResult.AsyncState;
            // Upload always passes four elements; the else branch only closes the stream so the
            // request can complete.
            if (objs.Length == 4)
            {
                request = (HttpWebRequest)(objs[0]);
                CHash Querys = (CHash)(objs[1]);
                CHash Files = (CHash)(objs[2]);
                string boundary = (string)(objs[3]);

                Stream requestStream = request.EndGetRequestStream(asynchronousResult);

                string key, param;
                byte[] array;

                if (Querys != null)
                {
                    foreach (object item in Querys.Keys)
                    {
                        key = (string)(item);
                        // Each field becomes "--boundary", a Content-Disposition header naming the
                        // key, a blank line, then the value and CRLF.
                        param = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + key + "\"\r\n\r\n" + Querys.GetString(key) + "\r\n";
                        array = _Encoding.GetBytes(param);
                        requestStream.Write(array, 0, array.Length);

                        // Field bytes count toward Total here but not toward Position, and neither
                        // counter is reset between uploads.
                        _Total += array.Length;
                    }
                }

                if (Files != null)
                {
                    // A first pass adds the sizes of all existing files to Total before any file
                    // is written, so Total is known while Position grows. Paths that do not exist
                    // are skipped in both passes without error.
                    foreach (object item in Files.Keys)
                    {
                        key = (string)(item);
                        if (File.Exists(Files.GetString(key)))
                        {
                            _Total += new FileInfo(Files.GetString(key)).Length;
                        }
                    }

                    foreach (object item in Files.Keys)
                    {
                        key = (string)(item);
                        if (File.Exists(Files.GetString(key)))
                        {
                            // The filename attribute carries the path exactly as given, and every
                            // file is sent as application/octet-stream.
                            array = _Encoding.GetBytes
                                (
                                    "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + key + "\"; filename=\"" + Files.GetString(key) + "\"\r\nContent-Type:application/octet-stream\r\n\r\n"
                                );
                            requestStream.Write(array, 0, array.Length);
                            _Position += array.Length;

                            // The whole file is read into memory before it is written to the
                            // request.
                            array = File.ReadAllBytes(Files.GetString(key));
                            requestStream.Write(array, 0, array.Length);
                            _Position += array.Length;

                            array = _Encoding.GetBytes("\r\n");
                            requestStream.Write(array, 0, array.Length);
                        }
                    }
                }

                // The closing marker "--boundary--" ends the multipart body.
                param = "--" + boundary + "--\r\n";
                array = _Encoding.GetBytes(param);
                requestStream.Write(array, 0, array.Length);

                requestStream.Close();
            }
            else
            {
                request = (HttpWebRequest)(objs[0]);
                request.EndGetRequestStream(asynchronousResult).Close();
            }

            }
            finally
            {
            // Releases Upload's WaitOne once the body is written and the stream closed, or the write has failed.
            _ManualReset.Set();
            }
        }

        /// <summary>
        /// 已上传的文件长度
        /// </summary>
        public long Position
        {
            // Counts the header and content bytes of downloaded or uploaded files written so far.
            get { return _Position; }
        }

        /// <summary>
        /// 文件长度
        /// </summary>
        public long Total
        {
            // Holds the last Content-Length for Download; for Upload it is the field bytes plus
            // the file sizes.
            get { return _Total; }
        }

    }
}
