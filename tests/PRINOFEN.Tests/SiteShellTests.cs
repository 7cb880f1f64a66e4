/*
 * Each test drives the shared Site through Browser objects of its own, so one test's cookies never
 * reach another's. Login is tested by posting the real Web Forms login page back. Access to the
 * admin shell is tested with admin cookies that Browser.AdminLogin builds, first correctly and
 * then with a wrong hash, a wrong User-Agent, an unencrypted value or no cookie at all. The cache
 * clear is called both through its page and through the AjaxPro handler with a raw HttpClient.
 */
using System.Net.Http;
using Xunit;

namespace PRINOFEN.Tests
{
    /// <summary>Admin login and logout, the admin shell (frameset, menu, dashboard) and the cache clear.</summary>
    [Collection("Site")]
    public class SiteShellTests
    {
        private readonly Site site;

        /// <summary>
        /// xUnit passes in the single Site fixture of the "Site" collection.
        /// </summary>
        public SiteShellTests(Site site)
        {
            this.site = site;
        }

        /// <summary>Posts the login form with the right password and the given captcha; answers the message page the login sends to.</summary>
        private static string Login(Browser b, string code)
        {
            // PostBack first GETs the page, so its hidden fields such as __VIEWSTATE go back with
            // the form. The btSub value is what makes the page treat the post as the button click.
            Response r = b.PostBack("/Login/Login.aspx", "AdminName", "admin", "Password", "admin", "CheckCode", code, "btSub", "登 录");
            Assert.Equal(302, r.Status);
            // Both captcha failures send a Flag=0 redirect to the message page.
            Assert.StartsWith("/admin/Msg.aspx?Flag=0", r.Location);
            // The Browser does not follow redirects, so the message page is fetched by hand.
            return b.Get(r.Location).Body;
        }

        [Fact]
        public void LoginRefusesAMissingOrWrongCaptcha()
        {
            Browser b = site.Browser();
            Assert.Contains("验证码已失效", Login(b, "abcd")); // no captcha drawn for this session yet
            Assert.Contains("PNG", b.Get("/Common/VerifyCode.aspx").Body); // draws the captcha into the session
            string msg = Login(b, "wrong"); // five letters never match the four of the captcha
            Assert.Contains("验证码输入错误", msg);
            Assert.Contains("操作失败", msg);
            // A refused login sets no admin cookie.
            Assert.Null(b.Cookie("GALVATRA_Admin"));
        }

        [Fact]
        public void ShellOpensForTheAdminOnlyAndLogoutEndsIt()
        {
            Browser admin = site.Browser(admin: true);
            string frames = admin.Get("/Admin/Default.aspx").Body;
            Assert.Contains("name=\"mainbody\"", frames);
            Assert.Contains("PRINOFEN.Web.BasicPage", frames); // the AjaxPro proxy of ClearCache
            Assert.Contains("zh/New/News.aspx", admin.Get("/Admin/Menu.aspx").Body);
            Assert.Contains("服务器支持", admin.Get("/Admin/right.aspx").Body);

            Browser forged = site.Browser();
            forged.AdminLogin(1, "admin", "not-the-hash", 1);
            // The refusal shows in the page body, which points to the login page; it is not a
            // Location header.
            Assert.Contains("Login/Login.aspx", forged.Get("/Admin/Default.aspx").Body);
            Browser otherAgent = site.Browser(); // the right values, sealed for another browser
            // The cookie's encryption key is the MD5 of Passwordkey plus the agent. A different
            // agent gives a different key, so the values no longer decrypt to the right ones.
            otherAgent.AdminLogin(1, "admin", "21232f297a57a5a743894a0e4a801fc3", 1, "Another-Browser/2.0");
            Assert.Contains("Login/Login.aspx", otherAgent.Get("/Admin/Default.aspx").Body);
            Assert.Contains("Login/Login.aspx", site.Get("/Admin/Default.aspx").Body);
            using (HttpClient raw = new HttpClient())
            {
                HttpRequestMessage m = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1:" + site.Port + "/Admin/Default.aspx");
                // The value is not encrypted at all. The page must still refuse and must not send
                // the frameset.
                m.Headers.Add("Cookie", "GALVATRA_Admin=unknown");
                string body = raw.SendAsync(m).Result.Content.ReadAsStringAsync().Result;
                Assert.Contains("Login/Login.aspx", body);
                Assert.DoesNotContain("mainbody", body);
            }

            Response logout = admin.Get("/Login/checkout.aspx");
            // Logout answers with a redirect to the login page and clears the cookie.
            Assert.Equal("/Login/Login.aspx", logout.Location);
            Assert.Null(admin.Cookie("GALVATRA_Admin"));
            Assert.DoesNotContain("mainbody", admin.Get("/Admin/Default.aspx").Body);
        }

        [Fact]
        public void CacheIsClearedByPageAndByAjax()
        {
            // This is a fresh browser with no admin cookie.
            Response page = site.Get("/Admin/ClearCache.aspx");
            Assert.Equal(200, page.Status);
            Assert.Contains("缓存已清除", page.Body);
            using (HttpClient raw = new HttpClient())
            {
                // The URL names the type and its assembly, and the X-AjaxPro-Method header chooses
                // the method. "{}" passes no arguments, and the call answers with the JSON text
                // null.
                HttpRequestMessage m = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1:" + site.Port + "/ajaxpro/PRINOFEN.Web.BasicPage,PRINOFEN.Web.ashx") { Content = new StringContent("{}") };
                m.Headers.Add("X-AjaxPro-Method", "ClearCache");
                HttpResponseMessage r = raw.SendAsync(m).Result;
                Assert.Equal(200, (int)r.StatusCode);
                Assert.Equal("null", r.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
