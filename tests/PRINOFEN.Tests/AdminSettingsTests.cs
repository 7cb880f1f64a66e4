/*
 * Tests the admin settings pages and what they write: database rows, front pages, files under
 * App_Data and the site root, feeds and static HTML. Each test posts through the admin Browser and
 * checks the result in the database, in a file under site.Root, or on a public page fetched with
 * site.Get. Names start with S14 so rows created here can be picked out.
 */
using System;
using System.IO;
using Xunit;

namespace PRINOFEN.Tests
{
    /// <summary>Site settings, footer, backup, static home pages, flash pictures, links, menu, QQ, polls.</summary>
    [Collection("Site")]
    public class AdminSettingsTests
    {
        /// <summary>
        /// ASP.NET name prefix for controls inside ContentPlaceHolder1; plain inputs such as
        /// CheckBox, qstyle or VoteChild are posted without it.
        /// </summary>
        private const string P = "ctl00$ContentPlaceHolder1$";
        private readonly Site site;
        private readonly Browser admin;

        public AdminSettingsTests(Site site)
        {
            this.site = site;
            admin = site.Browser(admin: true);
        }

        [Fact]
        public void SavedSettingsAndFooterShowOnTheFrontAndInTheFiles()
        {
            const string form = "/Admin/SysSetting/SysData/SystemDataSet.aspx";
            // Button1 saves the main settings; the home page then uses WSTitle as its page title.
            Assert.Contains("Flag=1", admin.PostBack(form, P + "WSTitle_Input", "S14 Title", P + "Dir_Input", "/", P + "Button1", "x").Location);
            // The footer editor's HTML is shown on the home page unencoded.
            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/Bottom/EditBottom.aspx", P + "fckbottom", "<b>S14 foot</b>", P + "Button1", "x").Location);
            string home = site.Get("/Index.aspx").Body;
            Assert.Contains("<title>S14 Title</title>", home);
            Assert.Contains("<b>S14 foot</b>", home);

            // Button2 of the same form saves the map point, the four home templates and both
            // thumbnail sizes, and the map point lands in App_Data/SysSetting.xml.
            Assert.Contains("Flag=1", admin.PostBack(form, P + "tbmap", "116.4,39.9", P + "Tem_Index", "Index.html", P + "Tem_CIndex", "Index.html", P + "Tem_EnIndex", "Index.html", P + "Tem_EnCIndex", "Index.html",
                P + "ThumbSize_Other", "120,90", P + "ThumbSize_Pro", "160,120", P + "Button2", "x").Location);
            Assert.Contains("<CurrentXY value=\"116.4,39.9\"", File.ReadAllText(Path.Combine(site.Root, "App_Data/SysSetting.xml")));
            // A Chinese news class and item, then an English pair, give each feed a classified
            // entry to list.
            string cls = admin.AddClass("/Admin/zh/New/AddNewClass.aspx", "NewClass", "ClassName", "S14 class");
            string zh = site.Insert("INSERT INTO News (Title, AddDate, NewContent, ClassId) VALUES ('S14 news', datetime('now'), 'x', @p0)", cls);
            string enCls = admin.AddClass("/Admin/en/New/EnAddNewClass.aspx", "EnNewClass", "EnClassName", "S14 en class");
            string en = site.Insert("INSERT INTO EnNews (EnTitle, EnAddDate, EnNewContent, EnClassId) VALUES ('S14 en news', datetime('now'), 'x', @p0)", enCls);
            // Items without a class still make the feeds, with an empty category.
            string zhBare = site.Insert("INSERT INTO News (Title, AddDate, NewContent) VALUES ('S14 bare', datetime('now'), 'x')");
            string enBare = site.Insert("INSERT INTO EnNews (EnTitle, EnAddDate, EnNewContent) VALUES ('S14 en bare', datetime('now'), 'x')");
            // Button3 with cbrss checked writes the Chinese feed to sitemap.xml.
            Assert.Contains("Flag=1", admin.PostBack(form, P + "cbrss", "on", P + "Button3", "x").Location);
            string feed = File.ReadAllText(Path.Combine(site.Root, "sitemap.xml"));
            Assert.Contains("<title>S14 Title</title>", feed);
            // Feed links end in the news ID whether or not the item has a class.
            Assert.Contains("/NewsInfo.aspx?Id=" + zh + "</link>", feed);
            Assert.Contains("/NewsInfo.aspx?Id=" + zhBare + "</link>", feed);
            // The same button with cbrss left out writes the English feed to ensitemap.xml
            // instead.
            Assert.Contains("Flag=1", admin.PostBack(form, P + "Button3", "x").Location);
            string enFeed = File.ReadAllText(Path.Combine(site.Root, "ensitemap.xml"));
            // English links are relative, under En/, and the class name is wrapped in CDATA.
            Assert.Contains("<link>En/NewsInfo.aspx?Id=" + en + "</link>", enFeed);
            Assert.Contains("<![CDATA[S14 en class]]>", enFeed);
            Assert.Contains("<link>En/NewsInfo.aspx?Id=" + enBare + "</link>", enFeed);
            // Only the class-less items are removed; the classified ones stay.
            site.Query("DELETE FROM News WHERE ClassId IS NULL; DELETE FROM EnNews WHERE EnClassId IS NULL");
        }

