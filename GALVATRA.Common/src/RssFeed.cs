/*
 * Holds one RSS channel (title, description, link, items, last-modified time and text encoding)
 * and loads it from a local file or an HTTP address. The two shorter Read overloads call Read(url,
 * encode, timeOut). That method fetches the raw text, hands it to RssReader for parsing, and
 * stamps the result with the encoding it used and the source's last-modified time. A feed stored
 * in the ASP.NET application cache under "oldrssfeed" serves as a one-entry cache. When the
 * source's last-modified time equals that feed's LastModified, Read returns the cached object
 * itself without reading the body.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Web.Caching;

namespace GALVATRA.Common
{
    #region RssFeed类

    /// <summary>
    /// RssFeed类，提供Rss信息
    /// </summary>
    public class RssFeed
    {
        #region 字段
        private string title = String.Empty;
        private string description = String.Empty;
        private string link = String.Empty;
        /// <summary>
        /// Stays null until a reader or caller assigns a collection.
        /// </summary>
        private RssItemCollection items = null;
        private DateTime lastModified = System.DateTime.Now;
        /// <summary>
        /// Default for a feed built directly; Read replaces it with the encoding it actually
        /// decoded with.
        /// </summary>
        private Encoding encode = Encoding.GetEncoding("gb2312");
        #endregion

        #region 属性
        /// <summary>
        /// RSS Channel标题属性
        /// </summary>
        public String Title
        {
            get{return title;}
            set{title=value;}
        }
        /// <summary>
        /// RSS Channel描述属性
        /// </summary>
        public String Description
        {
            get{return description;}
            set{ description=value;}
        }
        /// <summary>
        /// RSS Channel链接属性
        /// </summary>
        public String Link
        {
            get{return link;}
            set{link=value;}
        }
        /// <summary>
        /// RSS Item 集合
        /// </summary>
        public RssItemCollection Items
        {
            get{return items;}
            set{items=value;}
        }
        /// <summary>
        /// RSS 最后修改时间
        /// </summary>
        public DateTime LastModified
        {
            get{return lastModified;}
            set{lastModified=value;}
        }
        /// <summary>
        /// RSS编码
        /// </summary>
        public Encoding Encode
        {
            get{return encode;}
            set{encode=value;}
        }
        /// <summary>
        /// 临时保存的oldFeed
        /// </summary>
        protected static RssFeed OldFeed
        {
            get
            {
                RssFeed feed=null;
                // Anything stored under this key that is not an RssFeed fails the cast and is
                // reported as null.
                if(HttpRuntime.Cache.Get("oldrssfeed")!=null)
                {
                    try
                    {
                        feed=(RssFeed)HttpRuntime.Cache.Get("oldrssfeed");
                    }catch{}
                }
                return feed;
            }
            set
            {
                // The entry expires 30 minutes after it is set, however often it is read;
                // TimeSpan.Zero means no sliding expiration.
                HttpRuntime.Cache.Insert("oldrssfeed",value,null,DateTime.Now.AddMinutes(30),TimeSpan.Zero);
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// RssFeed初始化
        /// </summary>
        public RssFeed(){}
        #endregion

        #region 静态方法
        /// <summary>
        /// RssFeed静态方法
        /// </summary>
        /// <param name="url">RSS url，可以是本地文件或地址</param>
        /// <returns>RssFeed对象</returns>
        public static RssFeed Read(String url)
        {
            // Decodes with the system's default code page and leaves the request timeout at its
            // default.
            return Read(url,Encoding.Default,0);
        }
        /// <summary>
        /// RssFeed静态方法
        /// </summary>
        /// <param name="url">RSS url，可以是本地文件或地址</param>
        /// <param name="encode">编码类型</param>
        /// <returns>RssFeed对象</returns>
        public static RssFeed Read(String url,Encoding encode)
        {
            return Read(url,encode,0);
        }
        /// <summary>
        /// RssFeed静态方法
        /// </summary>
        /// <param name="url">RSS url，可以是本地文件或地址</param>
        /// <param name="encode">编码类型</param>
        /// <param name="timeOut">超时时间</param>
        /// <returns>RssFeed对象</returns>
        public static RssFeed Read(string url,Encoding encode,int timeOut)
        {
            DateTime lastModified=System.DateTime.Now;
            String source=String.Empty;
            RssFeed oldFeed=OldFeed;
            // url must be an absolute URI. A local path such as C:\feeds\a.xml parses with the
            // "file" scheme; any other scheme takes the HTTP branch.
            Uri uri=new Uri(url);//判断url是web还是file

            if(uri.Scheme=="file")
            {
                // The url string itself is used as the file path.
                lastModified=System.IO.File.GetLastWriteTime(url);
                // The only freshness test is exact equality of the write time, so any change to
                // the file forces a re-read.
                if(oldFeed!=null&&lastModified==oldFeed.LastModified)
                {
                    //比较最后修改时间，一样则返回原来对象。
                    return oldFeed;
                }

                // FileShare.ReadWrite allows the read while another process has the file open for
                // writing.
                FileStream fs=new FileStream(url,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
                StreamReader reader=new StreamReader(fs,encode);
                source=reader.ReadToEnd();
                reader.Close();
                fs.Close();
                
            }
            else
            {
                HttpWebRequest request=(HttpWebRequest)WebRequest.Create(uri);
                // timeOut is in seconds and is converted to milliseconds, so 10 becomes 10000. A
                // value of 0 or less keeps the default timeout.
                if(timeOut>0)request.Timeout=timeOut*1000;
                HttpWebResponse response=(HttpWebResponse)request.GetResponse();
                lastModified =response.LastModified;
                // The request is always sent; a matching Last-Modified only skips reading the
                // body.
                if(oldFeed!=null)
                {
                    if(oldFeed.LastModified==lastModified)
                    {
                        //比较最后修改时间，一样则返回原来对象。
                        response.Close();
                        return oldFeed;
                    }
                }
                // A charset from the response overrides the caller's encoding. If it is empty,
                // ContentEncoding is tried, and a name GetEncoding cannot resolve leaves encode as
                // passed in.
                String charSet=response.CharacterSet;
                if(charSet=="")charSet=response.ContentEncoding;
                if(charSet!="")
                {
                    try
                    {
                        encode=Encoding.GetEncoding(charSet);
                    }catch{}
                }
                Stream stream=response.GetResponseStream();
                StreamReader reader=new StreamReader(stream,encode);
                source=reader.ReadToEnd();
                reader.Close();
                stream.Close();
                response.Close();
            }

            //读取RSS
            RssReader rssReader = new RssReader(source);
            RssFeed feed = rssReader.Read();
            // The encoding and time are stamped after parsing, so the next Read can compare
            // against LastModified.
            feed.Encode=encode;
            feed.LastModified=lastModified;
            return feed;
        }

        #endregion
    }
    #endregion
}
