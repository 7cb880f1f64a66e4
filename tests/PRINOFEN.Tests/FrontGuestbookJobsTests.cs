/*
 * Drives the front guestbook, job and info pages of a site this class does not share with other
 * classes, because one test restarts the application. Rows are seeded straight into the database
 * with an H3 prefix so they can be found in page bodies. Posts with a wrong code or no job must
 * add no rows. Seeded comments appear only when approved and in the matching language. The info
 * test inserts items under class 9107, adds the class rows and restarts the site so the cached
 * class lists see them.
 */
using Xunit;

namespace PRINOFEN.Tests
{
    /// <summary>Guestbook, jobs and applications and the pages the labels link to (about pages: AdminOtherBrandAboutTests).</summary>
    [Collection("FrontGuestbook")]
    public class FrontGuestbookJobsTests
    {
        private readonly Site site;

        /// <summary>
        /// xUnit passes in this collection's own Site, which AfterRestart may restart.
        /// </summary>
        public FrontGuestbookJobsTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void GuestbookRefusesAWrongCode()
        {
            Browser b = site.Browser();
            Assert.Contains("Common/FeedBackAdd.aspx", b.Get("/FeedBack.aspx").Body);
            // Fetching the code image first gives this browser a session cookie with a code in it.
            // The posts below then fail on the code itself, on the assumption that "0000" does not
            // match the generated code.
            b.Get("/Common/VerifyCode.aspx");
            Response r = b.Post("/Common/FeedBackAdd.aspx", "Title", "H3错码留言", "UserName", "u", "Content", "c", "Code", "0000");
            Assert.Contains("验证码错误", r.Body);
            // COUNT comes back as the string "0" through Query's Convert.ToString.
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM Comment WHERE Title='H3错码留言'"));
        }

        [Fact]
        public void GuestbookListShowsApprovedCommentsWithTheirReply()
        {
            // State 1 is a new comment awaiting the admin, 0 one the admin has passed (Reply, State)
            site.Query("INSERT INTO Comment (Title, CContent, Languangs, State, AddDate, ReContent, ReAddDate) VALUES ('H3已审留言', '内容甲', 1, 0, datetime('now'), 'H3的回复', datetime('now'))");
            // This row has State 1, still awaiting review, so it must not be listed.
            site.Query("INSERT INTO Comment (Title, CContent, Languangs, State, AddDate) VALUES ('H3待审留言', '内容乙', 1, 1, datetime('now'))");
            // Languangs 0 marks an English comment. It is listed on the En page only, and 1 on the
            // Chinese page only.
            site.Query("INSERT INTO Comment (Title, CContent, Languangs, State, AddDate) VALUES ('H3 english', 'hello', 0, 0, datetime('now'))");
            string zh = site.Get("/FeedBackList.aspx").Body;
            Assert.Contains("H3已审留言", zh);
            Assert.Contains("H3的回复", zh);
            Assert.DoesNotContain("H3待审留言", zh);
            Assert.DoesNotContain("H3 english", zh);
            Assert.Contains("H3 english", site.Get("/En/FeedBackList.aspx").Body);
        }

        [Fact]
        public void JobListShowsAJobAndItsApplicationForm()
        {
            string id = site.Insert("INSERT INTO Jobs (JobPosition, JobNumber, AddDate, JobContent, JobSalary, JobAddress, JobExpirationDate) VALUES ('H3测试工程师', 2, datetime('now', 'localtime'), '负责H3测试', '面议', '北京', 30)");
            string list = site.Get("/Job.aspx").Body;
            Assert.Contains("H3测试工程师", list);
            // The job list links each job to its apply page by ID.
            Assert.Contains("JoinApply.aspx?Id=" + id, list);
            string apply = site.Get("/JoinApply.aspx?Id=" + id).Body;
            Assert.Contains("负责H3测试", apply);
            // The apply page's form posts to the handler with the same job ID.
            Assert.Contains("Common/JobApply.aspx?Id=" + id, apply);

            string en = site.Insert("INSERT INTO EnJobs (JobPosition, JobNumber, AddDate, JobContent, JobExpirationDate) VALUES ('H3 tester', 1, datetime('now', 'localtime'), 'Testing', 30)");
            // where EnJobApply sends the applicant
            Assert.Contains("En/JoinApply.aspx?Id=" + en, site.Get("/En/Join.aspx").Body);
            Assert.Contains("Common/EnJobApply.aspx?Id=" + en, site.Get("/En/JoinApply.aspx?Id=" + en).Body);
        }