        [Fact]
        public void BackupCopiesTheDatabaseAndRestoreCopiesItBack()
        {
            const string page = "/Admin/SysSetting/DataBase/Default.aspx";
            // 备份成功 is the success text; the copy is written under App_Data with today's date as
            // its file name.
            Assert.Contains("备份成功", admin.PostBack(page, P + "Button1", "x").Body);
            Assert.True(File.Exists(Path.Combine(site.Root, "App_Data", DateTime.Now.ToString("yyyy-MM-dd"))));
            // A row added after the backup must be gone once Button2 restores the copy.
            site.Query("INSERT INTO FriendLinks (Title) VALUES ('S14 after backup')");
            // 恢复成功 is the restore page's success text.
            Assert.Contains("恢复成功", admin.PostBack(page, P + "Button2", "x").Body);
            Assert.Null(site.Scalar("SELECT ID FROM FriendLinks WHERE Title='S14 after backup'"));
        }

        [Fact]
        public void StaticHomePagesAreWrittenFromTheirTemplates()
        {
            // Each pair is the pagetype value and the HTML file it produces under site.Root.
            foreach (string[] t in new[] { new[] { "index", "Index.html" }, new[] { "enindex", "En/Index.html" } })
            {
                string file = Path.Combine(site.Root, t[1]);
                // Deleted first, so the later read shows that the page wrote a new file.
                File.Delete(file);
                // The progress page's reply contains an EndTrans( script call.
                Assert.Contains("EndTrans(", admin.Get("/Admin/SysSetting/Html/ProgressBarPage.aspx?pagetype=" + t[0]).Body);
                Assert.Contains("</html>", File.ReadAllText(file));
            }
        }

        [Fact]
        public void FlashPictureIsAddedEditedAndDeleted()
        {
            const string form = "/Admin/SysSetting/FlashIndex/FlashManger.aspx";
            // PicUrl is stored without a leading slash; the list renders it with one.
            Assert.Contains("Flag=1", admin.PostBack(form + "?CMD=New", P + "PicTitle_Input", "S14 Banner", P + "PicUrl_Input", "UploadFiles/ProImage/b.jpg", P + "Button1", "x").Location);
            string id = site.Scalar("SELECT ID FROM FlashPic WHERE PicTitle='S14 Banner'");
            Assert.Contains("src=\"/UploadFiles/ProImage/b.jpg\"", admin.Get("/Admin/SysSetting/FlashIndex/FlashList.aspx").Body);
            Assert.Contains("Flag=0", admin.Get(form + "?cmd=Delete&FlashId=" + id).Location); // a link without DelData's token
            // After the refused GET, the picture can still be edited.
            Assert.Contains("Flag=1", admin.PostBack(form + "?CMD=Edit&FlashId=" + id, P + "PicTitle_Input", "S14 Banner2", P + "Button1", "x").Location);
            Assert.Equal("S14 Banner2", site.Scalar("SELECT PicTitle FROM FlashPic WHERE ID=@p0", id));
            // The list's Button2 deletes by CheckBox, where the GET link above was refused.
            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/FlashIndex/FlashList.aspx", "CheckBox", id, P + "Button2", "x").Location);
            Assert.Null(site.Scalar("SELECT ID FROM FlashPic WHERE ID=@p0", id));
        }

        [Fact]
        public void FriendLinkIsAddedEditedAndDeleted()
        {
            const string form = "/Admin/SysSetting/FriendLink/FriendLinksManger.aspx";
            // rdlanguage posted as on stores Flanguage 1.
            Assert.Contains("Flag=1", admin.PostBack(form + "?CMD=New", P + "Title_Input", "S14 Link", P + "Url_Input", "http://example.org", P + "rdlanguage", "on", P + "Button1", "x").Location);
            string id = site.Scalar("SELECT ID FROM FriendLinks WHERE Title='S14 Link'");
            Assert.Equal("1", site.Scalar("SELECT Flanguage FROM FriendLinks WHERE ID=@p0", id));
            Assert.Contains("S14 Link", admin.Get("/Admin/SysSetting/FriendLink/FriendLinksList.aspx").Body);
            // An edit that leaves rdlanguage out stores 0, since an unchecked control posts
            // nothing.
            Assert.Contains("Flag=1", admin.PostBack(form + "?CMD=Edit&FlId=" + id, P + "Title_Input", "S14 Link2", P + "Button1", "x").Location);
            Assert.Equal("0", site.Scalar("SELECT Flanguage FROM FriendLinks WHERE ID=@p0", id));
            // Unlike a flash picture, a friend link is deleted by a plain GET.
            Assert.Contains("Flag=1", admin.Get(form + "?CMD=Delete&FlId=" + id).Location);
            Assert.Null(site.Scalar("SELECT ID FROM FriendLinks WHERE ID=@p0", id));
        }

