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
    /// The site as a user reaches it: a copy of PRINOFEN/src started by start.sh on a free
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
            Copy(Path.Combine(repo, "PRINOFEN/src"), Root);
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

        /// <summary>The parent shown on a category edit page, in its label or its read-only box.</summary>
        public static void ParentNameIs(string name, string page)
        {
            Assert.Matches("ClassParentName\">" + name + "<|value=\"" + name + "\"[^>]*ClassParentName", page);
        }

        public string Scalar(string sql, params object[] args)
        {
            return Query(sql, args).FirstOrDefault();
        }

        /// <summary>Inserts a row and returns its ID.</summary>
        public string Insert(string sql, params object[] args)
        {
            return Scalar(sql + "; SELECT last_insert_rowid()", args);
        }

        /// <summary>The ClassOrder (or EnClassOrder, en = "En") of a row of a class table.</summary>
        public int ClassOrder(string table, string en, string id)
        {
            return int.Parse(Scalar("SELECT " + en + "ClassOrder FROM " + table + " WHERE ID=@p0", id));
        }

        /// <summary>
        /// The class and about lists are cached without expiry, so rows seeded straight into the
        /// database are seen only after the application restarts (a Web.config change): restarts
        /// it and waits until the page shows the text.
        /// </summary>
        public string AfterRestart(string path, string text)
        {
            File.SetLastWriteTimeUtc(Path.Combine(Root, "Web.config"), DateTime.UtcNow);
            string body = "";
            for (int i = 0; i < 60 && !body.Contains(text); i++)
            {
                System.Threading.Thread.Sleep(1000);
                body = Get(path).Body;
            }
            return body;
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
            // as DelData does, a delete link gets the DelToken that the admin pages carry
            if (path.Contains("CMD=Delete"))
                path += "&Token=" + Regex.Match(Send(new HttpRequestMessage(HttpMethod.Get, Url("/Admin/UploadPic.aspx"))).Body, "DelToken='([^']*)'").Groups[1].Value;
            return Send(new HttpRequestMessage(HttpMethod.Get, Url(path)));
        }

        public Response Post(string path, HttpContent content)
        {
            return Send(new HttpRequestMessage(HttpMethod.Post, Url(path)) { Content = content });
        }

        /// <summary>Posts a form of the given fields (name, value, name, value...).</summary>
        public Response Post(string path, params string[] nameValues)
        {
            return Post(path, Form(new Dictionary<string, string>(), nameValues));
        }

        private static HttpContent Form(Dictionary<string, string> form, string[] nameValues)
        {
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                form[nameValues[i]] = nameValues[i + 1];
            return new FormUrlEncodedContent(form);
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
            return Post(path, Form(form, nameValues));
        }

        /// <summary>
        /// Posts an admin add-class form (the page with its query string) and returns the new
        /// class's ID from its table.
        /// </summary>
        public string AddClass(string page, string table, string nameColumn, string name)
        {
            Assert.Contains("Flag=1", PostBack(page, "ctl00$ContentPlaceHolder1$ClassName_Input", name, "ctl00$ContentPlaceHolder1$Button1", "x").Location);
            return site.Scalar("SELECT ID FROM " + table + " WHERE " + nameColumn + "=@p0", name);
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
