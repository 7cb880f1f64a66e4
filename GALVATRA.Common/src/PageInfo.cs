/*
 * Turns a record count, a current page and a page size into the HTML for a pager, and reads facts
 * about the host and the current web request. PageInfo's constructors set its state through the
 * properties. ToHtml first calls MathPageInfo, which works out PageMax and clamps PageNow once,
 * guarded by _pageDone. ToHtml then renders a window of numbered links wrapped in First/Previous
 * and Next/Last controls. ServerDep is a set of stateless static readers: some use Environment,
 * and the others use HttpContext.Current, which exists only while a request is being handled.
 */
using System;
using System.Web;

namespace GALVATRA.Common
{
    /// <summary>
    /// 分页信息类。
    /// </summary>
    public class PageInfo
    {
        /// <summary>
        /// Number of page links shown on each side of the current page in ToHtml.
        /// </summary>
        private const int DEFAULT_PAGE_SIZE = 20;
        private const int DEFAULT_SPLIT_SIZE = 4;
        /// <summary>
        /// Starts at 1, and the PageNow setter keeps it at 1 or more.
        /// </summary>
        private int _pageNow = 1;
		/// <summary>
		/// Stays 0 until MathPageInfo runs with a positive RecordCount, and ToHtml renders nothing
		/// while it is 0.
		/// </summary>
		private int _pageMax = 0;
		private int _pageSize = DEFAULT_PAGE_SIZE;
		private int _recordCount = 0;
		private string _css = "digg";
		private string _linkUrl = "";
		private int _language = 0;
		/// <summary>
		/// Becomes true after the first MathPageInfo call, and later calls return at once. Changing
		/// RecordCount, PageSize or PageNow after the first ToHtml call therefore does not
		/// recompute PageMax or re-clamp the page.
		/// </summary>
		private bool _pageDone = false;

        public PageInfo()
        {
        }

        public int PageNow
        {
			get
			{
				return _pageNow;
			}
			set
			{
				// Zero or negative input becomes 1 (for example 0 → 1 and -3 → 1). Values above
				// the last page are kept until MathPageInfo clamps them.
				_pageNow = (value <= 0) ? 1 : value;
			}
		}

        /// <summary>
        /// 获取或设置最大页数。
        /// </summary>
		public int PageMax
		{
			get
			{
				return _pageMax;
			}
			set
			{
				// MathPageInfo overwrites a value set here on its first run.
				_pageMax = value;
			}
		}

        /// <summary>
        /// 获取或设置当前每页顯示記錄數。
        /// </summary>
        public int PageSize
		{
			get
			{
				return _pageSize;
			}
			set
			{
				_pageSize = value;
			}
		}

        /// <summary>
        /// 获取或设置总记录数。
        /// </summary>
		public int RecordCount
		{
			get
			{
				return _recordCount;
			}
			set
			{
				_recordCount = value;
			}
		}

        /// <summary>
        /// A query-string prefix that each page number is appended to. With the parameterless
        /// constructor it stays empty, so hrefs are the bare page numbers.
        /// </summary>
        public string LinkUrl
		{
			get
			{
				return _linkUrl;
			}
			set
			{
				_linkUrl = value;
			}
		}
		public int Language
		{
			get
			{
				return _language;
			}
			set
			{
				_language = value;
			}
		}
		public string Css
		{
			get
			{
				return _css;
			}
			set
			{
				_css = value;
			}
		}
        
        /// <summary>
        /// 初始化分页信息类。
        /// </summary>
        /// <param name="linkUrl">链接地址。</param>
        public PageInfo(string linkUrl)
        {
            RecordCount = 0;
            PageNow = 1;
            PageSize = DEFAULT_PAGE_SIZE;
            // A linkUrl of "page" gives "?page=", so the link to page 3 becomes "?page=3".
            LinkUrl = "?" + linkUrl + "=";
        }

        /// <summary>
        /// 初始化分页信息类。
        /// </summary>
        /// <param name="recordCount">记录总数。</param>
        /// <param name="pageNow">当前页数。</param>
        /// <param name="linkUrl">链接地址。</param>
        public PageInfo(int recordCount, int pageNow, string linkUrl)
        {
            RecordCount = recordCount;
            PageNow = pageNow;
            PageSize = DEFAULT_PAGE_SIZE;
            LinkUrl = "?" + linkUrl + "=";
        }

