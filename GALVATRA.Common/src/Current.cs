/*
 * Wraps the ASP.NET request context reached through HttpContext.Current in static helpers:
 * case-insensitive access to Application, Session, Cookie and Cache values, query-string
 * rewriting, file download and upload, background thread slots and a small template engine.
 * Templates are read from disk and their <$ ... $> tokens are filled in passes: path, Query, Item,
 * Session, Application and Cookie first, then Hash, Table and Bind. The result is written straight
 * to the Response. The per-request Items hash is built once and cached in HttpContext.Items under
 * "__ContextHash", so AddItems and the Item tokens see the same values. Most members need a live
 * HttpContext, so they only work inside a request.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace GALVATRA.Common
{
    /// <summary>
    /// All members are static and the class declares no fields; any state lives in the ASP.NET
    /// collections reached through HttpContext.Current.
    /// </summary>
    public class Current
    {
        #region 基础

        /// <summary>
        /// Takes alternating key/value arguments, e.g. AddItems("Title", "Home", "Count", 3), and
        /// merges them into the per-request Items hash. A pair is skipped when its key is null or
        /// not a string, and a trailing key with no value is ignored. An existing key is matched
        /// without regard to case and keeps its stored spelling, so "title" overwrites "Title"
        /// instead of adding a second entry.
        /// </summary>
        public static CHash AddItems(params object[] KeyValues)
        {
            // Reading Items builds and caches the hash with its built-in "_"-prefixed entries on
            // first use, so those entries exist before the new pairs are merged in.
            CHash ConHash = Items;
            for (int i = 0; i < KeyValues.Length; i += 2)
            {
                // Because the loop steps by 2, a rejected key also skips its value, which keeps
                // the later pairs aligned.
                if (!PageValidator.IsNull(KeyValues[i]) && KeyValues[i].GetType() == typeof(string) && i + 1 < KeyValues.Length)
                {
                    // ContainsKey with true returns the stored spelling of the key, or an empty
                    // string when it is absent, so the indexer below updates the existing entry.
                    string KeyName = ConHash.ContainsKey(KeyValues[i].ToString(), true);
                    if (string.IsNullOrEmpty(KeyName)) { ConHash.Add(KeyValues[i].ToString(), KeyValues[i + 1]); }
                    else { ConHash[KeyName] = KeyValues[i + 1]; }
                }
            }
            // Stores the hash back under the key that Items reads, so later Item tokens and
            // PutItems calls see the new values.
            HttpContext.Current.Items["__ContextHash"] = ConHash;
            return ConHash;
        }

        /// <summary>
        /// Returns the Application value whose key matches Key without regard to case, or null when
        /// no key matches.
        /// </summary>
        public static object Application(string Key)
        {
            string KeyName = ApplicationContainsKey(Key);
            if (string.IsNullOrEmpty(KeyName)) { return null; }
            else { return HttpContext.Current.Application[KeyName]; }
        }
        /// <summary>
        /// A null Value removes the entry. Otherwise a matching key is updated under its stored
        /// spelling, and a new key is added as given. With a null Value and no match, Remove
        /// receives the empty string returned by the lookup.
        /// </summary>
        public static void Application(string Key, object Value)
        {
            string KeyName = ApplicationContainsKey(Key);
            if (Value == null) { HttpContext.Current.Application.Remove(KeyName); }
            else if (string.IsNullOrEmpty(KeyName)) { HttpContext.Current.Application.Add(Key, Value); }
            else { HttpContext.Current.Application[KeyName] = Value; }
        }

        /// <summary>
        /// Scans every Application key, ignoring case, and returns the first match as stored.
        /// Callers treat the returned string.Empty as the not-found signal.
        /// </summary>
        public static string ApplicationContainsKey(string KeyName)
        {
            foreach (string Key in HttpContext.Current.Application.Keys)
            { if (string.Compare(Key, KeyName, true) == 0) { return Key; } }
            return string.Empty;
        }

        /// <summary>
        /// An entry whose ToString() is the empty string is reported as missing, the same as an
        /// absent key, so callers cannot tell an empty-string value from no entry.
        /// </summary>
        public static object Cache(string Key)
        {
            if (HttpContext.Current.Cache.Get(Key) == null || HttpContext.Current.Cache[Key] == null || HttpContext.Current.Cache[Key].ToString() == "") { return null; }
            else { return HttpContext.Current.Cache[Key]; }
        }
        /// <summary>
        /// A null Value removes the entry. A new key is added with an absolute Expiration, no
        /// sliding expiration (TimeSpan.Zero) and normal priority. An existing key is overwritten
        /// through the indexer, which does not pass Expiration on.
        /// </summary>
        public static void Cache(string Key, object Value, DateTime Expiration)
        {
            if (Value == null) { HttpContext.Current.Cache.Remove(Key); }
            else if (HttpContext.Current.Cache.Get(Key) == null) { HttpContext.Current.Cache.Add(Key, Value, null, Expiration, TimeSpan.Zero, System.Web.Caching.CacheItemPriority.Normal, null); }
            else { HttpContext.Current.Cache[Key] = Value; }
        }

        /// <summary>
        /// Reads from the incoming request cookies. Returns string.Empty, not null, when no cookie
        /// name matches without regard to case.
        /// </summary>
        public static string Cookie(string Key)
        {
            string KeyName = CookieContainsKey(Key);
            if (string.IsNullOrEmpty(KeyName)) { return string.Empty; }
            else { return HttpContext.Current.Request.Cookies[KeyName].Value; }
        }
        /// <summary>
        /// Writes to the outgoing response, but looks the name up among the request cookies. A null
        /// Value tells the browser to drop the cookie by setting Expires to one day in the past.
        /// Otherwise an existing name keeps its request spelling and gets the new value and
        /// Expiration, and a new name is added with the given Expiration.
        /// </summary>
        public static void Cookie(string Key, string Value, DateTime Expiration)
        {
            string KeyName = CookieContainsKey(Key);
            if (Value == null) { HttpContext.Current.Response.Cookies[KeyName].Expires = DateTime.Now.AddDays(-1); }
            else if (string.IsNullOrEmpty(KeyName))
            {
                // The cookie is added before Expires is set, because the Cookies[Key] indexer on
                // the next line reads back the cookie just added.
                HttpContext.Current.Response.Cookies.Add(new HttpCookie(Key, Value));
                HttpContext.Current.Response.Cookies[Key].Expires = Expiration;
            }
            else
            {
                HttpContext.Current.Response.Cookies[KeyName].Value = Value;
                HttpContext.Current.Response.Cookies[KeyName].Expires = Expiration;
            }
        }

        /// <summary>
        /// Scans the request cookie names, ignoring case; string.Empty means no match.
        /// </summary>
        public static string CookieContainsKey(string KeyName)
        {
            foreach (string Key in HttpContext.Current.Request.Cookies.AllKeys)
            { if (string.Compare(Key, KeyName, true) == 0) { return Key; } }
            return string.Empty;
        }

        /// <summary>
        /// Each client IP owns one thread slot in Application, keyed "WebThread_" plus the browser
        /// IP from BrowserDep. Returns code 0 when the slot is empty, when the thread is no longer
        /// alive, or when Abort succeeds. Returns code 1 with the exception message when Abort
        /// throws. The slot entry itself stays in Application.
        /// </summary>
        public static CResult CurrentThreadAbort()
        {
            if (HttpContext.Current.Application["WebThread_" + BrowserDep.GetBrowserIP()] != null)
            {
                CThread ConThread = (CThread)HttpContext.Current.Application["WebThread_" + BrowserDep.GetBrowserIP()];
                if (ConThread.MainThread.IsAlive)
                {
                    try
                    {
                        ConThread.MainThread.Abort();
                        return new CResult(0, "用户线程终止成功");
                    }
                    catch (Exception exc) { return new CResult(1, exc.Message); }
                }
                else { return new CResult(0, "用户线程已经终止"); }
            }
            else { return new CResult(0, "用户线程已经终止"); }
        }

        /// <summary>
        /// Gives the caller's per-IP slot a new thread only when the slot is empty or its thread
        /// has ended. Codes: 0 free (a new CThread built from Name and CallBack is stored), 1
        /// running or waiting, 2 suspended, 3 not yet started, 4 any other state. The switch
        /// compares whole ThreadState values, so a combination such as Background plus
        /// WaitSleepJoin falls to the default case and gives 4.
        /// </summary>
        public static CResult CurrentThreadStart(string Name, CThread.ThreadCallBack CallBack)
        {
            CResult Result;
            CThread ConThread;
            if (HttpContext.Current.Application["WebThread_" + BrowserDep.GetBrowserIP()] == null)
            { Result = new CResult(0, "可以启动新用户线程，当前没有用户线程"); }
            else
            {
                ConThread = (CThread)HttpContext.Current.Application["WebThread_" + BrowserDep.GetBrowserIP()];
                switch (ConThread.MainThread.ThreadState)
                {
                    case ThreadState.Running:
                    case ThreadState.Background:
                    case ThreadState.WaitSleepJoin:
                        Result = new CResult(1, "不能启动新用户线程，当前有未结束用户线程"); break;
                    case ThreadState.AbortRequested:
                    case ThreadState.Aborted:
                    case ThreadState.StopRequested:
                    case ThreadState.Stopped:
                        // For a thread that is already stopping or stopped, Abort is called and
                        // code 0 is reported, so the slot is replaced below.
                        try
                        {
                            ConThread.MainThread.Abort();
                            Result = new CResult(0, "可以启动新用户线程，当前用户线程已终止");
                        }
                        finally { Result = new CResult(0, "可以启动新用户线程，当前用户线程已终止"); }
                        break;
                    case ThreadState.Suspended:
                    case ThreadState.SuspendRequested:
                        Result = new CResult(2, "不能启动新用户线程，当前有被挂起的用户线程"); break;
                    case ThreadState.Unstarted:
                        Result = new CResult(3, "不能启动新用户线程，当前有尚未开始执行的v线程"); break;
                    default: Result = new CResult(4, "不能启动新用户线程，当前有未知状态的用户线程"); break;
                }
            }
            // Only code 0 replaces the slot. Whether the new CThread starts running is decided
            // inside CThread.
            if (Result.Result == 0)
            {
                ConThread = new CThread(Name, CallBack);
                HttpContext.Current.Application["WebThread_" + BrowserDep.GetBrowserIP()] = ConThread;
            }
            return Result;
        }

        /// <summary>
        /// Formatter for the DATETIME token type. The value goes through TypeCon.CDate, and a third
        /// token part, trimmed, is used as a .NET date format, e.g. &lt;$
        /// Item[Created|DateTime|yyyy-MM-dd] $&gt;. A value that PageValidator.IsNull rejects
        /// renders as an empty string.
        /// </summary>
        private static string DateTimeParse(string[] Params, object Value)
        {
            if (PageValidator.IsNull(Value)) { return string.Empty; }
            else if (Params.Length > 2) { return TypeCon.CDate(Value).ToString(Params[2].Trim()); }
            else { return TypeCon.CDate(Value).ToString(); }
        }

        /// <summary>
        /// Fallback formatter, used when the second token part is not a known type keyword. That
        /// part becomes a string.Format pattern for the value's text, so &lt;$ Item[Title|Page:
        /// {0}] $&gt; with Title "Home" renders "Page: Home". A pattern without {0} prints the
        /// pattern alone. Without a second part, the value's text is used as is.
        /// </summary>
        private static string DefaultParse(string[] Params, object Value)
        {
            if (PageValidator.IsNull(Value)) { return string.Empty; }
            else if (Params.Length > 1) { return string.Format(Params[1], TypeCon.ToString(Value)); }
            else { return TypeCon.ToString(Value); }
        }

        /// <summary>
        /// Formatter for DOUBLE. The value goes through TypeCon.CDouble, and the third part is used
        /// as a numeric format without trimming, unlike the INT and DATETIME formatters. For
        /// example, "0.00" turns 3.14159 into "3.14".
        /// </summary>
        private static string DoubleParse(string[] Params, object Value)
        {
            if (PageValidator.IsNull(Value)) { return string.Empty; }
            else if (Params.Length > 2) { return TypeCon.CDouble(Value).ToString(Params[2]); }
            else { return TypeCon.CDouble(Value).ToString(); }
        }

        /// <summary>
        /// Sends a whole file as an attachment in chunks of 10,240,000 bytes, flushing after each
        /// one, and then ends the response. If the file does not exist, the NoDownload text is
        /// written to the response instead and the page continues.
        /// </summary>
        public static void DownloadFile(string FileName, string NoDownload)
        {
            if (File.Exists(FileName))
            {
                // FileShare.Read lets other readers open the same file during the transfer.
                Stream ConStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.ContentType = "application/octet-stream";
                long ConEnd = ConStream.Length - 1;
                // Announces the whole file as the range, alongside the full Content-Length. For
                // example, a 500-byte file gives "bytes 0-499/500".
                HttpContext.Current.Response.AddHeader("Content-Range", "bytes 0-" + ConEnd + "/" + ConStream.Length);
                HttpContext.Current.Response.AddHeader("Content-Length", ConStream.Length.ToString());
                // The file name is URL-encoded so that non-ASCII names survive in the header.
                HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlEncode(Path.GetFileName(FileName)));
                int BuffSize = 10240000;
                long RemainderSize = ConStream.Length;
                byte[] Buffer = new byte[BuffSize];
                int PackageSize;
                while (RemainderSize > 0)
                {
                    // IsClientConnected is checked before each chunk. Once the client has gone,
                    // RemainderSize is set to -1 so the loop ends without reading further.
                    if (HttpContext.Current.Response.IsClientConnected)
                    {
                        PackageSize = ConStream.Read(Buffer, 0, BuffSize);
                        HttpContext.Current.Response.OutputStream.Write(Buffer, 0, PackageSize);
                        HttpContext.Current.Response.Flush();
                        // A fresh buffer is allocated for every chunk, and only PackageSize bytes
                        // of it are written.
                        Buffer = new byte[BuffSize];
                        RemainderSize = RemainderSize - PackageSize;
                    }
                    else { RemainderSize = -1; }
                }
                ConStream.Close();
                // Response.End stops the rest of the page from adding output after the file bytes.
                HttpContext.Current.Response.End();
            }
            else { HttpContext.Current.Response.Write(NoDownload); }
        }

        /// <summary>
        /// Serves one block of a file for piecewise download; the caller passes the byte offset and
        /// block size and repeats with the next offset. When Position is at or past the end, the
        /// reply is the text "2" with a Content-Length header of 0 instead of data.
        /// </summary>
        public static void DownloadFile(string FileName, long Position, int Block)
        {
            Stream ConStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            if (Position >= ConStream.Length)
            {
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.AddHeader("Content-Length", "0");
                HttpContext.Current.Response.Write("2");
                ConStream.Close();
                HttpContext.Current.Response.End();
            }
            else
            {
                // Clamps the last block to the bytes that remain. For example, length 1000,
                // Position 900 and Block 256 give Block 100.
                if (Position + Block > ConStream.Length) { Block = (int)(ConStream.Length - Position); }
                ConStream.Position = Position;
                byte[] Buffer = new byte[Block];
                int Size = ConStream.Read(Buffer, 0, Block);
                HttpContext.Current.Response.Clear();
                // Content-Length uses the clamped Block, so it matches the length of the buffer
                // written below.
                HttpContext.Current.Response.AddHeader("Content-Length", Block.ToString());
                HttpContext.Current.Response.ContentType = "application/octet-stream";
                HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlEncode(Path.GetFileName(FileName)));
                HttpContext.Current.Response.OutputStream.Write(Buffer, 0, Buffer.Length);
                ConStream.Close();
                HttpContext.Current.Response.Flush();
                HttpContext.Current.Response.End();
            }
        }

        /// <summary>
        /// Rebuilds the current page URL from Page plus every query pair except Param, compared
        /// without regard to case. The result ends with "&amp;", or with "?" when no pair is left,
        /// so the caller can append "name=value" directly. For example, on
        /// /list.aspx?a=1&amp;page=3, FilterUrl("page") returns "/list.aspx?a=1&amp;". Values are
        /// re-encoded with UrlEncode; keys are written as received.
        /// </summary>
        public static string FilterUrl(string Param)
        {
            ArrayList ConList = new ArrayList();
            foreach (string Key in HttpContext.Current.Request.QueryString.AllKeys)
            {
                // Null keys, which come from query items without a name, are skipped.
                if (!PageValidator.IsNull(Key) && string.Compare(Param, Key, true) != 0)
                { ConList.Add(Key + "=" + HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request.QueryString[Key])); }
            }
            string[] ConStr = (string[])ConList.ToArray(typeof(string));
            return Page + (ConStr.Length > 0 ? "?" + string.Join("&", ConStr) + "&" : "?");
        }

        /// <summary>
        /// Works like the single-name overload, but drops every key that StringHelper.IndexOf finds
        /// in Params. The trailing "&amp;" or "?" rule is the same.
        /// </summary>
        public static string FilterUrl(string[] Params)
        {
            ArrayList ConList = new ArrayList();
            foreach (string Key in HttpContext.Current.Request.QueryString.AllKeys)
            {
                if (!PageValidator.IsNull(Key) && StringHelper.IndexOf(Params, Key, true) < 0)
                { ConList.Add(Key + "=" + HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request.QueryString[Key])); }
            }
            string[] ConStr = (string[])ConList.ToArray(typeof(string));
            return Page + (ConStr.Length > 0 ? "?" + string.Join("&", ConStr) + "&" : "?");
        }

        /// <summary>
        /// Returns the current URL with Param set to Value. An existing key keeps its position and
        /// spelling and gets the new value; a missing one is appended at the end. Value is inserted
        /// without URL-encoding, so the caller must encode it. Param is always added one way or the
        /// other, so the result always contains "?" and never ends with "&amp;". For example,
        /// /list.aspx?a=1&amp;page=3 with ("page", "4") gives "/list.aspx?a=1&amp;page=4".
        /// </summary>
        public static string FilterUrl(string Param, string Value)
        {
            ArrayList ConList = new ArrayList();
            bool ConBool = false;
            foreach (string Key in HttpContext.Current.Request.QueryString.AllKeys)
            {
                if (!PageValidator.IsNull(Key))
                {
                    if (string.Compare(Param, Key, true) != 0)
                    { ConList.Add(Key + "=" + HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request.QueryString[Key])); }
                    else
                    {
                        // Records that Param already occurs, so the line after the loop does not
                        // append it a second time.
                        ConBool = true;
                        ConList.Add(Key + "=" + Value);
                    }
                }
            }
            if (!ConBool) { ConList.Add(Param + "=" + Value); }
            string[] ConStr = (string[])ConList.ToArray(typeof(string));
            return Page + (ConStr.Length > 0 ? "?" + string.Join("&", ConStr) : "");
        }

        /// <summary>
        /// Sets several parameters at once. Values[i] belongs to Params[i], so Values must be at
        /// least as long as Params. Keys already in the query get their matching value in place;
        /// afterwards each "name=value" pair whose exact text is not yet in the list is appended.
        /// As in the two-argument overload, values are not URL-encoded.
        /// </summary>
        public static string FilterUrl(string[] Params, string[] Values)
        {
            ArrayList ConList = new ArrayList();
            foreach (string Key in HttpContext.Current.Request.QueryString.AllKeys)
            {
                if (!PageValidator.IsNull(Key))
                {
                    if (StringHelper.IndexOf(Params, Key, true) < 0)
                    { ConList.Add(Key + "=" + HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request.QueryString[Key])); }
                    else { ConList.Add(Key + "=" + Values[StringHelper.IndexOf(Params, Key, true)]); }
                }
            }
            string[] ConStr = (string[])ConList.ToArray(typeof(string));
            // ConStr is a snapshot of the rebuilt query taken before anything is appended. The
            // comparison is on the whole "name=value" text and is case-sensitive.
            for (int i = 0; i < Params.Length; i++)
            { if (Array.IndexOf(ConStr, Params[i] + "=" + Values[i]) < 0) { ConList.Add(Params[i] + "=" + Values[i]); } }
            ConStr = (string[])ConList.ToArray(typeof(string));
            return Page + (ConStr.Length > 0 ? "?" + string.Join("&", ConStr) : "");
        }

        /// <summary>
        /// All template tokens are matched ignoring case, so &lt;$ item[...] $&gt; works the same
        /// as &lt;$ Item[...] $&gt;.
        /// </summary>
        private static MatchCollection GetMatches(string Content, string Pattern)
        { return Regex.Matches(Content, Pattern, RegexOptions.IgnoreCase); }

        /// <summary>
        /// Counterpart of CurrentThreadAbort for the single application-wide slot
        /// "WebThread_Global", which all clients share. Result codes are the same.
        /// </summary>
        public static CResult GlobalThreadAbort()
        {
            if (HttpContext.Current.Application["WebThread_Global"] != null)
            {
                CThread ConThread = (CThread)HttpContext.Current.Application["WebThread_Global"];
                if (ConThread.MainThread.IsAlive)
                {
                    try
                    {
                        ConThread.MainThread.Abort();
                        return new CResult(0, "当前全局线程终止成功");
                    }
                    catch (Exception exc) { return new CResult(1, exc.Message); }
                }
                else { return new CResult(0, "当前全局线程已经终止"); }
            }
            else { return new CResult(0, "当前全局线程已经终止"); }
        }

        /// <summary>
        /// Same slot rules and result codes as CurrentThreadStart, but for the one global slot, so
        /// the whole application holds at most one registered global thread at a time.
        /// </summary>
        public static CResult GlobalThreadStart(string Name, CThread.ThreadCallBack CallBack)
        {
            CResult Result;
            CThread ConThread;
            if (HttpContext.Current.Application["WebThread_Global"] == null)
            { Result = new CResult(0, "可以启动新全局线程，当前没有全局线程"); }
            else
            {
                ConThread = (CThread)HttpContext.Current.Application["WebThread_Global"];
                switch (ConThread.MainThread.ThreadState)
                {
                    case ThreadState.Running:
                    case ThreadState.Background:
                    case ThreadState.WaitSleepJoin:
                        Result = new CResult(1, "不能启动新全局线程，当前全局线程尚未结束"); break;
                    case ThreadState.AbortRequested:
                    case ThreadState.Aborted:
                    case ThreadState.StopRequested:
                    case ThreadState.Stopped:
                        // As in the per-client version, a stopping or stopped thread is aborted
                        // and the slot is reported free with code 0.
                        try
                        {
                            ConThread.MainThread.Abort();
                            Result = new CResult(0, "可以启动新全局线程，当前全局线程已终止");
                        }
                        finally { Result = new CResult(0, "可以启动新全局线程，当前全局线程已终止"); }
                        break;
                    case ThreadState.Suspended:
                    case ThreadState.SuspendRequested:
                        Result = new CResult(2, "不能启动新全局线程，当前全局线程被挂起的"); break;
                    case ThreadState.Unstarted:
                        Result = new CResult(3, "不能启动新全局线程，当前全局线程尚未开始执行"); break;
                    default:
                        Result = new CResult(4, "不能启动新全局线程，当前全局线程未知状态"); break;
                }
            }
            if (Result.Result == 0)
            {
                ConThread = new CThread(Name, CallBack);
                HttpContext.Current.Application["WebThread_Global"] = ConThread;
            }
            return Result;
        }

        /// <summary>
        /// Formatter for HTML. The conversion is done by StringHelper.ToHTML on the value's text,
        /// and a value that PageValidator.IsNull rejects gives an empty string.
        /// </summary>
        private static string HTMLParse(string[] Params, object Value)
        {
            if (PageValidator.IsNull(Value)) { return string.Empty; }
            else { return StringHelper.ToHTML(TypeCon.ToString(Value)); }
        }

        /// <summary>
        /// Loads a template from a path relative to the application root, built with
        /// CFile.GetPhysicalPath and PhysicalPath. It fills the request-wide tokens and writes the
        /// result to the response. Encoding.Default reads the file in the system's default code
        /// page, so templates must be saved in that encoding. If the file is missing, nothing is
        /// written.
        /// </summary>
        public static void IncludeFile(string Url)
        {
            string FileName = CFile.GetPhysicalPath(PhysicalPath, Url);
            if (File.Exists(FileName))
            {
                StringBuilder Content = new StringBuilder(File.ReadAllText(FileName, Encoding.Default));
                TemplateParse(ref Content);
                HttpContext.Current.Response.Write(Content.ToString());
            }
        }

        /// <summary>
        /// Works like the one-argument overload, then fills &lt;$ Hash[...] $&gt; tokens from Hash.
        /// The request-wide pass runs first, so any text it inserts that forms a Hash token is
        /// filled as well.
        /// </summary>
        public static void IncludeFile(string Url, CHash Hash)
        {
            string FileName = CFile.GetPhysicalPath(PhysicalPath, Url);
            if (File.Exists(FileName))
            {
                StringBuilder Content = new StringBuilder(File.ReadAllText(FileName, Encoding.Default));
                TemplateParse(ref Content);
                if (Hash != null) { TemplateParse(ref Content, Hash); }
                HttpContext.Current.Response.Write(Content.ToString());
            }
        }

        /// <summary>
        /// Renders a repeating list from one template file. Table page tokens are filled first. The
        /// text is then cut into a head, the Item, Alternating and Separator sections, and a
        /// footer. The Edit, Selected and Block sections are cut out too, so they never reach the
        /// footer. Output is the head, one item per Table row, then the footer. With a null Table
        /// only the request-wide tokens are applied; the head and footer then stay empty, so
        /// nothing is written.
        /// </summary>
        public static void IncludeFile(string Url, CTable Table)
        {
            string FileName = CFile.GetPhysicalPath(PhysicalPath, Url);
            if (File.Exists(FileName))
            {
                // Section bodies; each one stays empty when its marker pair is missing from the
                // template.
                string HeadHTML = string.Empty;
                string ItemHTML = string.Empty;
                string EditHTML = string.Empty;
                string SelectedHTML = string.Empty;
                string AlternateHTML = string.Empty;
                string SeparatorHTML = string.Empty;
                string BlockHTML = string.Empty;
                string FootHTML = string.Empty;
                StringBuilder Content = new StringBuilder(File.ReadAllText(FileName, Encoding.Default));
                TemplateParse(ref Content);
                if (Table != null)
                {
                    // Table tokens look like <$ Table[Name|...] $>, with parts split on "|". The
                    // first part, in any case, selects PageId, PageSize, PageCount, RecordCount or
                    // Pages. Any other name is replaced with nothing.
                    MatchCollection Matches = Regex.Matches(Content.ToString(), @"<\$\s*Table\[(?<Param>.*?)\]\s*\$>", RegexOptions.IgnoreCase);
                    foreach (Match Match in Matches)
                    {
                        string[] Params = Match.Groups["Param"].Value.Split(Convert.ToChar("|"));
                        if (Params.Length <= 0) { Content.Replace(Match.Value, string.Empty); }
                        else
                        {
                            switch (Params[0].ToUpper())
                            {
                                case "PAGEID":
                                    Content.Replace(Match.Value, Table.PageId.ToString()); break;
                                case "PAGESIZE":
                                    Content.Replace(Match.Value, Table.PageSize.ToString()); break;
                                case "PAGECOUNT":
                                    Content.Replace(Match.Value, Table.PageCount.ToString()); break;
                                case "RECORDCOUNT":
                                    Content.Replace(Match.Value, Table.RecordCount.ToString()); break;
                                case "PAGES":
                                    // Pager markup is built at most once per CTable. If PagesHTML
                                    // is still empty and the token has eight or more parts, parts
                                    // 2 to 7 go to ToPagesHTML, with the mode chosen by part 1
                                    // (LinkSimple, Ajax or AjaxSimple, and Link for anything
                                    // else). With fewer parts, a Link pager is built with "PageId"
                                    // as its only argument. Later Pages tokens reuse the stored
                                    // markup.
                                    if (PageValidator.IsNull(Table.PagesHTML))
                                    {
                                        if (Params.Length >= 8)
                                        {
                                            switch (Params[1].ToUpper())
                                            {
                                                case "LINKSIMPLE": Table.ToPagesHTML(CTable.PageMode.LinkSimple, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                                case "AJAX": Table.ToPagesHTML(CTable.PageMode.Ajax, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                                case "AJAXSIMPLE": Table.ToPagesHTML(CTable.PageMode.AjaxSimple, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                                default: Table.ToPagesHTML(CTable.PageMode.Link, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                            }
                                        }
                                        else { Table.ToPagesHTML(CTable.PageMode.Link, "PageId"); }
                                    }
                                    Content.Replace(Match.Value, Table.PagesHTML); break;
                                default: Content.Replace(Match.Value, string.Empty); break;
                            }
                        }
                    }
                    // The head is the run of text containing no "$" that ends right before the
                    // first "<$ -- Repeater" marker. This runs after Table tokens are filled, so
                    // their values can become part of the head.
                    Match ConMatch = Regex.Match(Content.ToString(), @"(?<Head>[^\$]*)<\$\s*--\s*Repeater", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        // The removal is limited to the first Head-length characters, which
                        // matches the case where the head starts at the top of the file.
                        Content.Replace(ConMatch.Groups["Head"].Value, "", 0, ConMatch.Groups["Head"].Value.Length);
                        // The pattern removes whitespace that starts at a line break and reaches a
                        // line end or the end of the text, so the marker lines do not leave blank
                        // lines in the output.
                        HeadHTML = Regex.Replace(ConMatch.Groups["Head"].Value, @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    // Every "!" left in the text is swapped for the text "&820116;", so the
                    // section patterns, whose bodies are [^\!]*, can span any content. Each
                    // extracted body, and the footer when it is written, gets its "!" back.
                    Content.Replace("!", "&820116;");
                    // An Item section sits between two identical <$ -- Repeater Item -- $>
                    // markers, and only the first such pair is used. The whole match is removed
                    // from Content, so whatever remains at the end becomes the footer.
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Item\s*--\s*\$>(?<Item>[^\!]*)<\$\s*--\s*Repeater\s*Item\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        ItemHTML = Regex.Replace(ConMatch.Groups["Item"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    // Edit and Selected bodies are cut out the same way, which keeps their markup
                    // out of the footer.
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Edit\s*--\s*\$>(?<Edit>[^\!]*)<\$\s*--\s*Repeater\s*Edit\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        EditHTML = Regex.Replace(ConMatch.Groups["Edit"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Selected\s*--\s*\$>(?<Selected>[^\!]*)<\$\s*--\s*Repeater\s*Selected\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        SelectedHTML = Regex.Replace(ConMatch.Groups["Selected"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    // The Alternating body is used for odd rows in place of Item when it is not
                    // empty.
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Alternating\s*--\s*\$>(?<Alternating>[^\!]*)<\$\s*--\s*Repeater\s*Alternating\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        AlternateHTML = Regex.Replace(ConMatch.Groups["Alternating"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    // The Separator body is written before every row except the first. It is
                    // filled with request-wide tokens only, not with row values.
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Separator\s*--\s*\$>(?<Separator>[^\!]*)<\$\s*--\s*Repeater\s*Separator\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        SeparatorHTML = Regex.Replace(ConMatch.Groups["Separator"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    // The Block body is cut out here as well.
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Block\s*--\s*\$>(?<Block>[^\!]*)<\$\s*--\s*Repeater\s*Block\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        BlockHTML = Regex.Replace(ConMatch.Groups["Block"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    // The text left after the head and all sections are removed becomes the
                    // footer. It still carries "&820116;" until it is written.
                    FootHTML = Regex.Replace(Content.ToString(), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                }
                HttpContext.Current.Response.Write(HeadHTML);
                if (Table != null)
                {
                    // Rows are counted with Table.Count, and each row is filled by the Bind pass
                    // for its index.
                    for (int i = 0; i < Table.Count; i++)
                    {
                        if (i > 0 && !PageValidator.IsNull(SeparatorHTML))
                        {
                            StringBuilder SeparatorBuilder = new StringBuilder(SeparatorHTML);
                            TemplateParse(ref SeparatorBuilder);
                            HttpContext.Current.Response.Write(SeparatorBuilder.ToString());
                        }
                        StringBuilder ItemBuilder;
                        // Math.IEEERemainder(i, 2) is 0 for even i and ±1 for odd i (for i = 3 it
                        // is 3 − 2·2 = −1). So this test picks Item on even rows.
                        if (Math.IEEERemainder(i, 2) == 0) { ItemBuilder = new StringBuilder(ItemHTML); }
                        else
                        {
                            ItemBuilder = new StringBuilder(PageValidator.IsNull(AlternateHTML) ? ItemHTML : AlternateHTML);
                        }
                        // Bind tokens are filled per row. The request-wide tokens were already
                        // applied to the whole template before the sections were cut.
                        TemplateParse(ref ItemBuilder, Table, i);
                        HttpContext.Current.Response.Write(ItemBuilder.ToString());
                    }
                }
                // The footer is written last, after "&820116;" is turned back into "!".
                HttpContext.Current.Response.Write(FootHTML.Replace("&820116;", "!"));
            }
        }

        /// <summary>
        /// Same list rendering as IncludeFile(Url, Table), except that Hash tokens are filled
        /// across the whole template before the Table tokens and sections are processed. Hash
        /// values therefore appear in the head, every row and the footer. Hash is not checked for
        /// null here, but the Hash pass skips a null Hash.
        /// </summary>
        public static void IncludeFile(string Url, CTable Table, CHash Hash)
        {
            string FileName = CFile.GetPhysicalPath(PhysicalPath, Url);
            if (File.Exists(FileName))
            {
                string HeadHTML = string.Empty;
                string ItemHTML = string.Empty;
                string EditHTML = string.Empty;
                string SelectedHTML = string.Empty;
                string AlternateHTML = string.Empty;
                string SeparatorHTML = string.Empty;
                string BlockHTML = string.Empty;
                string FootHTML = string.Empty;
                StringBuilder Content = new StringBuilder(File.ReadAllText(FileName, Encoding.Default));
                TemplateParse(ref Content);
                TemplateParse(ref Content, Hash);
                if (Table != null)
                {
                    // The Table token pass is the same as in the Table-only overload. Hash tokens
                    // are already filled at this point, so a Hash value can supply a Table token.
                    MatchCollection Matches = Regex.Matches(Content.ToString(), @"<\$\s*Table\[(?<Param>.*?)\]\s*\$>", RegexOptions.IgnoreCase);
                    foreach (Match Match in Matches)
                    {
                        string[] Params = Match.Groups["Param"].Value.Split(Convert.ToChar("|"));
                        if (Params.Length <= 0) { Content.Replace(Match.Value, string.Empty); }
                        else
                        {
                            switch (Params[0].ToUpper())
                            {
                                case "PAGEID":
                                    Content.Replace(Match.Value, Table.PageId.ToString()); break;
                                case "PAGESIZE":
                                    Content.Replace(Match.Value, Table.PageSize.ToString()); break;
                                case "PAGECOUNT":
                                    Content.Replace(Match.Value, Table.PageCount.ToString()); break;
                                case "RECORDCOUNT":
                                    Content.Replace(Match.Value, Table.RecordCount.ToString()); break;
                                case "PAGES":
                                    // Pager markup is cached on the CTable. When several templates
                                    // share one table, the arguments of the first Pages token
                                    // processed decide the pager for all of them.
                                    if (PageValidator.IsNull(Table.PagesHTML))
                                    {
                                        if (Params.Length >= 8)
                                        {
                                            switch (Params[1].ToUpper())
                                            {
                                                case "LINKSIMPLE": Table.ToPagesHTML(CTable.PageMode.LinkSimple, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                                case "AJAX": Table.ToPagesHTML(CTable.PageMode.Ajax, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                                case "AJAXSIMPLE": Table.ToPagesHTML(CTable.PageMode.AjaxSimple, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                                default: Table.ToPagesHTML(CTable.PageMode.Link, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                            }
                                        }
                                        else { Table.ToPagesHTML(CTable.PageMode.Link, "PageId"); }
                                    }
                                    Content.Replace(Match.Value, Table.PagesHTML); break;
                                default: Content.Replace(Match.Value, string.Empty); break;
                            }
                        }
                    }
                    // The head, the "!" swap and the section cutting follow the same order as in
                    // the Table-only overload. The head is taken before the "!" swap, so it never
                    // contains "&820116;".
                    Match ConMatch = Regex.Match(Content.ToString(), @"(?<Head>[^\$]*)<\$\s*--\s*Repeater", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Groups["Head"].Value, "", 0, ConMatch.Groups["Head"].Value.Length);
                        HeadHTML = Regex.Replace(ConMatch.Groups["Head"].Value, @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    Content.Replace("!", "&820116;");
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Item\s*--\s*\$>(?<Item>[^\!]*)<\$\s*--\s*Repeater\s*Item\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        ItemHTML = Regex.Replace(ConMatch.Groups["Item"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Edit\s*--\s*\$>(?<Edit>[^\!]*)<\$\s*--\s*Repeater\s*Edit\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        EditHTML = Regex.Replace(ConMatch.Groups["Edit"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Selected\s*--\s*\$>(?<Selected>[^\!]*)<\$\s*--\s*Repeater\s*Selected\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        SelectedHTML = Regex.Replace(ConMatch.Groups["Selected"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Alternating\s*--\s*\$>(?<Alternating>[^\!]*)<\$\s*--\s*Repeater\s*Alternating\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        AlternateHTML = Regex.Replace(ConMatch.Groups["Alternating"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Separator\s*--\s*\$>(?<Separator>[^\!]*)<\$\s*--\s*Repeater\s*Separator\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        SeparatorHTML = Regex.Replace(ConMatch.Groups["Separator"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Block\s*--\s*\$>(?<Block>[^\!]*)<\$\s*--\s*Repeater\s*Block\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        BlockHTML = Regex.Replace(ConMatch.Groups["Block"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    FootHTML = Regex.Replace(Content.ToString(), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                }
                HttpContext.Current.Response.Write(HeadHTML);
                if (Table != null)
                {
                    for (int i = 0; i < Table.Count; i++)
                    {
                        if (i > 0 && !PageValidator.IsNull(SeparatorHTML))
                        {
                            StringBuilder SeparatorBuilder = new StringBuilder(SeparatorHTML);
                            TemplateParse(ref SeparatorBuilder);
                            HttpContext.Current.Response.Write(SeparatorBuilder.ToString());
                        }
                        StringBuilder ItemBuilder;
                        // Even rows use Item, and odd rows use Alternating when it is present, as
                        // in the Table-only overload.
                        if (Math.IEEERemainder(i, 2) == 0) { ItemBuilder = new StringBuilder(ItemHTML); }
                        else
                        {
                            ItemBuilder = new StringBuilder(PageValidator.IsNull(AlternateHTML) ? ItemHTML : AlternateHTML);
                        }
                        TemplateParse(ref ItemBuilder, Table, i);
                        HttpContext.Current.Response.Write(ItemBuilder.ToString());
                    }
                }
                HttpContext.Current.Response.Write(FootHTML.Replace("&820116;", "!"));
            }
        }

        /// <summary>
        /// Renders Table as a grid with Cols cells per grid row. The cell count is padded with
        /// Block cells up to a multiple of Cols, and Separator is written before each new grid row.
        /// The cells at SelectedIndex and EditIndex use the Selected and Edit sections. A Cols of 0
        /// or less is treated as 1, so each record becomes its own grid row. Passing -1 for either
        /// index selects or edits nothing.
        /// </summary>
        public static void IncludeFile(string Url, CTable Table, int SelectedIndex, int EditIndex, int Cols)
        {
            string FileName = CFile.GetPhysicalPath(PhysicalPath, Url);
            if (File.Exists(FileName))
            {
                string HeadHTML = string.Empty;
                string ItemHTML = string.Empty;
                string EditHTML = string.Empty;
                string SelectedHTML = string.Empty;
                string AlternateHTML = string.Empty;
                string SeparatorHTML = string.Empty;
                string BlockHTML = string.Empty;
                string FootHTML = string.Empty;
                StringBuilder Content = new StringBuilder(File.ReadAllText(FileName, Encoding.Default));
                TemplateParse(ref Content);
                if (Table != null)
                {
                    // Page tokens are filled before the template is cut, so they work in the head,
                    // the sections and the footer alike.
                    MatchCollection Matches = Regex.Matches(Content.ToString(), @"<\$\s*Table\[(?<Param>.*?)\]\s*\$>", RegexOptions.IgnoreCase);
                    foreach (Match Match in Matches)
                    {
                        string[] Params = Match.Groups["Param"].Value.Split(Convert.ToChar("|"));
                        if (Params.Length <= 0) { Content.Replace(Match.Value, string.Empty); }
                        else
                        {
                            switch (Params[0].ToUpper())
                            {
                                case "PAGEID":
                                    Content.Replace(Match.Value, Table.PageId.ToString()); break;
                                case "PAGESIZE":
                                    Content.Replace(Match.Value, Table.PageSize.ToString()); break;
                                case "PAGECOUNT":
                                    Content.Replace(Match.Value, Table.PageCount.ToString()); break;
                                case "RECORDCOUNT":
                                    Content.Replace(Match.Value, Table.RecordCount.ToString()); break;
                                case "PAGES":
                                    if (PageValidator.IsNull(Table.PagesHTML))
                                    {
                                        if (Params.Length >= 8)
                                        {
                                            switch (Params[1].ToUpper())
                                            {
                                                case "LINKSIMPLE": Table.ToPagesHTML(CTable.PageMode.LinkSimple, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                                case "AJAX": Table.ToPagesHTML(CTable.PageMode.Ajax, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                                case "AJAXSIMPLE": Table.ToPagesHTML(CTable.PageMode.AjaxSimple, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                                default: Table.ToPagesHTML(CTable.PageMode.Link, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                            }
                                        }
                                        else { Table.ToPagesHTML(CTable.PageMode.Link, "PageId"); }
                                    }
                                    Content.Replace(Match.Value, Table.PagesHTML); break;
                                default: Content.Replace(Match.Value, string.Empty); break;
                            }
                        }
                    }
                    // Cutting proceeds as in the list overloads: head first, then the "!" swap,
                    // then each section pair removed in turn.
                    Match ConMatch = Regex.Match(Content.ToString(), @"(?<Head>[^\$]*)<\$\s*--\s*Repeater", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Groups["Head"].Value, "", 0, ConMatch.Groups["Head"].Value.Length);
                        HeadHTML = Regex.Replace(ConMatch.Groups["Head"].Value, @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    Content.Replace("!", "&820116;");
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Item\s*--\s*\$>(?<Item>[^\!]*)<\$\s*--\s*Repeater\s*Item\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        ItemHTML = Regex.Replace(ConMatch.Groups["Item"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Edit\s*--\s*\$>(?<Edit>[^\!]*)<\$\s*--\s*Repeater\s*Edit\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        EditHTML = Regex.Replace(ConMatch.Groups["Edit"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Selected\s*--\s*\$>(?<Selected>[^\!]*)<\$\s*--\s*Repeater\s*Selected\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        SelectedHTML = Regex.Replace(ConMatch.Groups["Selected"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Alternating\s*--\s*\$>(?<Alternating>[^\!]*)<\$\s*--\s*Repeater\s*Alternating\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        AlternateHTML = Regex.Replace(ConMatch.Groups["Alternating"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Separator\s*--\s*\$>(?<Separator>[^\!]*)<\$\s*--\s*Repeater\s*Separator\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        SeparatorHTML = Regex.Replace(ConMatch.Groups["Separator"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Block\s*--\s*\$>(?<Block>[^\!]*)<\$\s*--\s*Repeater\s*Block\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        BlockHTML = Regex.Replace(ConMatch.Groups["Block"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    FootHTML = Regex.Replace(Content.ToString(), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                }
                HttpContext.Current.Response.Write(HeadHTML);
                if (Table != null)
                {
                    // Max is the number of cells per grid row. Item becomes the total cell count
                    // rounded up to a multiple of Max.
                    int Max = Cols > 0 ? Cols : 1;
                    int Item = Table.Count;
                    // IEEERemainder rounds the quotient to the nearest integer, so the remainder
                    // can be negative. Count 7 with Cols 3 gives 7 − 3·2 = 1, and Item becomes 7 +
                    // (3 − 1) = 9. Count 8 gives 8 − 3·3 = −1, and Item becomes 8 + 1 = 9. With
                    // Max 1 the remainder is always 0, so the positive branch, which uses Cols,
                    // only runs when Cols is at least 2.
                    double Res = Math.IEEERemainder(Table.Count, Max);
                    if (Res != 0) { Item = Item + TypeCon.ToInt(Res > 0 ? Math.Ceiling((double)(Cols - Res)) : Math.Ceiling((double)Math.Abs(Res))); }
                    for (int i = 0; i < Item; i++)
                    {
                        // Separator is written before the first cell of every grid row after the
                        // first. With Cols 3, that is before cells 3 and 6.
                        if (i > 0 && Math.IEEERemainder(i, Max) == 0 && !PageValidator.IsNull(SeparatorHTML))
                        {
                            StringBuilder SeparatorBuilder = new StringBuilder(SeparatorHTML);
                            TemplateParse(ref SeparatorBuilder);
                            HttpContext.Current.Response.Write(SeparatorBuilder.ToString());
                        }
                        StringBuilder ItemBuilder;
                        if (i < Table.Count)
                        {
                            // SelectedIndex is checked before EditIndex, so a record that is both
                            // uses Selected. Each section falls back to Item when it is empty.
                            if (i == SelectedIndex && i < Item) { ItemBuilder = new StringBuilder(PageValidator.IsNull(SelectedHTML) ? ItemHTML : SelectedHTML); }
                            else if (i == EditIndex && i < Item) { ItemBuilder = new StringBuilder(PageValidator.IsNull(EditHTML) ? ItemHTML : EditHTML); }
                            else
                            {
                                // The remaining data cells alternate as in the list overloads: odd
                                // indexes take Alternating when it exists.
                                ItemBuilder = new StringBuilder(Math.IEEERemainder(i, 2) != 0 && !PageValidator.IsNull(AlternateHTML) ? AlternateHTML : ItemHTML);
                            }
                        }
                        else { ItemBuilder = new StringBuilder(BlockHTML); }
                        // Padding cells past the last record use the Block body, which gets only
                        // the request-wide pass because there is no row to bind. An empty Block
                        // writes nothing.
                        if (i < Table.Count) { TemplateParse(ref ItemBuilder, Table, i); }
                        else { TemplateParse(ref ItemBuilder); }
                        HttpContext.Current.Response.Write(ItemBuilder.ToString());
                    }
                }
                HttpContext.Current.Response.Write(FootHTML.Replace("&820116;", "!"));
            }
        }

        /// <summary>
        /// Grid rendering as in the five-argument overload, with Hash tokens filled over the whole
        /// template right after the request-wide pass.
        /// </summary>
        public static void IncludeFile(string Url, CTable Table, CHash Hash, int SelectedIndex, int EditIndex, int Cols)
        {
            string FileName = CFile.GetPhysicalPath(PhysicalPath, Url);
            if (File.Exists(FileName))
            {
                string HeadHTML = string.Empty;
                string ItemHTML = string.Empty;
                string EditHTML = string.Empty;
                string SelectedHTML = string.Empty;
                string AlternateHTML = string.Empty;
                string SeparatorHTML = string.Empty;
                string BlockHTML = string.Empty;
                string FootHTML = string.Empty;
                StringBuilder Content = new StringBuilder(File.ReadAllText(FileName, Encoding.Default));
                TemplateParse(ref Content);
                TemplateParse(ref Content, Hash);
                if (Table != null)
                {
                    // Hash values are already in place here, so a Hash value can carry a Table
                    // token into this pass.
                    MatchCollection Matches = Regex.Matches(Content.ToString(), @"<\$\s*Table\[(?<Param>.*?)\]\s*\$>", RegexOptions.IgnoreCase);
                    foreach (Match Match in Matches)
                    {
                        string[] Params = Match.Groups["Param"].Value.Split(Convert.ToChar("|"));
                        if (Params.Length <= 0) { Content.Replace(Match.Value, string.Empty); }
                        else
                        {
                            switch (Params[0].ToUpper())
                            {
                                case "PAGEID":
                                    Content.Replace(Match.Value, Table.PageId.ToString()); break;
                                case "PAGESIZE":
                                    Content.Replace(Match.Value, Table.PageSize.ToString()); break;
                                case "PAGECOUNT":
                                    Content.Replace(Match.Value, Table.PageCount.ToString()); break;
                                case "RECORDCOUNT":
                                    Content.Replace(Match.Value, Table.RecordCount.ToString()); break;
                                case "PAGES":
                                    if (PageValidator.IsNull(Table.PagesHTML))
                                    {
                                        if (Params.Length >= 8)
                                        {
                                            switch (Params[1].ToUpper())
                                            {
                                                case "LINKSIMPLE": Table.ToPagesHTML(CTable.PageMode.LinkSimple, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                                case "AJAX": Table.ToPagesHTML(CTable.PageMode.Ajax, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                                case "AJAXSIMPLE": Table.ToPagesHTML(CTable.PageMode.AjaxSimple, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                                default: Table.ToPagesHTML(CTable.PageMode.Link, Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]); break;
                                            }
                                        }
                                        else { Table.ToPagesHTML(CTable.PageMode.Link, "PageId"); }
                                    }
                                    Content.Replace(Match.Value, Table.PagesHTML); break;
                                default: Content.Replace(Match.Value, string.Empty); break;
                            }
                        }
                    }
                    // The head is taken from the text after both the Hash pass and the Table pass,
                    // so values from both can end up in it.
                    Match ConMatch = Regex.Match(Content.ToString(), @"(?<Head>[^\$]*)<\$\s*--\s*Repeater", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Groups["Head"].Value, "", 0, ConMatch.Groups["Head"].Value.Length);
                        HeadHTML = Regex.Replace(ConMatch.Groups["Head"].Value, @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    Content.Replace("!", "&820116;");
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Item\s*--\s*\$>(?<Item>[^\!]*)<\$\s*--\s*Repeater\s*Item\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        ItemHTML = Regex.Replace(ConMatch.Groups["Item"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Edit\s*--\s*\$>(?<Edit>[^\!]*)<\$\s*--\s*Repeater\s*Edit\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        EditHTML = Regex.Replace(ConMatch.Groups["Edit"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Selected\s*--\s*\$>(?<Selected>[^\!]*)<\$\s*--\s*Repeater\s*Selected\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        SelectedHTML = Regex.Replace(ConMatch.Groups["Selected"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Alternating\s*--\s*\$>(?<Alternating>[^\!]*)<\$\s*--\s*Repeater\s*Alternating\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        AlternateHTML = Regex.Replace(ConMatch.Groups["Alternating"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Separator\s*--\s*\$>(?<Separator>[^\!]*)<\$\s*--\s*Repeater\s*Separator\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        SeparatorHTML = Regex.Replace(ConMatch.Groups["Separator"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    ConMatch = Regex.Match(Content.ToString(), @"<\$\s*--\s*Repeater\s*Block\s*--\s*\$>(?<Block>[^\!]*)<\$\s*--\s*Repeater\s*Block\s*--\s*\$>", RegexOptions.IgnoreCase);
                    if (ConMatch.Success)
                    {
                        Content.Replace(ConMatch.Value, "");
                        BlockHTML = Regex.Replace(ConMatch.Groups["Block"].Value.Replace("&820116;", "!"), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                    }
                    FootHTML = Regex.Replace(Content.ToString(), @"(\r|\n)\s*\s$", "", RegexOptions.Multiline);
                }
                HttpContext.Current.Response.Write(HeadHTML);
                if (Table != null)
                {
                    int Max = Cols > 0 ? Cols : 1;
                    int Item = Table.Count;
                    double Res = Math.IEEERemainder(Table.Count, Max);
                    // Same padding as the five-argument overload. Count 10 with Cols 4 gives 10/4
                    // = 2.5, which rounds to the even 2, so the remainder is 10 − 8 = 2 and Item
                    // becomes 10 + 2 = 12.
                    if (Res != 0) { Item = Item + TypeCon.ToInt(Res > 0 ? Math.Ceiling((double)(Cols - Res)) : Math.Ceiling((double)Math.Abs(Res))); }
                    for (int i = 0; i < Item; i++)
                    {
                        if (i > 0 && Math.IEEERemainder(i, Max) == 0 && !PageValidator.IsNull(SeparatorHTML))
                        {
                            StringBuilder SeparatorBuilder = new StringBuilder(SeparatorHTML);
                            TemplateParse(ref SeparatorBuilder);
                            HttpContext.Current.Response.Write(SeparatorBuilder.ToString());
                        }
                        StringBuilder ItemBuilder;
                        if (i < Table.Count)
                        {
                            // Selected takes priority over Edit here too, and each falls back to
                            // Item when empty.
                            if (i == SelectedIndex && i < Item) { ItemBuilder = new StringBuilder(PageValidator.IsNull(SelectedHTML) ? ItemHTML : SelectedHTML); }
                            else if (i == EditIndex && i < Item) { ItemBuilder = new StringBuilder(PageValidator.IsNull(EditHTML) ? ItemHTML : EditHTML); }
                            else
                            {
                                ItemBuilder = new StringBuilder(Math.IEEERemainder(i, 2) != 0 && !PageValidator.IsNull(AlternateHTML) ? AlternateHTML : ItemHTML);
                            }
                        }
                        else { ItemBuilder = new StringBuilder(BlockHTML); }
                        // Data cells bind their own row. Padding cells get request-wide tokens
                        // only.
                        if (i < Table.Count) { TemplateParse(ref ItemBuilder, Table, i); }
                        else { TemplateParse(ref ItemBuilder); }
                        HttpContext.Current.Response.Write(ItemBuilder.ToString());
                    }
                }
                HttpContext.Current.Response.Write(FootHTML.Replace("&820116;", "!"));
            }
        }

        /// <summary>
        /// Formatter for INT. The value goes through TypeCon.ToInt, and the trimmed third part is
        /// used as a numeric format; for example, "D5" turns 42 into "00042".
        /// </summary>
        private static string IntParse(string[] Params, object Value)
        {
            if (PageValidator.IsNull(Value)) { return string.Empty; }
            else if (Params.Length > 2) { return TypeCon.ToInt(Value).ToString(Params[2].Trim()); }
            else { return TypeCon.ToInt(Value).ToString(); }
        }

        /// <summary>
        /// Formatter for LONG, with the same shape as IntParse but converting through
        /// TypeCon.ToLong.
        /// </summary>
        private static string LongParse(string[] Params, object Value)
        {
            if (PageValidator.IsNull(Value)) { return string.Empty; }
            else if (Params.Length > 2) { return TypeCon.ToLong(Value).ToString(Params[2].Trim()); }
            else { return TypeCon.ToLong(Value).ToString(); }
        }

        /// <summary>
        /// Writes the value's text, as produced by TypeCon.ToString, to the response.
        /// </summary>
        public static void Put(object Value)
        { HttpContext.Current.Response.Write(TypeCon.ToString(Value)); }

        /// <summary>
        /// With a non-empty Format, the values go through string.Format, so Put("{0} of {1}", 3,
        /// 10) writes "3 of 10". With a null or empty Format, each value is written in order with
        /// nothing between them.
        /// </summary>
        public static void Put(string Format, params object[] Values)
        {
            if (!PageValidator.IsNull(Format)) { HttpContext.Current.Response.Write(string.Format(Format, Values)); }
            else { foreach (object Value in Values) { HttpContext.Current.Response.Write(TypeCon.ToString(Value)); } }
        }

        /// <summary>
        /// Writes Hash.GetString(Key). Nothing is written when Hash is null.
        /// </summary>
        public static void PutHash(CHash Hash, string Key)
        {
            if (Hash != null) { HttpContext.Current.Response.Write(Hash.GetString(Key)); }
        }

        /// <summary>
        /// Like Put, but the values come from Hash. Each key is first resolved to its stored
        /// spelling with ContainsKey(..., true), so lookups ignore case, and the values fill {0},
        /// {1} and so on in key order. Without Format, each key's GetString text is written in
        /// turn.
        /// </summary>
        public static void PutHash(CHash Hash, string Format, params string[] Keys)
        {
            if (Hash != null)
            {
                if (!PageValidator.IsNull(Format))
                {
                    object[] Values = new object[Keys.Length];
                    for (int i = 0; i < Keys.Length; i++) { Values[i] = Hash[Hash.ContainsKey(Keys[i], true)]; }
                    HttpContext.Current.Response.Write(string.Format(Format, Values));
                }
                else { for (int i = 0; i < Keys.Length; i++) { HttpContext.Current.Response.Write(Hash.GetString(Keys[i])); } }
            }
        }

        /// <summary>
        /// Writes one value from the per-request Items hash, including built-in entries such as
        /// "_Url" or "_VerityId".
        /// </summary>
        public static void PutItems(string Key)
        { HttpContext.Current.Response.Write(Items.GetString(Key)); }

        /// <summary>
        /// Format variant over Items; keys are resolved without regard to case, as in PutHash.
        /// </summary>
        public static void PutItems(string Format, params string[] Keys)
        {
            CHash ConHash = Items;
            if (!PageValidator.IsNull(Format))
            {
                object[] Values = new object[Keys.Length];
                for (int i = 0; i < Keys.Length; i++) { Values[i] = ConHash[ConHash.ContainsKey(Keys[i], true)]; }
                HttpContext.Current.Response.Write(string.Format(Format, Values));
            }
            else { for (int i = 0; i < Keys.Length; i++) { HttpContext.Current.Response.Write(ConHash.GetString(Keys[i])); } }
        }

        /// <summary>
        /// Writes one value from Querys, which merges form and query-string values and builds a new
        /// hash on every read.
        /// </summary>
        public static void PutQuerys(string Key)
        { HttpContext.Current.Response.Write(Querys.GetString(Key)); }

        public static void PutQuerys(string Format, params string[] Keys)
        {
            // Querys is read once into ConHash, so all keys come from the same build.
            CHash ConHash = Querys;
            if (!PageValidator.IsNull(Format))
            {
                object[] Values = new object[Keys.Length];
                for (int i = 0; i < Keys.Length; i++) { Values[i] = ConHash[ConHash.ContainsKey(Keys[i], true)]; }
                HttpContext.Current.Response.Write(string.Format(Format, Values));
            }
            else { for (int i = 0; i < Keys.Length; i++) { HttpContext.Current.Response.Write(ConHash.GetString(Keys[i])); } }
        }

        /// <summary>
        /// Saves the uploaded file from form field PostedFile to FileName. Codes: 3 means no file
        /// or zero bytes; 2 means the target folder is missing, after the optional create; 1 means
        /// access was denied, with the system message; 0 means saved. Other exceptions from SaveAs
        /// are not caught.
        /// </summary>
        public static CResult SavePostedFile(string FileName, bool CreateDirectory, string PostedFile)
        {
            if (HttpContext.Current.Request.Files[PostedFile] == null || HttpContext.Current.Request.Files[PostedFile].InputStream == null || HttpContext.Current.Request.Files[PostedFile].InputStream.Length <= 0)
            { return new CResult(3, "提交了空文件，无法执行保存"); }
            else
            {
                // The folder is created only when CreateDirectory is true. The existence check
                // right after covers both cases.
                if (!Directory.Exists(Path.GetDirectoryName(FileName)) && CreateDirectory) { Directory.CreateDirectory(Path.GetDirectoryName(FileName)); }
                if (Directory.Exists(Path.GetDirectoryName(FileName)))
                {
                    try
                    {
                        HttpContext.Current.Request.Files[PostedFile].SaveAs(FileName);
                        return new CResult(0, "保存提交的文件成功");
                    }
                    catch (UnauthorizedAccessException ex) { return new CResult(1, ex.Message); }
                }
                else { return new CResult(2, "目标保存路径不存在或已删除"); }
            }
        }

        /// <summary>
        /// Saves one piece of a file that is sent in pieces into FileName + ".tmp", and renames it
        /// to FileName once the piece reaching Size arrives. Size is the full length, Position is
        /// this piece's offset and Block is the piece size. Codes: 5 empty piece; 4 folder missing;
        /// 3 Position beyond Size, with the temp file deleted; 2 no temp file; 1 piece stored, with
        /// progress text; 0 file complete.
        /// </summary>
        public static CResult SavePostedFile(string FileName, bool CreateDirectory, string PostedFile, long Size, long Position, int Block)
        {
            if (HttpContext.Current.Request.Files[PostedFile] == null || HttpContext.Current.Request.Files[PostedFile].InputStream == null || HttpContext.Current.Request.Files[PostedFile].InputStream.Length <= 0)
            { return new CResult(5, "提交了空数据，无法执行保存"); }
            else
            {
                string FilePath = FileName + ".tmp";
                // Only the first piece, at Position 0, prepares the folder and the temp file.
                // Append mode creates an empty file or leaves an existing one untouched. Later
                // pieces need the temp file to exist already and otherwise return 2.
                if (Position == 0)
                {
                    if (!Directory.Exists(Path.GetDirectoryName(FilePath)) && CreateDirectory) { Directory.CreateDirectory(Path.GetDirectoryName(FilePath)); }
                    if (!Directory.Exists(Path.GetDirectoryName(FilePath))) { return new CResult(4, "目标保存路径不存在或已删除"); }
                    FileStream DestStream = new FileStream(FilePath, FileMode.Append);
                    DestStream.Close();
                    DestStream.Dispose();
                }
                if (Position > Size)
                {
                    CFile.FileDelete(FilePath);
                    return new CResult(3, "提交的数据流超出文件范围");
                }
                else
                {
                    if (File.Exists(FilePath))
                    {
                        byte[] ByteArray = new byte[Block];
                        FileStream DestStream = new FileStream(FilePath, FileMode.Open, FileAccess.ReadWrite);
                        // A piece is written at its own offset when the file already reaches that
                        // offset, and appended at the end otherwise. A resent piece therefore
                        // overwrites its earlier copy.
                        if (DestStream.Length > Position) { DestStream.Position = Position; }
                        else { DestStream.Seek(0, SeekOrigin.End); }
                        // A single Read of at most Block bytes is made, and only the bytes
                        // actually read are written.
                        int ReadSize = HttpContext.Current.Request.Files[PostedFile].InputStream.Read(ByteArray, 0, ByteArray.Length);
                        DestStream.Write(ByteArray, 0, ReadSize);
                        DestStream.Close();
                        DestStream.Dispose();
                        // Completion is judged from Position + Block, not from the bytes read.
                        // With Size 1000 and Block 400, the pieces at 0 and 400 return 1, and the
                        // piece at 800 (800 + 400 ≥ 1000) renames the file and returns 0.
                        // File.Move throws if FileName already exists.
                        if (Position + Block >= Size)
                        {
                            File.Move(FilePath, FileName);
                            return new CResult(0, "保存数据流成功，文件已保存完毕");
                        }
                        else { return new CResult(1, "保存数据流成功，已写入文件 " + Utils.ToSize(Position + Block)); }
                    }
                    else { return new CResult(2, "保存数据流失败，无法写入流至文件"); }
                }
            }
        }

        /// <summary>
        /// Saves an uploaded image, optionally resized. The extension of the client's file name,
        /// lower-cased, is checked against the listed ones. Codes: 4 empty upload, 3 extension not
        /// in the list, 2 folder missing, 1 access denied, 0 saved.
        /// </summary>
        public static CResult SavePostedImage(string FileName, bool CreateDirectory, double Zoom, string PostedFile)
        {
            string ImageExts = ".jpeg,.jpg,.gif,.png,.bmp,.wmf";
            if (HttpContext.Current.Request.Files[PostedFile] == null || HttpContext.Current.Request.Files[PostedFile].InputStream == null || HttpContext.Current.Request.Files[PostedFile].InputStream.Length <= 0)
            { return new CResult(4, "提交了空文件，无法执行保存"); }
            else if (Array.IndexOf(ImageExts.Split(','), Path.GetExtension(HttpContext.Current.Request.Files[PostedFile].FileName).ToLower()) < 0)
            { return new CResult(3, "您提交的文件不是图片格式"); }
            else
            {
                if (!Directory.Exists(Path.GetDirectoryName(FileName)) && CreateDirectory) { Directory.CreateDirectory(Path.GetDirectoryName(FileName)); }
                if (Directory.Exists(Path.GetDirectoryName(FileName)))
                {
                    // Rewinds the stream to its start, so the whole upload is read into one array
                    // whatever its current position.
                    HttpContext.Current.Request.Files[PostedFile].InputStream.Seek(0, SeekOrigin.Begin);
                    byte[] ByteArray = new byte[HttpContext.Current.Request.Files[PostedFile].InputStream.Length];
                    HttpContext.Current.Request.Files[PostedFile].InputStream.Read(ByteArray, 0, (int)HttpContext.Current.Request.Files[PostedFile].InputStream.Length);
                    // A positive Zoom sends the bytes through CImage.ZoomImage and writes that
                    // output. A Zoom of zero or less writes the upload unchanged.
                    if (Zoom > 0)
                    {
                        byte[] Source = CImage.ZoomImage(ByteArray, Zoom);
                        try
                        {
                            File.WriteAllBytes(FileName, Source);
                            return new CResult(0, "保存提交的图片成功");
                        }
                        catch (UnauthorizedAccessException ex) { return new CResult(1, ex.Message); }
                        finally
                        {
                            // The finally block drops both array references after the write,
                            // whether the write succeeded or failed.
                            Source = null;
                            ByteArray = null;
                        }
                    }
                    else
                    {
                        try
                        {
                            File.WriteAllBytes(FileName, ByteArray);
                            return new CResult(0, "保存提交的图片成功");
                        }
                        catch (UnauthorizedAccessException ex) { return new CResult(1, ex.Message); }
                        finally { ByteArray = null; }
                    }
                }
                else { return new CResult(2, "目标保存路径不存在或已删除"); }
            }
        }

        /// <summary>
        /// Reads a Session value, ignoring case in the key; returns null when no key matches.
        /// </summary>
        public static object Session(string Key)
        {
            string KeyName = SessionContainsKey(Key);
            if (string.IsNullOrEmpty(KeyName)) { return null; }
            else { return HttpContext.Current.Session[KeyName]; }
        }
        /// <summary>
        /// Follows the same rules as the Application setter: null removes, an existing key keeps
        /// its stored spelling, and a new key is added as given.
        /// </summary>
        public static void Session(string Key, object Value)
        {
            string KeyName = SessionContainsKey(Key);
            if (Value == null) { HttpContext.Current.Session.Remove(KeyName); }
            else if (string.IsNullOrEmpty(KeyName)) { HttpContext.Current.Session.Add(Key, Value); }
            else { HttpContext.Current.Session[KeyName] = Value; }
        }

        /// <summary>
        /// Removes every value in the current session at once.
        /// </summary>
        public static void SessionClear()
        { HttpContext.Current.Session.Clear(); }

        /// <summary>
        /// Scans the session keys, ignoring case; string.Empty means no match.
        /// </summary>
        public static string SessionContainsKey(string KeyName)
        {
            foreach (string Key in HttpContext.Current.Session.Keys)
            { if (string.Compare(Key, KeyName, true) == 0) { return Key; } }
            return string.Empty;
        }

        /// <summary>
        /// Fills a token whose value came from the request, that is from the query string, the form
        /// or a cookie. The known type keywords go to the shared formatter. Anything else
        /// HTML-encodes the value's text before DefaultParse, so request text is inserted as
        /// literal text, not markup. Item, Session, Application, Hash and Bind tokens skip this
        /// encoding.
        /// </summary>
        private static void RequestParse(ref StringBuilder Content, string Match, string[] Params, object Value)
        {
            switch (StringHelper.SubString(Params, 1).Trim().ToUpper())
            {
                case "INT":
                case "LONG":
                case "DOUBLE":
                case "DATETIME":
                case "HTML":
                case "TEXT":
                case "SIZE":
                case "TIMESPAN": TemplateParse(ref Content, Match, Params, Value); break;
                default: Content.Replace(Match, DefaultParse(Params, PageValidator.IsNull(Value) ? Value : HttpUtility.HtmlEncode(TypeCon.ToString(Value)))); break;
            }
        }

        /// <summary>
        /// Formatter for SIZE. The value, read as a long, goes through Utils.ToSize, and the result
        /// can be wrapped in the third part as a string.Format pattern such as "({0})".
        /// </summary>
        private static string SizeParse(string[] Params, object Value)
        {
            if (PageValidator.IsNull(Value)) { return string.Empty; }
            else if (Params.Length > 2) { return string.Format(Params[2], Utils.ToSize(TypeCon.ToLong(Value))); }
            else { return Utils.ToSize(TypeCon.ToLong(Value)); }
        }

        /// <summary>
        /// Fills the request-wide tokens in a fixed order. &lt;$~$&gt; becomes the application's
        /// virtual path, e.g. "/app/". Then come the Query, Item, Session, Application and Cookie
        /// tokens. Each token has the form "&lt;$ Source[Key|Type|Format] $&gt;" with parts split
        /// on "|". The key is looked up ignoring case, and a token whose key is missing stays in
        /// the text unchanged. Content.Replace swaps every copy of a matched token at once.
        /// </summary>
        private static void TemplateParse(ref StringBuilder Content)
        {
            if (Content != null)
            {
                string[] Params;
                string KeyName;
                string ConPath = Virtual;
                CHash HashItems;
                foreach (Match Match in GetMatches(Content.ToString(), @"<\$\s*(?<Path>~)\s*\$>"))
                { Content.Replace(Match.Value, ConPath); }
                // Querys is built once here and reused for every Query token.
                CHash HashQuerys = Querys;
                foreach (Match Match in GetMatches(Content.ToString(), @"<\$\s*Query\[(?<Param>.*?)\]\s*\$>"))
                {
                    Params = StringHelper.GetStrings(Match.Groups["Param"].Value, "|");
                    KeyName = HashQuerys.ContainsKey(StringHelper.SubString(Params, 0).Trim(), true);
                    if (!string.IsNullOrEmpty(KeyName)) { RequestParse(ref Content, Match.Value, Params, HashQuerys[KeyName]); }
                }
                // Reading Items may create the per-request hash with its built-in values; tokens
                // such as <$ Item[_Path] $> depend on that.
                HashItems = Items;
                foreach (Match Match in GetMatches(Content.ToString(), @"<\$\s*Item\[(?<Param>.*?)\]\s*\$>"))
                {
                    Params = StringHelper.GetStrings(Match.Groups["Param"].Value, "|");
                    KeyName = HashItems.ContainsKey(StringHelper.SubString(Params, 0).Trim(), true);
                    if (!string.IsNullOrEmpty(KeyName)) { TemplateParse(ref Content, Match.Value, Params, HashItems[KeyName]); }
                }
                foreach (Match Match in GetMatches(Content.ToString(), @"<\$\s*Session\[(?<Param>.*?)\]\s*\$>"))
                {
                    Params = StringHelper.GetStrings(Match.Groups["Param"].Value, "|");
                    KeyName = SessionContainsKey(StringHelper.SubString(Params, 0).Trim());
                    // Session(KeyName) runs the lookup again, but KeyName already has the stored
                    // spelling, so it finds the same entry.
                    if (!string.IsNullOrEmpty(KeyName)) { TemplateParse(ref Content, Match.Value, Params, Session(KeyName)); }
                }
                foreach (Match Match in GetMatches(Content.ToString(), @"<\$\s*Application\[(?<Param>.*?)\]\s*\$>"))
                {
                    Params = StringHelper.GetStrings(Match.Groups["Param"].Value, "|");
                    KeyName = ApplicationContainsKey(StringHelper.SubString(Params, 0).Trim());
                    if (!string.IsNullOrEmpty(KeyName)) { TemplateParse(ref Content, Match.Value, Params, Application(KeyName)); }
                }
                foreach (Match Match in GetMatches(Content.ToString(), @"<\$\s*Cookie\[(?<Param>.*?)\]\s*\$>"))
                {
                    Params = StringHelper.GetStrings(Match.Groups["Param"].Value, "|");
                    KeyName = CookieContainsKey(StringHelper.SubString(Params, 0).Trim());
                    // Cookie values, like Query values, go through RequestParse and are
                    // HTML-encoded in the default case.
                    if (!string.IsNullOrEmpty(KeyName)) { RequestParse(ref Content, Match.Value, Params, Cookie(KeyName)); }
                }
            }
        }

        /// <summary>
        /// Fills &lt;$ Hash[Key|Type|Format] $&gt; tokens from the given hash. Does nothing when
        /// Content or Hash is null, and leaves tokens for missing keys in place.
        /// </summary>
        private static void TemplateParse(ref StringBuilder Content, CHash Hash)
        {
            if (Content != null && Hash != null)
            {
                string[] Params;
                string KeyName;
                foreach (Match Match in GetMatches(Content.ToString(), @"<\$\s*Hash\[(?<Param>.*?)\]\s*\$>"))
                {
                    Params = StringHelper.GetStrings(Match.Groups["Param"].Value, "|");
                    KeyName = Hash.ContainsKey(StringHelper.SubString(Params, 0).Trim(), true);
                    if (Hash != null && !string.IsNullOrEmpty(KeyName)) { TemplateParse(ref Content, Match.Value, Params, Hash[KeyName]); }
                }
            }
        }

        /// <summary>
        /// Fills &lt;$ Bind[Column|Type|Format] $&gt; tokens from row Index of Table. An index
        /// outside 0..Count−1, or a null row, leaves the text unchanged. Table itself must not be
        /// null.
        /// </summary>
        private static void TemplateParse(ref StringBuilder Content, CTable Table, int Index)
        {
            if (Content != null && Table.Count > Index && Index >= 0 && Table[Index] != null)
            {
                string[] Params;
                string KeyName;
                foreach (Match Match in GetMatches(Content.ToString(), @"<\$\s*Bind\[(?<Param>.*?)\]\s*\$>"))
                {
                    Params = StringHelper.GetStrings(Match.Groups["Param"].Value, "|");
                    KeyName = Table[Index].ContainsKey(StringHelper.SubString(Params, 0).Trim(), true);
                    // The name "_Index", matched case-sensitively and used only when the row has
                    // no such column, gives the 1-based row position: row 0 renders "1", and a
                    // second part can format it, as in DefaultParse.
                    if (!string.IsNullOrEmpty(KeyName)) { TemplateParse(ref Content, Match.Value, Params, Table[Index][KeyName]); }
                    else if (StringHelper.SubString(Params, 0).Trim().Equals("_Index")) { Content.Replace(Match.Value, DefaultParse(Params, Index + 1)); }
                }
            }
        }

        /// <summary>
        /// Picks the formatter from the second token part, trimmed and upper-cased: INT, LONG,
        /// DOUBLE, DATETIME, HTML, TEXT, SIZE or TIMESPAN. Any other text, or no second part, goes
        /// to DefaultParse, which then treats that part as a format pattern.
        /// </summary>
        private static void TemplateParse(ref StringBuilder Content, string Match, string[] Params, Object Value)
        {
            switch (StringHelper.SubString(Params, 1).Trim().ToUpper())
            {
                case "INT": Content.Replace(Match, IntParse(Params, Value)); break;
                case "LONG": Content.Replace(Match, LongParse(Params, Value)); break;
                case "DOUBLE": Content.Replace(Match, DoubleParse(Params, Value)); break;
                case "DATETIME": Content.Replace(Match, DateTimeParse(Params, Value)); break;
                case "HTML": Content.Replace(Match, HTMLParse(Params, Value)); break;
                case "TEXT": Content.Replace(Match, TextParse(Params, Value)); break;
                case "SIZE": Content.Replace(Match, SizeParse(Params, Value)); break;
                case "TIMESPAN": Content.Replace(Match, TimeSpanParse(Params, Value)); break;
                default: Content.Replace(Match, DefaultParse(Params, Value)); break;
            }
        }

        /// <summary>
        /// Formatter for TEXT. The conversion is done by StringHelper.ToText on the value's text.
        /// </summary>
        private static string TextParse(string[] Params, object Value)
        {
            if (PageValidator.IsNull(Value)) { return string.Empty; }
            else { return StringHelper.ToText(TypeCon.ToString(Value)); }
        }

        /// <summary>
        /// Formatter for TIMESPAN. The value is converted to a date and passed to DTime.ToTimeSpan,
        /// and the result can be wrapped in the third part as a format pattern.
        /// </summary>
        private static string TimeSpanParse(string[] Params, object Value)
        {
            if (PageValidator.IsNull(Value)) { return string.Empty; }
            else if (Params.Length > 2) { return string.Format(Params[2], DTime.ToTimeSpan(TypeCon.CDate(Value))); }
            else { return DTime.ToTimeSpan(TypeCon.CDate(Value)); }
        }

        /// <summary>
        /// Issues a token from the current time, as DateTime.Now.ToString() writes it in the
        /// current culture, passed through MD5.Encrypt. The overload below reads it back.
        /// </summary>
        public static string VerityId()
        { return MD5.Encrypt(DateTime.Now.ToString(), null); }

        /// <summary>
        /// Accepts a token from VerityId() for Minutes minutes after it was issued. A token issued
        /// at 10:00 with Minutes 30 passes until 10:30 and fails after that. An empty token fails
        /// at once.
        /// </summary>
        public static bool VerityId(string VerityId, int Minutes)
        {
            if (PageValidator.IsNull(VerityId)) { return false; }
            else
            {
                // The default passed to CDate lies Minutes + 10 minutes in the past. Adding
                // Minutes still leaves it 10 minutes before now, so the check below returns false
                // for it.
                DateTime ConTime = TypeCon.CDate(MD5.Decrypt(VerityId, null), DateTime.Now.AddMinutes(-(Minutes + 10))).Value;
                if (DateTime.Now > ConTime.AddMinutes(Minutes)) { return false; }
                else { return true; }
            }
        }
        #endregion

        #region 属性

        /// <summary>
        /// The Argument of the caller's per-IP thread, or null when that slot is empty.
        /// </summary>
        public static object CurrentThreadArgument
        {
            get
            {
                if (HttpContext.Current.Application["WebThread_" + BrowserDep.GetBrowserIP()] != null)
                {
                    CThread ConThread = (CThread)HttpContext.Current.Application["WebThread_" + BrowserDep.GetBrowserIP()];
                    return ConThread.Argument;
                }
                else { return null; }
            }
        }

        /// <summary>
        /// Maps the per-IP thread onto CThread.ThreadState. Background is masked off first, so a
        /// sleeping background thread is judged by WaitSleepJoin alone. Stopping or stopped gives
        /// Stoped. Running, waiting, suspended or not yet started gives Running. An empty slot or
        /// any other combination gives None.
        /// </summary>
        public static CThread.ThreadState CurrentThreadState
        {
            get
            {
                if (HttpContext.Current.Application["WebThread_" + BrowserDep.GetBrowserIP()] != null)
                {
                    CThread ConThread = (CThread)HttpContext.Current.Application["WebThread_" + BrowserDep.GetBrowserIP()];
                    switch (ConThread.MainThread.ThreadState & ~ThreadState.Background)
                    {
                        case ThreadState.AbortRequested:
                        case ThreadState.Aborted:
                        case ThreadState.StopRequested:
                        case ThreadState.Stopped:
                            return CThread.ThreadState.Stoped;
                        case ThreadState.Running:
                        case ThreadState.Suspended:
                        case ThreadState.SuspendRequested:
                        case ThreadState.Background:
                        case ThreadState.Unstarted:
                        case ThreadState.WaitSleepJoin:
                            return CThread.ThreadState.Running;
                        default: return CThread.ThreadState.None;
                    }
                }
                else { return CThread.ThreadState.None; }
            }
        }

        /// <summary>
        /// The host name from SERVER_NAME. A ":" and the port are appended unless the port is
        /// missing, empty or 80, e.g. "host:8080"; port 443 is appended as well.
        /// </summary>
        public static string Domain
        {
            get
            {
                if (HttpContext.Current.Request.ServerVariables["SERVER_PORT"] == null || HttpContext.Current.Request.ServerVariables["SERVER_PORT"] == "" || HttpContext.Current.Request.ServerVariables["SERVER_PORT"] == "80")
                { return HttpContext.Current.Request.ServerVariables["SERVER_NAME"]; }
                else { return HttpContext.Current.Request.ServerVariables["SERVER_NAME"] + ":" + HttpContext.Current.Request.ServerVariables["SERVER_PORT"]; }
            }
        }

        /// <summary>
        /// The Argument of the global thread, or null when the global slot is empty.
        /// </summary>
        public static object GlobalThreadArgument
        {
            get
            {
                if (HttpContext.Current.Application["WebThread_Global"] != null)
                {
                    CThread ConThread = (CThread)HttpContext.Current.Application["WebThread_Global"];
                    return ConThread.Argument;
                }
                else { return null; }
            }
        }

        /// <summary>
        /// Same mapping as CurrentThreadState, but Background is not masked off, so a combined
        /// state such as Background plus WaitSleepJoin falls to None.
        /// </summary>
        public static CThread.ThreadState GlobalThreadState
        {
            get
            {
                if (HttpContext.Current.Application["WebThread_Global"] != null)
                {
                    CThread ConThread = (CThread)HttpContext.Current.Application["WebThread_Global"];
                    switch (ConThread.MainThread.ThreadState)
                    {
                        case ThreadState.AbortRequested:
                        case ThreadState.Aborted:
                        case ThreadState.StopRequested:
                        case ThreadState.Stopped:
                            return CThread.ThreadState.Stoped;
                        case ThreadState.Running:
                        case ThreadState.Suspended:
                        case ThreadState.SuspendRequested:
                        case ThreadState.Background:
                        case ThreadState.Unstarted:
                        case ThreadState.WaitSleepJoin:
                            return CThread.ThreadState.Running;
                        default: return CThread.ThreadState.None;
                    }
                }
                else { return CThread.ThreadState.None; }
            }
        }

        public static string Http
        {
            get
            {
                if (HttpContext.Current.Request.ServerVariables["HTTPS"].ToLower() == "on") { return "https://"; }
                else { return "http://"; }
            }
        }

        /// <summary>
        /// Built once per request and cached in HttpContext.Items["__ContextHash"], so later reads
        /// and AddItems share the same instance. The first read seeds "_Http", "_Domain", "_Path"
        /// (the virtual path), "_Page", "_Url", "_Address" (the client address), "_Physical" and a
        /// fresh "_VerityId" token.
        /// </summary>
        public static CHash Items
        {
            get
            {
                if (HttpContext.Current.Items["__ContextHash"] == null)
                {
                    CHash ConHash = new CHash();
                    string Http = ConHash.ContainsKey("_Http", true);
                    string Domain = ConHash.ContainsKey("_Domain", true);
                    string Path = ConHash.ContainsKey("_Path", true);
                    string Page = ConHash.ContainsKey("_Page", true);
                    string Url = ConHash.ContainsKey("_Url", true);
                    string Address = ConHash.ContainsKey("_Address", true);
                    string Physical = ConHash.ContainsKey("_Physical", true);
                    string VerityId = ConHash.ContainsKey("_VerityId", true);
                    if (string.IsNullOrEmpty(Http)) { ConHash.Add("_Http", Current.Http); }
                    else { ConHash[Http] = Current.Http; }
                    if (string.IsNullOrEmpty(Domain)) { ConHash.Add("_Domain", Current.Domain); }
                    else { ConHash[Domain] = Current.Domain; }
                    if (string.IsNullOrEmpty(Path)) { ConHash.Add("_Path", Current.Virtual); }
                    else { ConHash[Path] = Current.Virtual; }
                    if (string.IsNullOrEmpty(Page)) { ConHash.Add("_Page", Current.Page); }
                    else { ConHash[Page] = Current.Page; }
                    if (string.IsNullOrEmpty(Url)) { ConHash.Add("_Url", Current.Url); }
                    else { ConHash[Url] = Current.Url; }
                    if (string.IsNullOrEmpty(Address)) { ConHash.Add("_Address", Current.UserAddress); }
                    else { ConHash[Address] = Current.UserAddress; }
                    if (string.IsNullOrEmpty(Physical)) { ConHash.Add("_Physical", Current.PhysicalPath); }
                    else { ConHash[Physical] = Current.PhysicalPath; }
                    if (string.IsNullOrEmpty(VerityId)) { ConHash.Add("_VerityId", Current.VerityId()); }
                    else { ConHash[VerityId] = Current.VerityId(); }
                    // The hash is stored before returning, so every later read in this request
                    // skips the build.
                    HttpContext.Current.Items["__ContextHash"] = ConHash;
                    return ConHash;
                }
                else { return (CHash)HttpContext.Current.Items["__ContextHash"]; }
            }
        }

        /// <summary>
        /// The URL server variable: the requested path without the query string, e.g.
        /// "/app/list.aspx".
        /// </summary>
        public static string Page
        { get { return HttpContext.Current.Request.ServerVariables["URL"]; } }

        /// <summary>
        /// APPL_PHYSICAL_PATH with a trailing backslash added when missing, so a relative file name
        /// can be appended directly.
        /// </summary>
        public static string PhysicalPath
        {
            get
            {
                string ConPath = HttpContext.Current.Request.ServerVariables["APPL_PHYSICAL_PATH"];
                if (!ConPath.EndsWith(@"\")) { ConPath = ConPath + @"\"; }
                return ConPath;
            }
        }

        /// <summary>
        /// Merges Request.Form and then Request.QueryString into a new hash on every read. A
        /// query-string key that matches a form key without regard to case overwrites the form
        /// value and keeps the form key's spelling.
        /// </summary>
        public static CHash Querys
        {
            get
            {
                string KeyName;
                CHash ConHash = new CHash();
                foreach (string Key in HttpContext.Current.Request.Form.AllKeys)
                {
                    KeyName = ConHash.ContainsKey(Key, true);
                    if (string.IsNullOrEmpty(KeyName)) { ConHash.Add(Key, HttpContext.Current.Request.Form[Key]); }
                    else { ConHash[KeyName] = HttpContext.Current.Request.Form[Key]; }
                }
                foreach (string Key in HttpContext.Current.Request.QueryString.AllKeys)
                {
                    KeyName = ConHash.ContainsKey(Key, true);
                    if (string.IsNullOrEmpty(KeyName)) { ConHash.Add(Key, HttpContext.Current.Request.QueryString[Key]); }
                    else { ConHash[KeyName] = HttpContext.Current.Request.QueryString[Key]; }
                }
                return ConHash;
            }
        }

        /// <summary>
        /// The path, then "?", then the raw query string; the "?" is present even when the query
        /// string is empty.
        /// </summary>
        public static string Url
        { get { return HttpContext.Current.Request.ServerVariables["URL"] + "?" + HttpContext.Current.Request.ServerVariables["QUERY_STRING"]; } }

        /// <summary>
        /// The client address: the X-Forwarded-For header value as received when it is present and
        /// non-empty, and REMOTE_ADDR otherwise.
        /// </summary>
        public static string UserAddress
        {
            get
            {
                if (HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] == null || HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] == "")
                { return HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"]; }
                else { return HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"]; }
            }
        }

        /// <summary>
        /// The application virtual path with a trailing "/": "/" stays "/" and "/app" becomes
        /// "/app/".
        /// </summary>
        public static string Virtual
        {
            get
            {
                if (HttpContext.Current.Request.ApplicationPath != null && HttpContext.Current.Request.ApplicationPath.EndsWith("/")) { return HttpContext.Current.Request.ApplicationPath; }
                else { return HttpContext.Current.Request.ApplicationPath + "/"; }
            }
        }
        #endregion
    }
}
