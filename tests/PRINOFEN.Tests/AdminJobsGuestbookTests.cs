/*
 * Drives the admin pages for job postings, job applications and guestbook comments through form
 * postbacks, then checks each outcome in the database. The job tests run once against the Chinese
 * pages and tables and once against the English ones; each theory row supplies the list page, the
 * form or view page and the table names. A redirect whose Location holds Flag=1 marks a successful
 * save or delete.
 */
using Xunit;

namespace PRINOFEN.Tests
{
    /// <summary>Job postings, job applications and the guestbook (zh and en).</summary>
    [Collection("Site")]
    public class AdminJobsGuestbookTests
    {
        /// <summary>
        /// ASP.NET name prefix for controls inside the master page's ContentPlaceHolder1; plain
        /// inputs such as CheckBox are posted without it.
        /// </summary>
        private const string P = "ctl00$ContentPlaceHolder1$";
        private readonly Site site;
        private readonly Browser admin;

        public AdminJobsGuestbookTests(Site site)
        {
            this.site = site;
            // xUnit builds a new instance for each test, so every test gets its own logged-in
            // admin session.
            admin = site.Browser(admin: true);
        }

        [Theory]
        [InlineData("/Admin/zh/Jobs/job.aspx", "/Admin/zh/Jobs/AdminJobManager.aspx", "Jobs")]
        [InlineData("/Admin/en/Jobs/EnJob.aspx", "/Admin/en/Jobs/EnAdminJobManager.aspx", "EnJobs")]
        public void JobsAreAddedListedEditedAndDeleted(string list, string form, string table)
        {
            // The name carries the table, so the Chinese and English runs each look up only their
            // own row.
            string name = "J12" + table;
            Assert.Contains("Flag=1", admin.PostBack(form + "?CMD=New", P + "JobPosition_Input", name, P + "JobNumber_Input", "3", P + "JobContent_Input", "<p>duty</p>", P + "Button1", "x").Location);
            // Scalar yields null when no row matches, which the delete check at the end relies on.
            string id = site.Scalar("SELECT ID FROM " + table + " WHERE JobPosition=@p0", name);
            // a blank expiry means 7 days
            Assert.Equal("7", site.Scalar("SELECT JobExpirationDate FROM " + table + " WHERE ID=@p0", id));

            string rows = admin.Get(list).Body;
            Assert.Contains("name=\"CheckBox\" value=\"" + id + "\"", rows);
            // The list links to the form by file name only, so the expected link is the form path
            // after its last slash, e.g. AdminJobManager.aspx?CMD=Edit&JobId=5.
            string edit = form.Substring(form.LastIndexOf('/') + 1) + "?CMD=Edit&JobId=" + id;
            Assert.Contains(edit, rows);
            // The edit page shows the stored HTML encoded, so <p> appears as &lt;p&gt;.
            Assert.Contains("&lt;p&gt;duty&lt;/p&gt;", admin.Get(form + "?CMD=Edit&JobId=" + id).Body);
            // Only the position is posted, and only that column is checked afterwards.
            Assert.Contains("Flag=1", admin.PostBack(form + "?CMD=Edit&JobId=" + id, P + "JobPosition_Input", name + "2", P + "Button1", "x").Location);
            Assert.Equal(name + "2", site.Scalar("SELECT JobPosition FROM " + table + " WHERE ID=@p0", id));
            // CMD=List is a read-only view with no save button.
            Assert.DoesNotContain("Button1", admin.Get(form + "?CMD=List&JobId=" + id).Body);

            // Deletes by posting the row's ID as CheckBox together with the list page's Button2.
            Assert.Contains("Flag=1", admin.PostBack(list, "CheckBox", id, P + "Button2", "x").Location);
            Assert.Null(site.Scalar("SELECT ID FROM " + table + " WHERE ID=@p0", id));
        }

