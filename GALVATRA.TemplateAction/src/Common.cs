/*
 * Builds page HTML from skin templates and produces .aspx links for the current request.
 * GALVATRA_PageContent loads a template from the Skins folder under the site directory, runs its
 * public-tag replacement and compresses the result into the ref string. Both URL overloads read
 * the current request's path and query string, then replace or add one name=value pair. The
 * one-argument form passes the result to UrlStr; the two-argument form builds the same link itself
 * and can also swap the page name. Query pairs are carried joined by ';' and turned back into '&'
 * at the end.
 */
using System;
using System.Web;
using GALVATRA.Common;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using PRINOFEN.Web;
using GALVATRA.Model;

namespace GALVATRA.TemplateAction
{
    public class Common
    {
        /// <summary>
        /// 获取打包的代码
        /// </summary>
        /// <param name="_pagestr"></param>
        /// <param name="FilePath"></param>
        public static void GALVATRA_PageContent(ref string _pagestr, string FilePath)
        {
            // Settings come from the first SystemData record; its Dir is the prefix for the skin
            // path and for every link built in this class.
            SystemData _model = new GALVATRA_SystemData().GetAllIlist()[0];
            StringBuilder sbContent = new StringBuilder();
            if (!string.IsNullOrEmpty(FilePath))
            {
                // The template file is resolved to a physical path under Dir + "Skins/", for
                // example Dir "/" and FilePath "index.html" give "/Skins/index.html".
                Template tp1 = new Template(UrlOper.GetMapPath(_model.Dir + "Skins/" + FilePath));
                tp1.GetHTML();
                tp1.ReplacePublicTag("0");
                string _html = tp1.FinallyContent;
                if (System.Text.RegularExpressions.Regex.Match(_html, "\\</head\\>[\\s\\S]*\\<body", RegexOptions.IgnoreCase | RegexOptions.Compiled).Success)
                {
                    _html = System.Text.RegularExpressions.Regex.Replace(_html, "<body", "<body", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                }
                sbContent.Append(_html);
            }
            // With an empty FilePath the builder stays empty, so _pagestr gets HtmlZip of an empty
            // string.
            _pagestr = StringHelper.HtmlZip(sbContent.ToString());
        }

        /// <summary>
        /// 链接
        /// </summary>
        /// <returns></returns>
        public static string URL(string pra)
        {
            string urls = System.Web.HttpContext.Current.Request.Url.Query;
            string urlPath = System.Web.HttpContext.Current.Request.FilePath.ToString();
            // Takes the last path segment, e.g. "/news/list.aspx" gives "list.aspx".
            string urlName = urlPath.Substring(urlPath.LastIndexOf("/") + 1, urlPath.Length - (urlPath.LastIndexOf("/") + 1));
            // Cuts at the first dot, so "list.aspx" becomes "list"; a segment with no dot makes
            // IndexOf return -1 and Substring throw.
            urlName = urlName.Substring(0, urlName.IndexOf('.'));
            // Starts after the leading slash and keeps the trailing slash: "/news/list.aspx" has
            // its last '/' at 5, so Substring(1, 5) is "news/". A root page gives "".
            string dir = urlPath.Substring(1, urlPath.LastIndexOf("/"));
            #region
            if (!string.IsNullOrEmpty(urls))
            {
                // Drops the leading '?' that Url.Query includes.
                urls = urls.Substring(1, urls.Length - 1);
                if (!string.IsNullOrEmpty(pra))
                {
                    string[] m = pra.Split('=');
                    string[] n = urls.Split('&');
                    // m[0] is empty when pra starts with '=', and then the query is kept
                    // unchanged.
                    if (!string.IsNullOrEmpty(m[0]))
                    {
                        // The key must equal the pair's key exactly, so key "id" does not match
                        // "pid=3".
                        if (Array.Exists(n, p => p.Split('=')[0] == m[0]))
                        {
                            for (int i = 0; i < n.Length; i++)
                            {
                                if (n[i].Split('=')[0] == m[0])
                                {
                                    // Only the pair at position i is swapped for pra.
                                    n[i] = pra;
                                    urls = string.Join("&", n);
                                }
                            }
                        }
                        else
                        {
                            // A new key is appended with ';', which UrlStr later turns into '&',
                            // so "page=2" plus "id=5" ends as "page=2&id=5".
                            urls = urls + ";" + pra;
                        }
                    }
                }
            }
            else
            {
                // With no query string, pra becomes the whole query; null gives an empty query and
                // a bare .aspx link.
                urls = pra ?? string.Empty;
            }
            #endregion

            // Example: "/news/list.aspx?page=2&id=5" with pra "page=3" becomes "page=3;id=5", and
            // then Dir + "news/list.aspx?page=3&id=5".
            string str = UrlStr(urlName, urls.Replace("&", ";"), dir);
            return str;
        }
        /// <summary>
        /// Uses the same pair merge as URL(pra); a non-empty fileNames then replaces the current
        /// page name, and the link is built here instead of through UrlStr.
        /// </summary>
        public static string URL(string pra, string fileNames)
        {
            SystemData _model = new GALVATRA_SystemData().GetAllIlist()[0];

            string urls = System.Web.HttpContext.Current.Request.Url.Query;
            string urlPath = System.Web.HttpContext.Current.Request.FilePath.ToString();
            string urlName = urlPath.Substring(urlPath.LastIndexOf("/") + 1, urlPath.Length - (urlPath.LastIndexOf("/") + 1));
            urlName = urlName.Substring(0, urlName.IndexOf('.'));
            string dir = urlPath.Substring(1, urlPath.LastIndexOf("/"));

            #region
            if (!string.IsNullOrEmpty(urls))
            {
                urls = urls.Substring(1, urls.Length - 1);
                if (!string.IsNullOrEmpty(pra))
                {
                    string[] m = pra.Split('=');
                    string[] n = urls.Split('&');
                    if (!string.IsNullOrEmpty(m[0]))
                    {
                        if (Array.Exists(n, p => p.Split('=')[0] == m[0]))
                        {
                            for (int i = 0; i < n.Length; i++)
                            {
                                if (n[i].Split('=')[0] == m[0])
                                {
                                    n[i] = pra;
                                    urls = string.Join("&", n);
                                }
                            }
                        }
                        else
                        {
                            urls = urls + ";" + pra;
                        }
                    }
                }
            }
            else
            {
                urls = pra ?? string.Empty;
            }
            #endregion

            #region
            if (!string.IsNullOrEmpty(fileNames))
            {
                urlName = fileNames;
            }
            #endregion

            string filese = urlName;
            // This '&' to ';' and back round trip also turns any ';' added for a new key into '&'.
            string parmses = urls.Replace("&", ";");
            string dirs = dir;
            string paramsHtml = string.Empty;
            string paraHtml = string.Empty;
            if (!string.IsNullOrEmpty(parmses))
            {
                paraHtml = parmses.Replace(";", "&");
            }

            string Path = _model.Dir + dirs;
            if (!string.IsNullOrEmpty(paraHtml))
            {
                paramsHtml = Path + filese + ".aspx?" + paraHtml;
            }
            else
            {
                paramsHtml = Path + filese + ".aspx";
            }
            return paramsHtml;
        }
        /// <summary>
        /// Any ';' in urlparameter becomes '&amp;', and the result is Dir + Path + filename +
        /// ".aspx", with "?" and the query only when the query is non-empty.
        /// </summary>
        public static string UrlStr(string filename, string urlparameter = "", string Path = "")
        {
            SystemData _model = new GALVATRA_SystemData().GetAllIlist()[0];

            string uolStr = string.Empty;
            string paraHtml = string.Empty;
            if (!string.IsNullOrEmpty(urlparameter))
            {
                paraHtml = urlparameter.Replace(";", "&");
            }
            string pathStr = _model.Dir + Path;
            if (!string.IsNullOrEmpty(paraHtml))
            {
                uolStr = pathStr + filename + ".aspx?" + paraHtml;
            }
            else
            {
                uolStr = pathStr + filename + ".aspx";
            }
            return uolStr;
        }
    }
}