        [Fact]
        public void MenuItemsAreAddedReorderedAndDeleted()
        {
            foreach (string title in new[] { "S14 M1", "S14 M2" })
                Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/Menu/MenuManger.aspx?CMD=New", P + "Title_Input", title, P + "Url_Input", "/x.aspx", P + "rdMState", "on", P + "Button1", "x").Location);
            string m1 = site.Scalar("SELECT ID FROM MenuClass WHERE Title='S14 M1'"), m2 = site.Scalar("SELECT ID FROM MenuClass WHERE Title='S14 M2'");
            Assert.Contains("S14 M2", admin.Get("/Admin/SysSetting/Menu/MenuList.aspx").Body);
            // Posting m2 before m1 numbers MSort from 1 in that order.
            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/Menu/MenuList.aspx", P + "OrderByListItems", m2 + "," + m1, P + "Button1", "x").Location);
            Assert.Equal(new[] { "1", "2" }, new[] { site.Scalar("SELECT MSort FROM MenuClass WHERE ID=@p0", m2), site.Scalar("SELECT MSort FROM MenuClass WHERE ID=@p0", m1) });
            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/Menu/MenuList.aspx", "CheckBox", m1 + "," + m2, P + "Button2", "x").Location);
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM MenuClass WHERE ID IN (@p0, @p1)", m1, m2));
        }

        [Fact]
        public void QQContactsAreAddedDeletedAndTheQQRowIsEditedInline()
        {
            const string list = "/Admin/SysSetting/QQ/QQList.aspx";
            // qstyle 2 becomes Skin 2 and the State1 choice State 1, and a contact added here gets
            // CType 1.
            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/QQ/QQManger.aspx?CMD=New", P + "Num_Input", "14014", P + "AsName_Input", "S14 Sales", "qstyle", "2", P + "State", "State1", P + "Button1", "x").Location);
            string id = site.Scalar("SELECT ID FROM QQContact WHERE Num='14014'");
            Assert.Equal("2|1|1", site.Scalar("SELECT Skin || '|' || State || '|' || CType FROM QQContact WHERE ID=@p0", id));
            Assert.Contains("S14 Sales", admin.Get(list).Body);
            Assert.Contains("Flag=1", admin.PostBack(list, "CheckBox", id, P + "Button2", "x").Location);

            // the single QQ (CType 2) row of the seed, which the inline form updates
            Assert.Contains("Flag=1", admin.PostBack(list, P + "Num_Input", "14015", P + "AsName_Input", "S14 QQ", P + "button1", "x").Location);
            Assert.Equal("14015", site.Scalar("SELECT Num FROM QQContact WHERE CType=2"));
        }

        [Fact]
        public void PollIsAddedWithItemsEditedAndDeleted()
        {
            const string form = "/Admin/SysSetting/Vote/VoteManger.aspx";
            // Num tells the form how many VoteChild and VoteCount pairs to read; No has no count
            // posted.
            Assert.Contains("Flag=1", admin.PostBack(form + "?CMD=New", P + "VoteTitle_Input", "S14 Poll", P + "VState1", "on", P + "Num", "2", "VoteChild1", "Yes", "VoteCount1", "3", "VoteChild2", "No", P + "Button1", "x").Location);
            string id = site.Scalar("SELECT ID FROM VoteClass WHERE VoteTitle='S14 Poll'");
            // Each item becomes one Vote row under the poll's ID.
            Assert.Equal("2", site.Scalar("SELECT COUNT(*) FROM Vote WHERE ClassId=@p0", id));
            Assert.Contains("S14 Poll", admin.Get("/Admin/SysSetting/Vote/VoteList.aspx").Body);
            string yes = site.Scalar("SELECT ID FROM Vote WHERE ClassId=@p0 AND Question='Yes'", id), no = site.Scalar("SELECT ID FROM Vote WHERE ClassId=@p0 AND Question='No'", id);
            // The edit form carries each item's ID in a Voteid input.
            Assert.Contains("name='Voteid", admin.Get(form + "?CMD=Edit&VId=" + id).Body);
            // an emptied item is deleted, a new one without id is added
            Assert.Contains("Flag=1", admin.PostBack(form + "?CMD=Edit&VId=" + id, P + "VoteTitle_Input", "S14 Poll", P + "Num", "3", "VoteChild1", "Yes!", "VoteCount1", "5", "Voteid1", yes, "VoteChild2", "", "Voteid2", no, "VoteChild3", "Maybe", P + "Button1", "x").Location);
            // Yes keeps its ID and takes the new count of 5.
            Assert.Equal("5", site.Scalar("SELECT Count FROM Vote WHERE ID=@p0", yes));
            Assert.Equal("Maybe,Yes!", string.Join(",", site.Query("SELECT Question FROM Vote WHERE ClassId=@p0 ORDER BY Question", id)));
            // Deleting the poll by GET removes its items too.
            Assert.Contains("Flag=1", admin.Get(form + "?CMD=Delete&VId=" + id).Location);
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM Vote WHERE ClassId=@p0", id));
        }
    }
}