        /// <summary>
        /// 初始化分页信息类。
        /// </summary>
        /// <param name="recordCount">记录总数。</param>
        /// <param name="pageNow">当前页数。</param>
        /// <param name="linkUrl">链接地址。</param>
        /// <param name="pageSize">每页面显示记录数。</param>
        public PageInfo(int recordCount, int pageNow, string linkUrl, int pageSize)
        {
            // No clamping happens here, so the order of these assignments does not matter;
            // page-range checks wait for MathPageInfo.
            PageNow = pageNow;
            RecordCount = recordCount;
            PageSize = pageSize;
            LinkUrl = "?" + linkUrl + "=";
        }

        /// <summary>
        /// 初始化分页信息类。
        /// </summary>
        /// <param name="recordCount">记录总数。</param>
        /// <param name="pageNow">当前页数。</param>
        /// <param name="linkUrl">链接地址。</param>
        /// <param name="pageSize">每页面显示记录数。</param>
        /// <param name="linkUrls">链接地址。</param>
        public PageInfo(int recordCount, int pageNow, string linkUrl, int pageSize,string linkUrls)
        {
            PageNow = pageNow;
            RecordCount = recordCount;
            PageSize = pageSize;
            // Extra query text goes first. For example, linkUrls "cat=5" with linkUrl "page" gives
            // "?cat=5&page=", while a null or empty linkUrls falls back to "?page=".
            if (!string.IsNullOrEmpty(linkUrls) && linkUrls!=null)
            {
                LinkUrl = "?" + linkUrls+"&" + linkUrl + "=";
            }
            else
            {
                LinkUrl = "?" + linkUrl + "=";
            }
           
        }

        /// <summary>
        /// 返回分页信息HTML代码。
        /// </summary>
        public string ToHtml()
        {
            // Must run first so that PageMax reflects RecordCount and PageSize and PageNow lies
            // within range.
            MathPageInfo();
            if (PageMax == 0) 
                return string.Empty;

            string text = string.Empty;
            // With PageNow 7 and PageMax 20, the window is 3..11. Near the edges it is cut short:
            // with PageNow 2 it is 1..6.
            int start = PageNow - DEFAULT_SPLIT_SIZE;
            int end = PageNow + DEFAULT_SPLIT_SIZE;
            if (start < 1)
            {
                start = 1;
            }
            if (end > PageMax)
            {
                end = PageMax;
            }
            // When there are 8 pages or fewer, every page is listed. For example, PageMax 6 shows
            // 1..6 whatever the current page is.
            if (!(PageMax > (DEFAULT_SPLIT_SIZE * 2)))
            {
                start = 1;
                end = PageMax;
            }
            for (int j = start; j <= end; j++)
            {
                // The current page is a span without a link, so it cannot be clicked.
                if (j == PageNow)
                {
                    text = text + "<span class=\"current\">" + j + "</span>";
                }
                else
                {
                    text = text + "<a href=\"" + LinkUrl + j + "\">" + j + "</a>";
                }
            }
            // Previous/Next wrap the numbers first, and First/Last are added afterwards, so the
            // final order is First, Previous, numbers, Next, Last.
            if ((PageNow - 1) >= 1)
            {
                // Language 0 selects the Chinese labels, and any other value selects the English
                // ones.
                if (Language == 0)
                {
                    text = "<a href=\"" + LinkUrl + (PageNow - 1) + "\"><em>上一页</em></a>" + text;
                }
                else
                {
                    text = "<a href=\"" + LinkUrl + (PageNow - 1) + "\"><em>Previous</em></a>" + text;
                }
            }
            else if (Language == 0)
            {
                // On the first page, the control is an anchor with class "disabled" and no href.
                text = "<a class=\"disabled\"><em>上一页</em></a>" + text;
            }
            else
            {
                text = "<a class=\"disabled\"><em>Previous</em></a>" + text;
            }
            // On the last page, including when a too-large PageNow was clamped down to PageMax,
            // Next is rendered disabled.
            if ((PageNow + 1) <= PageMax)
            {
                if (Language == 0)
                {
                    text = text + "<a href=\"" + LinkUrl + (PageNow + 1) + "\"><em>下一页</em></a>";
                }
                else
                {
                    text = text + "<a href=\"" + LinkUrl + (PageNow + 1) + "\"><em>Next</em></a>";
                }
            }
            else if (Language == 0)
            {
                text = text + "<a class=\"disabled\"><em>下一页</em></a>";
            }
            else
            {
                text = text + "<a class=\"disabled\"><em>Next</em></a>";
            }
            if (PageNow > 1)
            {
                if (Language == 0)
                {
                    text = "<a href=\"" + LinkUrl + "1\"><em>首页</em></a>" + text;
                }
                else
                {
                    text = "<a href=\"" + LinkUrl + "1\"><em>First</em></a>" + text;
                }
            }
            else if (Language == 0)
            {
                text = "<a class=\"disabled\"><em>首页</em></a>" + text;
            }
            else
            {
                text = "<a class=\"disabled\"><em>First</em></a>" + text;
            }
            if (PageNow < PageMax)
            {
                if (Language == 0)
                {
                    text = text + "<a href=\"" + LinkUrl + PageMax + "\"><em>尾页</em></a>";
                }
                else
                {
                    text = text + "<a href=\"" + LinkUrl + PageMax + "\"><em>Last</em></a>";
                }
            }
            else if (Language == 0)
            {
                text = text + "<a class=\"disabled\"><em>尾页</em></a>";
            }
            else
            {
                text = text + "<a class=\"disabled\"><em>Last</em></a>";
            }
            // Css is inserted into the class attribute without quotes around it.
            return ("<div class=" + Css + ">" + text + "</div>");
        }

