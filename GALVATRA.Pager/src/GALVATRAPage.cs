/*
 * A base ASP.NET page that gives derived pages shared helpers: reading request values, cache and
 * cookie access, referer and verification-code checks, string encryption, JavaScript-style
 * escaping, media player script output, VB-style string and date wrappers, and check-box list
 * syncing. Cache and cookie names are passed through BaseConfigs.CookieKey, so callers always use
 * the short name and the helpers map it to the stored key. The exception is cookies whose name
 * starts with "MYCITY" in any case, which the three cookie methods store, read and remove under
 * the raw name. The two-argument Encrypt and Decrypt build their key from the given secret plus
 * the current request's user agent. The one-argument overloads take that secret from the site
 * configuration.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;
using System.Text;
using GALVATRA.Config;
using GALVATRA.Caches;

namespace GALVATRA.Pager
{
    /// <summary>
    /// Derived pages get these helpers through inheritance; most members are static, so non-page
    /// code can also call them, provided an HttpContext exists where a member reads the request or
    /// session.
    /// </summary>
    public class GALVATRAPage : System.Web.UI.Page
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }


        /*以下是通用方法及相关属性*/
        #region 获取返回参数函数

        /// <summary>
        /// 获取变量值
        /// </summary>
        /// <param name="strName">变量名</param>
        /// <returns>返回值（字符型）</returns>
        public static string GetString(string strName)
        {
            return BUtils.GetString(strName);
        }

        public static string GetString(string strName, Boolean sqlSafeCheck)
        {
            // sqlSafeCheck is passed through unchanged, so any filtering of the value is done by
            // BUtils.GetString.
            return BUtils.GetString(strName, sqlSafeCheck);
        }
        #endregion


        #region 获取当前页面名称
        /// <summary>
        /// 获取当前页面名称
        /// </summary>
        /// <returns></returns>
        public string GetScriptName()
        {
            // Script_Name is the virtual path of the executing page, such as "/news/list.aspx",
            // without the query string.
            return HttpContext.Current.Request.ServerVariables["Script_Name"];
        }
        #endregion


        #region 缓存函数
        /// <summary>
        /// 获取Cache
        /// </summary>
        /// <param name="CName"></param>
        /// <returns></returns>
        public static object GetCache(string CName)
        {
            // The same CookieKey mapping is used by GetCache, DelCache and SCache, so a value
            // stored with SCache("x", v) is found again by GetCache("x") and removed by
            // DelCache("x").
            return SiteCache.Get(BaseConfigs.CookieKey(CName));
        }
        /// <summary>
        ///删除Cache
        /// </summary>
        /// <param name="CName"></param>
        /// <returns></returns>
        public static bool DelCache(string CName)
        {
            return SiteCache.Remove(BaseConfigs.CookieKey(CName));
        }

        /// <summary>
        ///设置Cache
        /// </summary>
        /// <param name="CName"></param>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static object SCache(string CName, object Str)
        {
            // Returns whatever SiteCache.SCache returns for the mapped key.
            return SiteCache.SCache(BaseConfigs.CookieKey(CName), Str);
        }

        /// <summary>
        /// 写Cookies
        /// </summary>
        /// <param name="CName"></param>
        /// <param name="Str"></param>
        /// <param name="CDay"></param>
        public static void SCookies(string CName, string Str, double CDay)
        {
            // Left of the upper-cased name compared with "MYCITY" makes the bypass
            // case-insensitive, so "MyCity_area" keeps its raw name. A null CName throws here. The
            // third argument is CDay times 24, truncated toward zero: 1.5 gives 36 and 0.03 gives
            // 0.
            if (Left(CName.ToUpper(), 6) == "MYCITY")
            {
                CookieHelper.SetCookie(CName, Str, (int)(CDay * 24));
            }
            else
            {
                CookieHelper.SetCookie(BaseConfigs.CookieKey(CName), Str, (int)(CDay * 24));
            }
        }

        /// <summary>
        /// 删除Cookies
        /// </summary>
        /// <param name="CName"></param>
        public static void DelCookies(string CName)
        {
            // Uses the same MYCITY test as SCookies, so the cookie that is removed is the one
            // SCookies wrote for the same CName.
            if (Left(CName.ToUpper(), 6) == "MYCITY")
            {
                CookieHelper.RemoveCookie(CName);
            }
            else
            {
                CookieHelper.RemoveCookie(BaseConfigs.CookieKey(CName));
            }
        }

        /// <summary>
        /// 读取Cookies
        /// </summary>
        /// <param name="CName"></param>
        /// <returns></returns>
        public static object GetCookies(string CName)
        {
            // Both branches return "" when the cookie is absent or empty, so callers cannot tell a
            // missing cookie from an empty one. The declared type is object, but every path
            // returns a string.
            if (Left(CName.ToUpper(), 6) == "MYCITY")
            {
                if (CookieHelper.GetCookie(CName) != null && !string.IsNullOrEmpty(CookieHelper.GetCookie(CName)))
                {
                    return CookieHelper.GetCookie(CName);
                }
            }
            else
            {
                if (CookieHelper.GetCookie(BaseConfigs.CookieKey(CName)) != null && !string.IsNullOrEmpty(CookieHelper.GetCookie(BaseConfigs.CookieKey(CName))))
                {
                    return CookieHelper.GetCookie(BaseConfigs.CookieKey(CName));
                }
            }
            return "";
        }

        /// <summary>
        /// 检查提交的合法性
        /// </summary>
        public void CheckSubmit()
        {

            // A missing Referer header becomes "", which fails Uri.TryCreate and so reaches the
            // error branch.
            string referer = Request.ServerVariables["HTTP_REFERER"] ?? "";
            string serverName = this.Request.ServerVariables["SERVER_NAME"].ToString();
            Uri refererUri;
            if (!Uri.TryCreate(referer, UriKind.Absolute, out refererUri) || !string.Equals(refererUri.Host, serverName, StringComparison.OrdinalIgnoreCase))
            {
                BUtils.ErrView("<li>禁止从外部提交数据");
            }
        }

        /// <summary>
        /// 判断验证码是否正确函数
        /// </summary>
        /// <returns>布尔型返回</returns>
        public bool CheckValidateCode(string code)
        {
            try
            {
                // The lower-cased input goes through BUtils.Encrypt with a second argument of 0
                // and is compared with the lower-cased session value. A null code or a missing
                // session entry throws, and the catch turns that into false.
                if (BUtils.Encrypt(code.ToLower(), 0) != HttpContext.Current.Session[BaseConfigs.SessionKey("validate_code")].ToString().ToLower())
                {
                    return false;
                }
                return true;

            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 用户自定义加解密密钥函数

        /// <summary>
        /// 用户自定义解密字符串函数
        /// </summary>
        /// <param name="str">要被解密的加密字符串</param>
        /// <param name="key">密钥</param>
        /// <returns>解密后的字符串</returns>
        public static string Decrypt(string str, string key)
        {
            // The key is the MD5 of the secret followed by the request's User-Agent header.
            // Encrypt below derives it the same way, so a round trip gets the same key only when
            // the secret and the user agent match.
            return BUtils.Decrypt(str, BUtils.MD5((key + BUtils.GetServerString("HTTP_USER_AGENT"))));
        }

        /// <summary>
        /// 用户自定义加密字符串函数
        /// </summary>
        /// <param name="str">要被加密的字符串</param>
        /// <param name="key">密钥</param>
        /// <returns>加密字符串</returns>
        public static string Encrypt(string str, string key)
        {

            // Same key derivation as Decrypt above; see the note there on the user agent.
            return BUtils.Encrypt(str, BUtils.MD5((key + BUtils.GetServerString("HTTP_USER_AGENT"))));
        }

        //自定义

        /// <summary>
        /// 用户自定义加密字符串函数
        /// </summary>
        /// <param name="Text">要被加密的字符串</param>
        /// <returns>加密字符串</returns>

        public static string Encrypt(string Text)
        {
            // Reads the site configuration on every call and uses its Passwordkey as the secret,
            // so Encrypt(Text) and Decrypt(Text) pair with each other.
            SiteConfigInfo siteConfig = SiteConfigs.GetConfig();
            return Encrypt(Text, siteConfig.Passwordkey);
        }


        /// <summary>
        /// 用户自定义解密字符串函数
        /// </summary>
        /// <param name="Text">要被解密的加密字符串</param>
        /// <returns>解密后的字符串</returns>
        public static string Decrypt(string Text)
        {
            SiteConfigInfo siteConfig = SiteConfigs.GetConfig();
            return Decrypt(Text, siteConfig.Passwordkey);
        }
        #endregion

        #region 方法
        //escape加密函数
        public static string escape(object Str)
        {
            // Every character outside A–Z, a–z, 0–9 and @*_+-./ is replaced. Codes below 256
            // become %XX with two upper-case hex digits, and higher codes become %uXXXX. For
            // example, a space gives "%20", "é" gives "%E9" and "中" gives "%u4E2D".
            return Regex.Replace(System.Convert.ToString(Str), "[^A-Za-z0-9@*_+\\-./]", m => m.Value[0] < 256 ? "%" + ((int)m.Value[0]).ToString("X2") : "%u" + ((int)m.Value[0]).ToString("X4"));
        }
        //escape解密函数
        public static string unescape(object Str)
        {
            // The %uXXXX alternative comes first and group 1 is used when it matched, otherwise
            // group 2. Each match becomes one UTF-16 character, so "%u4E2D" gives "中" and "%E9"
            // gives "é". Text such as "%zz" that is not a valid sequence is left unchanged.
            return Regex.Replace(System.Convert.ToString(Str), "%u([0-9A-Fa-f]{4})|%([0-9A-Fa-f]{2})", m => ((char)System.Convert.ToInt32(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value, 16)).ToString());
        }

        /// <summary>
        /// 转换 值 为属性
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static string LabelCss(string Str)
        {
            // An empty string gives "" and any other value gives " Class='value'". A null Str is
            // not equal to "", so it yields " Class=''".
            if (Str != "")
                return " Class='" + Str + "'";
            else
                return "";
        }

        /// <summary>
        /// 生成播放器
        /// </summary>
        /// <param name="id"></param>
        /// <param name="url"></param>
        /// <param name="videoUrl"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public String JSPlay(int id, string url, string videoUrl, string width, string height)
        {
            url = JsString(url);
            videoUrl = JsString(videoUrl);
            width = JsString(width);
            height = JsString(height);

            string playHTML = "";
            // id only selects the player: 0 writes the SWFObject Flash player into the element
            // named by url, and any other value builds the Silverlight player on that element.
            if (id == 0)
            {
                playHTML = playHTML + "<script type='text/javascript' src='/swf/swfobject.js'></script>\r\n";
                playHTML = playHTML + "<script type='text/javascript'>\r\n";
                playHTML = playHTML + "var s1 = new SWFObject('/swf/player.swf','player','" + width + "','" + height + "','9');\r\n";
                playHTML = playHTML + "s1.addParam('allowfullscreen','true');\r\n";
                playHTML = playHTML + "s1.addParam('allowscriptaccess','always');\r\n";
                playHTML = playHTML + "s1.addParam('flashvars','file=" + videoUrl + "');\r\n";
                playHTML = playHTML + "s1.write('" + url + "');\r\n";
                playHTML = playHTML + "</script>\r\n";
            }
            else
            {
                playHTML = playHTML + "<script type=\"text/javascript\" src=\"/swf/silverlight.js\"></script>\r\n";
                playHTML = playHTML + "<script type=\"text/javascript\" src=\"/swf/player.js\"></script>\r\n";

                playHTML = playHTML + "<script type=\"text/javascript\">\r\n";
                playHTML = playHTML + "var elm = document.getElementById(\"" + url + "\");\r\n";
                playHTML = playHTML + "var src = '/swf/wmvplayer.xaml';\r\n";
                playHTML = playHTML + "var cfg = {\r\n";
                playHTML = playHTML + "file:'" + videoUrl + "',\r\n";
                playHTML = playHTML + "width:'" + width + "',\r\n";
                playHTML = playHTML + "height:'" + height + "'\r\n";
                playHTML = playHTML + "};\r\n";
                playHTML = playHTML + "var ply = new jeroenwijering.Player(elm,src,cfg);\r\n";
                playHTML = playHTML + "</script>\r\n";
            }
            return playHTML;
        }

        private static string JsString(string value)
        {
            if (value == null) return "";
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\':
                    case '\'':
                    case '"':
                    case '<':
                    case '>':
                    case '&':
                    case '\r':
                    case '\n':
                    case '\u2028':
                    case '\u2029':
                        sb.AppendFormat("\\u{0:x4}", (int)c);
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 取出类型标记
        /// </summary>
        /// <param name="Str"></param>
        /// <param name="StrDB"></param>
        /// <param name="Num"></param>
        /// <returns></returns>

        public static object GetCheckVer(string Str, string StrDB, int Num)
        {
            // Only empty strings return early. The non-short-circuit | evaluates both sides, and a
            // null StrDB is not "", so it reaches the switch and throws in case 2 when ToUpper is
            // called on it.
            if (Str == "" | StrDB == "")
                return "";
            switch (Num)
            {
                // Num selects the attribute: 0 gives " selected" for an exact, case-sensitive
                // match; 1 gives " checked" for the same test; 2 tests list membership. Any other
                // Num returns null rather than "".
                case 0:
                    if (Str == StrDB)
                    {
                        return " selected";
                    }
                    return "";
                case 1:
                    if (Str == StrDB)
                        return " checked";
                    return "";
                case 2:
                    // Wrapping both sides in commas matches whole items only. Str "a,B,c" with
                    // StrDB "b" becomes ",A,B,C," containing ",B,", so it is checked. StrDB "a,b"
                    // would match the adjacent pair.
                    if (("," + Str + ",").ToUpper().IndexOf("," + StrDB.ToUpper() + ",") != -1)
                    {
                        return " checked";
                    }
                    return "";
            }
            return null;
        }

        /// <summary>
        /// 截取字符串左边若干长度的字符函数
        /// </summary>
        /// <param name="sSource">要被截取的字符串</param>
        /// <param name="iLength">截取长度</param>
        /// <returns>截取字符串</returns>
        public static string Left(string sSource, int iLength)
        {
            // The cookie methods above use this to take the first six characters for the MYCITY
            // test.
            return BUtils.Left(sSource, iLength);
        }
        /// <summary>
        /// 截取字符串右边若干长度的字符函数
        /// </summary>
        /// <param name="sSource">要被截取的字符串</param>
        /// <param name="iLength">截取长度</param>
        /// <returns>截取字符串</returns>
        public static string Right(string sSource, int iLength)
        {
            return BUtils.Right(sSource, iLength);
        }
        /// <summary>
        /// 截取字符串中间若干长度的字符函数
        /// </summary>
        /// <param name="sSource">要被截取的字符串</param>
        /// <param name="iStart">开始截取的位置</param>
        /// <param name="iLength">截取长度</param>
        /// <returns>截取字符串</returns>
        public static string Mid(string sSource, int iStart, int iLength)
        {
            return BUtils.Mid(sSource, iStart, iLength);
        }


        /// <summary>
        /// 删除字符串两边空格
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static string Trim(string Str)
        {
            return Str.Trim();
        }

        /// <summary>
        /// 返回当前日期时间
        /// </summary>
        /// <returns></returns>
        public static DateTime Now()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// 返回指定年份
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string Year(DateTime date)
        {
            // Date parts are not zero-padded, so March gives "3". GetOrderNum relies on this,
            // which makes its length vary with the month.
            return date.Year.ToString();
        }
        /// <summary>
        /// 返回指定月份
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string Month(DateTime date)
        {
            return date.Month.ToString();
        }
        /// <summary>
        /// 返回指定日
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string Day(DateTime date)
        {
            return date.Day.ToString();
        }
        /// <summary>
        /// 返回指定小时
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string Hour(DateTime date)
        {
            return date.Hour.ToString();
        }
        /// <summary>
        /// 返回指定分钟
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string Minute(DateTime date)
        {
            return date.Minute.ToString();
        }
        /// <summary>
        /// 返回指定秒
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string Second(DateTime date)
        {
            return date.Second.ToString();
        }
        /// <summary>
        /// 字符长度
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static int Len(string Str)
        {
            // Len and UBound return .NET lengths and throw on null input.
            return Str.Length;
        }
        /// <summary>
        /// 数组长度
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static int UBound(string[] Str)
        {
            return Str.Length;
        }
        /// <summary>
        /// 返回Unicode编码对应的字符
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static char CHR(int i)
        {
            return BUtils.CHR(i);
        }
        /// <summary>
        ///小写
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static string LCase(string Str)
        {
            return Str.ToLower();
        }
        /// <summary>
        /// 大写
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static string UCase(string Str)
        {
            return Str.ToUpper();
        }
        /// <summary>
        /// 判断
        /// </summary>
        /// <param name="Str"></param>
        /// <param name="Str1"></param>
        /// <returns></returns>
        public static int InStr(string Str, string Str1)
        {
            // Returns a zero-based index, or -1 when Str1 is absent.
            return Str.IndexOf(Str1);
        }
        /// <summary>
        /// 替换字符串
        /// </summary>
        /// <param name="aStr"></param>
        /// <param name="aLabel"></param>
        /// <param name="aResult"></param>
        /// <returns></returns>
        public static string GetReplace(string aStr, string aLabel, string aResult)
        {
            return BUtils.GetReplace(aStr, aLabel, aResult);
        }

        /// <summary>
        ///返回字符串（已过滤掉非法字符）
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>返回字符串（已过滤掉非法字符）</returns>
        public static string ReCode(string str)
        {
            // Returns "" for null or empty input. The six tag pairs are replaced one tag at a
            // time, so an unmatched opening tag still becomes an open div.
            if (str == null | string.IsNullOrEmpty(str)) return "";
            string tempStr = "";
            tempStr = GetReplace(str, "[quote:]", "<div style='border:1px #CCCCCC solid;padding:4px'>");
            tempStr = GetReplace(tempStr, "[:quote]", "</div>");
            tempStr = GetReplace(tempStr, "[dt]", "<div style='color:#999999;line-height:180%;padding:0 3px'>");
            tempStr = GetReplace(tempStr, "[/dt]", "</div>");

            tempStr = GetReplace(tempStr, "[dd]", "<div style='line-height:180%;padding:0 3px'>");
            tempStr = GetReplace(tempStr, "[/dd]", "</div>");
            return tempStr;

        }

        /// <summary>
        /// 在字符串中搜索并转换URL为HTML的Link函数
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public string UBBCode(string Str)
        {
            if (Str == null | string.IsNullOrEmpty(Str)) return "";
            //初始化正则表达式
            string re = @"^(http://[A-Za-z0-9\./=\?%\-&_~`@':+!]+)";
            Regex r = new Regex(re, RegexOptions.IgnoreCase);
            //搜索第一字元是URL的情况
            Str = r.Replace(Str, "<a target=_blank href=$1>$1</a>");

            re = @"(http://[A-Za-z0-9\./=\?%\-&_~`@':+!]+)$";
            r = new Regex(re, RegexOptions.IgnoreCase);
            Str = r.Replace(Str, "<a target=_blank href=$1>$1</a>");

            re = @"([^>='])(http://[A-Za-z0-9\./=\?%\-&_~`@':+!]+)";
            r = new Regex(re, RegexOptions.IgnoreCase);
            Str = r.Replace(Str, "$1<a target=_blank href=$2>$2</a>");

            // ftp URLs are linked only at the very start or end of the text; an ftp URL in the
            // middle is left as plain text.
            re = @"^(ftp://[A-Za-z0-9\./=\?%\-&_~`@':+!]+)";
            r = new Regex(re, RegexOptions.IgnoreCase);
            //搜索第一字元是URL的情况
            Str = r.Replace(Str, "<a target=_blank href=$1>$1</a>");

            re = @"(ftp://[A-Za-z0-9\./=\?%\-&_~`@':+!]+)$";
            r = new Regex(re, RegexOptions.IgnoreCase);
            Str = r.Replace(Str, "<a target=_blank href=$1>$1</a>");

            return Str;
        }
        /// <summary>
        /// 返回订单号
        /// </summary>
        /// <returns></returns>
        public static string GetOrderNum()
        {
            // The seed comes from a new Guid's hash, so calls made close together do not reuse one
            // clock-based seed.
            Random rnd = new Random(Guid.NewGuid().GetHashCode());
            string OrderNum = "";
            // rnd.Next(99998) + 10000 gives 10000 to 109997. A four-digit year, a one-digit month
            // and a five-digit number give exactly 10 characters. A two-digit month or a six-digit
            // number makes the string longer, and Left keeps the first 10, dropping trailing
            // random digits.
            OrderNum = Year(Now()) + Month(Now()) + (rnd.Next(99998) + 10000);
            if (OrderNum.Length > 10)
                OrderNum = Left(OrderNum, 10);
            return OrderNum;
        }

        /// <summary>
        /// 过滤HTML代码函数
        /// </summary>
        /// <param name="str">需要过滤HTML代码的字符串</param>
        /// <returns>返回过滤后的字符串</returns>
        public static string LeachHTML(string str)
        {
            return BUtils.LeachHTML(str);
        }

        /// <summary>
        /// 按指定表达式过滤字符串
        /// </summary>
        /// <param name="Str"></param>
        /// <param name="ExpStr"></param>
        /// <returns></returns>
        public static string LeachExp(string Str, string ExpStr)
        {
            return BUtils.LeachExp(Str, ExpStr);
        }
        /// <summary>
        /// 列表已经选中
        /// </summary>
        /// <param name="checkList"></param>
        /// <param name="selval"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string SetChecked(CheckBoxList checkList, string selval, string separator)
        {
            // Each item is first cleared, then selected when its value appears as a whole
            // separator-delimited token in selval. Matched tokens are removed, and the values that
            // matched no item are returned. With separator "," and selval "a,b,z", items a and b
            // are selected and "z" is returned.
            selval = separator + selval + separator;
            for (int i = 0; i < checkList.Items.Count; i++)
            {
                checkList.Items[i].Selected = false;
                string var = separator + checkList.Items[i].Value + separator;
                if (selval.IndexOf(var) != -1)
                {
                    checkList.Items[i].Selected = true;
                    selval = selval.Replace(var, separator);
                    // When every token has been matched, selval shrinks to the bare separator.
                    // Doubling it lets the Substring below return "" instead of throwing with a
                    // negative length.
                    if (selval == separator)
                    {
                        selval += separator;
                    }
                }
            }
            // Stripping one character from each end assumes a one-character separator.
            selval = selval.Substring(1, selval.Length - 2);
            return selval;
        }

        /// <summary>
        /// 返回选中文本框内容
        /// </summary>
        /// <param name="checkList"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string GetChecked(CheckBoxList checkList, string separator)
        {
            // The result always starts with a comma, and each selected value is followed by the
            // separator. Items a and c selected with "," give ",a,c,", and no selection gives ",".
            string str = ",";
            for (int i = 0; i < checkList.Items.Count; i++)
            {
                if (checkList.Items[i].Selected)
                {
                    str = str + checkList.Items[i].Value + separator;
                }

            }
            return str;
        }
        /// <summary>
        /// 获取语言
        /// </summary>
        /// <returns></returns>
        public static string getLang()
        {
            // Opens the application-root web.config on each call and returns the uiCulture
            // attribute of system.web/globalization as written there.
            System.Web.Configuration.SystemWebSectionGroup sw = (System.Web.Configuration.SystemWebSectionGroup)System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~").GetSectionGroup("system.web");
            return sw.Globalization.UICulture;

        }
        /// <summary>
        /// 显示时间段问候词
        /// </summary>
        /// <returns></returns>
        public string TimerStr()
        {
            // Uses the server's local hour: 0–5 gives the early-morning greeting, 6–12 morning,
            // 13–18 afternoon and 19–23 evening. For example, hour 12 gives "上午好". Hour is always
            // 0–23, so the final branch always sets strRet.
            int hour = DateTime.Now.Hour;
            string strRet = string.Empty;
            if (hour >= 0 && hour <= 5)
            {
                return "凌晨好";
            }
            else if (hour > 5 && hour <= 12)
            {
                return "上午好";
            }
            else if (hour > 12 && hour <= 18)
            {
                return "下午好";
            }
            else
            {
                if (hour > 18 && hour < 24)
                {
                    strRet = "晚上好";
                }
                return strRet;
            }
        }

        /// <summary>
        /// 返回按时间生成的唯一文件名
        /// </summary>
        /// <returns>返回文件名，格式为：时间（yyyyMMddHHmmss）加六位随机数</returns>
        public static string GetFileName()
        {
            // The 14-digit timestamp plus Next(100000, 999999), which gives 100000 to 999998,
            // always yields a 20-character name. Names are unique only if the timestamp and random
            // part differ between calls.
            Random rnd = new Random();
            StringBuilder strRnd = new StringBuilder();
            strRnd.Append(DateTime.Now.ToString("yyyyMMddHHmmss"));
            strRnd.Append(rnd.Next(100000, 999999).ToString());
            return strRnd.ToString();
        }

        /// <summary>
        /// 验证是否是Int型数据
        /// </summary>
        /// <param name="id"></param>
        public static void Check_num(string id)
        {
            // Any id that BUtils.IsInt rejects is passed to BUtils.ErrView with a fixed message.
            if (!BUtils.IsInt(id))
            {
                BUtils.ErrView("请不要输入非法字符！");
            }
        }
        #endregion



    }
}