        [Theory]
        [InlineData("/Admin/zh/Jobs/Injob.aspx", "/Admin/zh/Jobs/AdminJobsAccept.aspx", "Jobs", "JobsAccept")]
        [InlineData("/Admin/en/Jobs/InJob.aspx", "/Admin/en/Jobs/InJobManger.aspx", "EnJobs", "EnJobsAccept")]
        public void ApplicationsAreListedMarkedReadWhenViewedAndDeleted(string list, string view, string jobs, string table)
        {
            // Job and application rows are inserted directly; State '0' marks an application not
            // yet viewed.
            string job = site.Insert("INSERT INTO " + jobs + " (JobPosition, JobNumber, AddDate) VALUES (@p0, 1, datetime('now'))", "J12" + jobs + "Post");
            string id = site.Insert("INSERT INTO " + table + " (Postid, UserName, Sex, State, Add_date) VALUES (@p0, 'J12Applicant', 'M', '0', datetime('now'))", job);

            string rows = admin.Get(list).Body;
            Assert.Contains("J12" + jobs + "Post", rows);
            // 未查看 is the list's label for an application that has not been viewed.
            Assert.Contains("未查看", rows);
            Assert.Contains(view.Substring(view.LastIndexOf('/') + 1) + "?CMD=List&JobsId=" + id, rows);
            Assert.Contains("J12Applicant", admin.Get(view + "?CMD=List&JobsId=" + id).Body);
            // Opening the view page is enough to set State to 1.
            Assert.Equal("1", site.Scalar("SELECT State FROM " + table + " WHERE ID=@p0", id));

            Assert.Contains("Flag=1", admin.PostBack(list, "CheckBox", id, P + "Button2", "x").Location);
            Assert.Null(site.Scalar("SELECT ID FROM " + table + " WHERE ID=@p0", id));
        }

        [Fact]
        public void GuestbookCommentsAreRepliedToApprovedHiddenAndDeleted()
        {
            // State 1 awaits the admin, 0 is shown on the front list
            string id = site.Insert("INSERT INTO Comment (Title, CContent, UserName, Languangs, State, AddDate) VALUES ('J12留言', '问题', 'u', 1, 1, datetime('now'))");
            // The list links to State.aspx with the comment's current State.
            Assert.Contains("State.aspx?CommId=" + id + "&State=1", admin.Get("/Admin/SysSetting/Comm/WebComment.aspx").Body);

            string reply = "/Admin/SysSetting/Comm/Reply.aspx?CMD=Edit&CommId=" + id;
            // Button1 saves the reply text and stamps ReAddDate.
            Assert.Contains("Flag=1", admin.PostBack(reply, P + "ReContent_Input", "J12回复", P + "Button1", "x").Location);
            Assert.Equal("J12回复", site.Scalar("SELECT ReContent FROM Comment WHERE ID=@p0", id));
            Assert.NotNull(site.Scalar("SELECT ReAddDate FROM Comment WHERE ID=@p0", id));
            // Button2 on the reply page approves the comment, setting State to 0 so the reply
            // appears on FeedBackList.
            Assert.Contains("Flag=1", admin.PostBack(reply, P + "Button2", "x").Location);
            Assert.Equal("0", site.Scalar("SELECT State FROM Comment WHERE ID=@p0", id));
            Assert.Contains("J12回复", site.Get("/FeedBackList.aspx").Body);

            // State.aspx stores the state opposite to the one it is given, so State=0 turns the
            // comment back to 1, and it answers with a page pointing back to WebComment.aspx.
            Assert.Contains("WebComment.aspx", admin.Get("/Admin/SysSetting/Comm/State.aspx?CommId=" + id + "&State=0").Body);
            Assert.Equal("1", site.Scalar("SELECT State FROM Comment WHERE ID=@p0", id));
            site.Get("/Admin/SysSetting/Comm/State.aspx?CommId=" + id + "&State=1"); // not logged in
            Assert.Equal("1", site.Scalar("SELECT State FROM Comment WHERE ID=@p0", id));
            // Hidden again, the comment no longer appears on the front list.
            Assert.DoesNotContain("J12留言", site.Get("/FeedBackList.aspx").Body);

            // The guestbook list deletes by CheckBox and Button2 like the other lists.
            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/Comm/WebComment.aspx", "CheckBox", id, P + "Button2", "x").Location);
            Assert.Null(site.Scalar("SELECT ID FROM Comment WHERE ID=@p0", id));
        }
    }
}