        [Fact]
        public void JobApplicationsAreRefusedWithoutAJobOrWithAWrongCode()
        {
            Browser b = site.Browser();
            b.Get("/Common/VerifyCode.aspx");
            // This post has a wrong code too but gets the missing-job message, so the job is
            // checked before the code.
            Assert.Contains("请选择职位", b.Post("/Common/JobApply.aspx", "UserName", "H3应聘者", "Code", "0000").Body);
            Assert.Contains("验证码错误", b.Post("/Common/JobApply.aspx?Id=1", "UserName", "H3应聘者", "Code", "0000").Body);
            // The English handler reports the same refusal in English.
            Assert.Contains("Code Error", b.Post("/Common/EnJobApply.aspx?Id=1", "UserName", "H3应聘者", "Code", "0000").Body);
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM JobsAccept WHERE UserName='H3应聘者'"));
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM EnJobsAccept WHERE UserName='H3应聘者'"));
        }

        [Fact]
        public void VideoBrandDownloadAndOtherInfoItemsShowOnTheirPages()
        {
            string video = site.Insert("INSERT INTO Videos (VName, VClassID, VClasspath, AddDate, VContent, Hits) VALUES ('H3视频', 9107, ',9107,', datetime('now'), 'H3视频介绍', 0)");
            string brand = site.Insert("INSERT INTO Brand (BName, BClassID, BClasspath, BContent, BDescp, AddDate, Hits) VALUES ('H3品牌', 9107, ',9107,', 'H3品牌介绍', 'H3品牌简介', datetime('now'), 0)");
            string other = site.Insert("INSERT INTO OtherInfo (OtherClassId, OtherTitle, OtherContent, AddDate, OtherClassPath, OtherType, Hits) VALUES ('9107', 'H3信息', 'H3信息正文', datetime('now'), ',9107,', 1, 0)");
            string enOther = site.Insert("INSERT INTO EnOtherInfo (EnOtherClassId, EnOtherTitle, EnOtherContent, EnAddDate, EnOtherClassPath, EnOtherType, EnHits) VALUES (9107, 'H3 info', 'H3 info body', datetime('now'), ',9107,', 1, 0)");
            site.Query("INSERT INTO Downs (DName, DClassID, DownloadUrl, AddDate, Hits, DClassPath) VALUES ('H3手册', 9107, '/UploadFiles/h3.pdf', datetime('now'), 0, ',9107,')");
            // With no class row for 9107 yet, the video page does not show the item's text.
            Assert.DoesNotContain("H3视频介绍", site.Get("/VideoInfo.aspx?Id=" + video).Body);
            // the class rows as the admin's add-class form writes a top-level class
            foreach (string t in new[] { "VideoClass", "BrandClass", "OtherClass", "EnOtherClass", "DownClass" })
            {
                // Column names in En tables start with "En". For "EnOtherClass", {1} becomes "En",
                // giving EnClassName. For "VideoClass" it is empty, giving ClassName.
                string en = t.StartsWith("En") ? "En" : "";
                // ID 9107 matches the items' class ID and path ",9107,". The order is one above
                // the table's highest, and IFNULL makes it 1 in an empty table.
                site.Query(string.Format("INSERT INTO {0} (ID, {1}ClassName, {1}ClassParentId, {1}ClassPath, {1}ClassLeaf, {1}ClassChildCount, {1}ClassOrder) SELECT 9107, 'H3 {0}', 0, ',9107,', 1, 0, IFNULL(MAX({1}ClassOrder), 0) + 1 FROM {0}", t, en));
            }
            // The class lists are cached. AfterRestart touches Web.config and polls the page once
            // a second, up to 60 times, until the text appears.
            Assert.Contains("H3视频介绍", site.AfterRestart("/VideoInfo.aspx?Id=" + video, "H3视频介绍"));
            Assert.Contains("VideoInfo.aspx?Id=" + video, site.Get("/Video.aspx").Body);
            Assert.Contains("BrandInfo.aspx?Id=" + brand, site.Get("/Brand.aspx").Body);
            string brandPage = site.Get("/BrandInfo.aspx?Id=" + brand).Body;
            Assert.Contains("H3品牌介绍", brandPage);
            Assert.Contains("H3品牌简介", brandPage);
            Assert.Contains("OtherInfo.aspx?Id=" + other, site.Get("/Others.aspx").Body);
            Assert.Contains("H3信息正文", site.Get("/OtherInfo.aspx?Id=" + other).Body);
            Assert.Contains("H3 info body", site.Get("/En/OtherInfo.aspx?Id=" + enOther).Body);
            // The download list shows each file's URL.
            Assert.Contains("/UploadFiles/h3.pdf", site.Get("/DownInfo.aspx").Body);
        }
    }
}