        /// <summary>
        /// Derives PageMax by ceiling division of RecordCount by PageSize and pulls PageNow back to
        /// the last page if it lies past it.
        /// </summary>
        public void MathPageInfo()
        {
            if (_pageDone)
            {
                return;
            }
            // No records means PageMax 0, which makes ToHtml return an empty string.
            if (RecordCount <= 0)
            {
                PageNow = 1;
                PageMax = 0;
                _pageDone = true;
            }
            else
            {
                // Decimal division keeps the fraction so that Ceiling rounds up. For example, 45
                // records at 20 per page gives 2.25, which becomes 3 pages.
                PageMax = (int)Math.Ceiling((decimal)(((decimal)RecordCount) / ((decimal)PageSize)));
                // With PageMax 3, a requested PageNow of 9 becomes 3.
                if (PageNow > ((int)PageMax))
                {
                    PageNow = PageMax;
                }
                _pageDone = true;
            }
        }  
    }

    /// <summary>
    /// 服务器硬件环境
    /// </summary>
    public class ServerDep
    {
 
        ///<summary>
        /// 取服务器IP
        ///</summary>
        public static string GetServerIP()
        {
            return UrlOper.GetServerString("LOCAL_ADDR");
        }

        //取服务器名
        public static string GetServerName()
        {
            // Reads HttpContext.Current, so it works only during a request; outside one, Current
            // is null.
            return HttpContext.Current.Server.MachineName;
        }

        //取服务器操作系统
        public static string GetServerOS()
        {
            OperatingSystem osInfo = Environment.OSVersion;
            // Returns the PlatformID enum name, such as Win32NT, not the version number.
            return osInfo.Platform.ToString();
        }

        //取服务器操作系统的补丁包
        public static string GetServerOSServicePack()
        {
            // OperatingSystem.ToString returns the platform name, version and service pack
            // together in one string.
            return Environment.OSVersion.ToString();
        }

        //取服务器版本Build号
        public static string GetServerOSID()
        {
            OperatingSystem osInfo = Environment.OSVersion;
            // The version is returned as a dotted string, for example major.minor.build.revision.
            return osInfo.Version.ToString();
        }

        //取服务器端口
        public static string GetServerPort()
        {
            return UrlOper.GetServerString("SERVER_PORT");
        }

        //取服务器IIS版本
        public static string GetServerIIS()
        {
            return UrlOper.GetServerString("SERVER_SOFTWARE");
        }
        
        //取服务器网站路径
        public static string GetServerPath()
        {
            return UrlOper.GetServerString("APPL_PHYSICAL_PATH");
        }
        public static string GetCurrentExecutionFilePath()
        {
            // The path of the handler currently executing in the request, read from
            // HttpContext.Current.
            return HttpContext.Current.Request.CurrentExecutionFilePath;
        }

        //取服务器.NET CLR版本
        public static string GetServerNetCLR()
        {
            // Environment.Version is the common language runtime version. Its four parts are
            // joined below in major, minor, build, revision order.
            int VersionBuild = Environment.Version.Build;
            int VersionMajor = Environment.Version.Major;
            int VersionMinor = Environment.Version.Minor;
            int VersionRevision = Environment.Version.Revision;
            return VersionMajor + "." + VersionMinor + "." + VersionBuild + "." + VersionRevision;
        }

        //取执行脚本超时时间（单位：秒sec）
        public static string GetScriptTimeout()
        {
            // ScriptTimeout is measured in seconds and is converted to a string here.
            return HttpContext.Current.Server.ScriptTimeout.ToString();
        }
        //网站域名
        public static string GetServerDomain()
        {
            // HTTP_HOST is the Host header sent by the client, which may include a port.
            return UrlOper.GetServerString("HTTP_HOST").ToString();
        }
    }
}
