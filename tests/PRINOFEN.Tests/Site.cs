using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using GALVATRA.Caches;
using GALVATRA.Common;
using Mono.Data.Sqlite;
using Xunit;

namespace PRINOFEN.Tests
{
    /// <summary>
    /// The site as a user reaches it: a copy of 007_PRINOFEN/src started by start.sh on a free
    /// port with a fresh database, driven over HTTP. Shared by every test of the "Site" collection.
    /// </summary>
    public class Site : IDisposable
    {
        public const string UserAgent = "PRINOFEN-Tests/1.0";
        public readonly string Root = Path.Combine(Path.GetTempPath(), "prinofen-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        private readonly string repo;

        public Site() : this(Repo()) { }

        private Site(string repo)
        {
            this.repo = repo;
            Copy(Path.Combine(repo, "007_PRINOFEN/src"), Root);
            File.Delete(Path.Combine(Root, "App_Data/ybbqycms.mdb"));
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Run(Path.Combine(repo, "start.sh"), Port + " \"" + Root + "\"");
            for (int i = 0; i < 120; i++)
            {
                try { if (Get("/Login/Login.aspx").Status == 200) return; } catch (Exception) { }
                System.Threading.Thread.Sleep(500);
            }
        }

        private static string Repo([CallerFilePath] string here = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "../.."));
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string d in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(to + d.Substring(from.Length));
            foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                File.Copy(f, to + f.Substring(from.Length));
        }

        private static void Run(string script, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("bash", "\"" + script + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
        }

        public void Dispose()
        {
            Run(Path.Combine(repo, "start.sh"), "stop " + Port);
            try { Directory.Delete(Root, true); } catch (Exception) { }
        }

        /// <summary>A browser of its own: cookies kept, redirects not followed.</summary>
        public Browser Browser(bool admin = false)
        {
            Browser b = new Browser(this);
            if (admin)
                b.AdminLogin(1, "admin", "21232f297a57a5a743894a0e4a801fc3", 1);
            return b;
        }

        public Response Get(string path)
        {
            return Browser().Get(path);
        }

        /// <summary>The configured cookie key of config/site.config, as SetLoginState uses it.</summary>
        public string Passwordkey
        {
            get { return XDocument.Load(Path.Combine(Root, "config/site.config")).Descendants("Passwordkey").First().Value; }
        }

        /// <summary>Runs a query on the site's database and returns the first column of each row.</summary>
        public List<string> Query(string sql, params object[] args)
        {
            List<string> rows = new List<string>();
            using (SqliteConnection c = new SqliteConnection("Data Source=" + Path.Combine(Root, "App_Data/ybbqycms.mdb")))
            {
                c.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, c))
                {
                    for (int i = 0; i < args.Length; i++)
                        cmd.Parameters.AddWithValue("@p" + i, args[i]);
                    using (SqliteDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                            rows.Add(r.IsDBNull(0) ? null : Convert.ToString(r.GetValue(0)));
                }
            }
            return rows;
        }

        public string Scalar(string sql, params object[] args)
        {
            return Query(sql, args).FirstOrDefault();
        }
    }

    public class Response
    {
        public int Status;
        public string Body;
        public string Location;
    }

    public class Browser
    {
        private readonly Site site;
        private readonly CookieContainer cookies = new CookieContainer();
        private readonly HttpClient client;

        public Browser(Site site)
        {
            this.site = site;
            client = new HttpClient(new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = false });
            client.DefaultRequestHeaders.UserAgent.ParseAdd(Site.UserAgent);
            client.Timeout = TimeSpan.FromSeconds(120);
        }

        private Uri Url(string path)
        {
            return new Uri("http://127.0.0.1:" + site.Port + path);
        }

        /// <summary>
        /// Sets the admin cookie as GALVATRA_Admin.SetLoginState writes it, sealed for the given
        /// User-Agent (this browser's by default).
        /// </summary>
        public void AdminLogin(int id, string user, string passHash, int role, string agent = Site.UserAgent)
        {
            string key = BUtils.MD5(site.Passwordkey + agent);
            string value = "Id=" + id + "&Admin=" + BUtils.Encrypt(DataSecurity.UrlEncodes(user), key) + "&AdminFlag=" + role + "&AdminPass=" + BUtils.Encrypt(DataSecurity.UrlEncodes(passHash), key);
            cookies.Add(Url("/"), new Cookie("GALVATRA_Admin", value, "/"));
        }

        public string Cookie(string name)
        {
            Cookie c = cookies.GetCookies(Url("/"))[name];
            return c == null ? null : c.Value;
        }

        private Response Send(HttpRequestMessage m)
        {
            HttpResponseMessage r = client.SendAsync(m).Result;
            return new Response { Status = (int)r.StatusCode, Body = r.Content.ReadAsStringAsync().Result, Location = r.Headers.Location == null ? null : r.Headers.Location.ToString() };
        }

        public Response Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, Url(path)));
        }

        public Response Post(string path, IEnumerable<KeyValuePair<string, string>> fields)
        {
            return Send(new HttpRequestMessage(HttpMethod.Post, Url(path)) { Content = new FormUrlEncodedContent(fields) });
        }

        /// <summary>
        /// Gets a Web Forms page and posts it back with its hidden fields (__VIEWSTATE and so on),
        /// the given fields added or replaced.
        /// </summary>
        public Response PostBack(string path, params string[] nameValues)
        {
            Response page = Get(path);
            Assert.Equal(200, page.Status);
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page.Body, "<input[^>]*type=\"hidden\"[^>]*>", RegexOptions.IgnoreCase))
            {
                Match n = Regex.Match(m.Value, "name=\"([^\"]*)\"");
                Match v = Regex.Match(m.Value, "value=\"([^\"]*)\"");
                if (n.Success)
                    form[n.Groups[1].Value] = v.Success ? WebUtility.HtmlDecode(v.Groups[1].Value) : "";
            }
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                form[nameValues[i]] = nameValues[i + 1];
            return Post(path, form);
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    /// <summary>
    /// The front-end tests restart their site to see rows they put in the database: each class
    /// has a site of its own.
    /// </summary>
    [CollectionDefinition("FrontCatalog")]
    public class FrontCatalogCollection : ICollectionFixture<Site> { }

    [CollectionDefinition("FrontGuestbook")]
    public class FrontGuestbookCollection : ICollectionFixture<Site> { }
}
