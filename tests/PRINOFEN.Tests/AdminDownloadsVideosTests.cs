/*
 * Drives the admin pages for download and video categories, items and comments through one admin
 * browser session, checking each step both by what the site returns and by reading the database
 * directly. Each theory runs once per InlineData row, which supplies the page names, query
 * parameter, table and column prefix that differ between the Chinese and English sections. A form
 * post counts as accepted when its redirect Location holds "Flag=1" and as refused when it holds
 * "Flag=0". Rows are named with a tag built from the table name, so lookups by name or by LIKE
 * find only this test's rows.
 */
using System;
using Xunit;

namespace PRINOFEN.Tests
{
    /// <summary>Download and video categories, downloads, videos and their comments (zh and en).</summary>
    [Collection("Site")]
    public class AdminDownloadsVideosTests
    {
        /// <summary>
        /// The ASP.NET name prefix of controls inside the master page's content placeholder; each
        /// posted field name is this prefix plus the control ID.
        /// </summary>
        private const string P = "ctl00$ContentPlaceHolder1$";
        private readonly Site site;
        private readonly Browser admin;

        public AdminDownloadsVideosTests(Site site)
        {
            this.site = site;
            // xUnit builds a new instance for each test case, so each case gets its own admin
            // session, while the Site fixture is shared across the "Site" collection.
            admin = site.Browser(admin: true);
        }

        [Theory]
        [InlineData("/Admin/zh/Down/", "AdminDownClass", "AddDownClass", "AdminEditDownClass", "AdminOderByDownClass", "DownTree", "DownClassID", "DownClass", "")]
        [InlineData("/Admin/en/Down/", "EnAdminDownClass", "EnAddDownClass", "EnAdminEditDownClass", "EnAdminOrderByDownClass", "EnDownTree", "EnDownClassID", "EnDownClass", "En")]
        [InlineData("/Admin/zh/Video/", "AdminVideoClass", "AddVideoClass", "AdminEditVideoClass", "AdminOderByVideoClass", "VideoTree", "VideoClassID", "VideoClass", "")]
        [InlineData("/Admin/en/Video/", "EnAdminVideoClass", "EnAddVideoClass", "EnAdminEditVideoClass", "EnAdminOderByVideoClass", "EnVideoTree", "VideoClassID", "EnVideoClass", "")]
        public void ClassesAreAddedListedEditedReorderedShownInTreeAndDeletedWithTheirChildren(string dir, string list, string add, string edit, string order, string tree, string param, string table, string en)
        {
            // For table "DownClass" the tag is "KDownClass-", giving "KDownClass-Root",
            // "KDownClass-A" and "KDownClass-B"; the final LIKE "KDownClass-%" count covers all
            // three.
            string tag = "K" + table + "-";
            string form = dir + add + ".aspx?" + param + "=";
            // Parent ID 0 in the form URL makes a top-level class; A and B are then created under
            // the ID returned for Root.
            string root = admin.AddClass(form + "0", table, en + "ClassName", tag + "Root");
            string a = admin.AddClass(form + root, table, en + "ClassName", tag + "A");
            string b = admin.AddClass(form + root, table, en + "ClassName", tag + "B");
            // B's edit page must show Root as its parent.
            Site.ParentNameIs(tag + "Root", admin.Get(dir + edit + ".aspx?" + param + "=" + b).Body);
            Assert.Contains(edit + ".aspx?" + param + "=" + b, admin.Get(dir + list + ".aspx").Body);

            Assert.Contains("Flag=1", admin.PostBack(dir + edit + ".aspx?" + param + "=" + a, P + "ClassName_Input", tag + "A2", P + "Button1", "x").Location);
            Assert.Equal(tag + "A2", site.Scalar("SELECT " + en + "ClassName FROM " + table + " WHERE ID=@p0", a));

            // Posting "b,a" as the item order puts B before A; the next line checks that B's
            // ClassOrder is lower, and SQLite returns the true comparison as 1.
            Assert.Contains("Flag=1", admin.PostBack(dir + order + ".aspx?" + param + "=" + root, P + "OrderByListItems", b + "," + a, P + "Button2", "x").Location);
            Assert.Equal("1", site.Scalar("SELECT (SELECT " + en + "ClassOrder FROM " + table + " WHERE ID=@p0) < (SELECT " + en + "ClassOrder FROM " + table + " WHERE ID=@p1)", b, a));
            // The tree page writes one script node per class, with the parent given as N plus its
            // ID; finding A's new name there shows that the edit reaches the tree.
            Assert.Contains("insDoc(N" + root + ",gLnk(\"mainbody\",\"" + tag + "A2\"", admin.Get(dir + tree + ".aspx").Body);

            // Only Root is deleted; the zero count on the next line shows that A and B were
            // removed with it.
            Assert.Contains("Flag=1", admin.Get(dir + edit + ".aspx?CMD=Delete&" + param + "=" + root).Location);
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + en + "ClassName LIKE @p0", tag + "%"));
        }

        [Theory]
        [InlineData("/Admin/zh/Down/", "AddDownClass", "DownClassID", "DownClass", "ClassName", "Down", "AdminDownManger", "DownId", "Downs", "DName", "DName_Input")]
        [InlineData("/Admin/en/Down/", "EnAddDownClass", "EnDownClassID", "EnDownClass", "EnClassName", "EnDown", "EnAmminDownManger", "DownId", "EnDowns", "EnDName", "DName_Input")]
        [InlineData("/Admin/zh/Video/", "AddVideoClass", "VideoClassID", "VideoClass", "ClassName", "Video", "AdminVideoManager", "videoid", "Videos", "VName", "VName_Input")]
        [InlineData("/Admin/en/Video/", "EnAddVideoClass", "VideoClassID", "EnVideoClass", "ClassName", "EnVideo", "EnAdminVideoManager", "videoid", "EnVideos", "VName", "VName_Input")]
        public void ItemIsAddedInItsClassFoundEditedViewedAndBulkDeleted(string dir, string addClass, string classParam, string classTable, string classColumn, string list, string form, string param, string table, string nameColumn, string nameInput)
        {
            string tag = "I" + table + "-";
            string cls = admin.AddClass(dir + addClass + ".aspx?" + classParam + "=0", classTable, classColumn, tag + "Class");
            // A post without HFClassID is refused with Flag=0, and the count below checks that no
            // row was written for it.
            Assert.Contains("Flag=0", admin.PostBack(dir + form + ".aspx?CMD=New", P + nameInput, tag + "NoClass", P + "Button1", "x").Location);
            Response saved = admin.PostBack(dir + form + ".aspx?CMD=New", P + "HFClassID", cls, P + nameInput, tag + "One", P + "Hits_Input", "3", P + "Button1", "x");
            Assert.Contains("Flag=1", saved.Location);
            string id = site.Scalar("SELECT ID FROM " + table + " WHERE " + nameColumn + "=@p0", tag + "One");
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + nameColumn + "=@p0", tag + "NoClass"));
            // The message's link back to the list lands on a page (en downloads name en/Down/Down.aspx).
            string back = Uri.UnescapeDataString(saved.Location).Split('@')[1].Split('|')[0];
            Response landed = admin.Get("/Admin/" + back);
            // The back link may itself redirect once; whichever page ends the chain must answer
            // 200.
            Assert.Equal(200, (landed.Status == 302 ? admin.Get(landed.Location) : landed).Status);

            // The search text "…-On" matches the item "…-One" as a substring, and the result must
            // also show the item's class name.
            string found = admin.PostBack(dir + list + ".aspx", P + "query_input", tag + "On", P + "Button1", "x").Body;
            Assert.Contains("CMD=Edit&" + param + "=" + id, found);
            Assert.Contains(tag + "Class", found);

            Assert.Contains("Flag=1", admin.PostBack(dir + form + ".aspx?CMD=Edit&" + param + "=" + id, P + nameInput, tag + "Two", P + "Button1", "x").Location);
            string view = admin.Get(dir + form + ".aspx?CMD=List&" + param + "=" + id).Body;
            Assert.Contains("value=\"" + tag + "Two\"", view);
            // CMD=List shows the item read-only: its value is rendered, but the save button is
            // not.
            Assert.DoesNotContain(P + "Button1", view);

            // A bulk delete posts the row's ID as the value of the checkbox named CheckBox,
            // together with Button2.
            Assert.Contains("Flag=1", admin.PostBack(dir + list + ".aspx", "CheckBox", id, P + "Button2", "x").Location);
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM " + table + " WHERE ID=@p0", id));
        }

        [Theory]
        [InlineData("/Admin/zh/Down/", "AdminDownComment", "DownReply", "DReContent_Input", "DownComment", "DTitle", "DReContent", "DLanguage, DId")]
        [InlineData("/Admin/zh/Video/", "AdminVideoComment", "VideoReply", "NReContent_Input", "VideoComment", "VTittle", "VReContent", "VLanguage, VID")]
        public void CommentIsListedRepliedViewedAndBulkDeleted(string dir, string list, string reply, string replyInput, string table, string titleColumn, string replyColumn, string numberColumns)
        {
            string title = "C" + table;
            // The comment is inserted directly, with no admin page involved; the two columns named
            // in numberColumns take 1 and 0, in that order.
            site.Query("INSERT INTO " + table + " (" + titleColumn + ", " + numberColumns + ") VALUES (@p0, 1, 0)", title);
            string id = site.Scalar("SELECT ID FROM " + table + " WHERE " + titleColumn + "=@p0", title);
            Assert.Contains(reply + ".aspx?CMD=Edit&CommId=" + id, admin.Get(dir + list + ".aspx").Body);

            Assert.Contains("Flag=1", admin.PostBack(dir + reply + ".aspx?CMD=Edit&CommId=" + id, P + replyInput, "Thanks", P + "Button1", "x").Location);
            Assert.Equal("Thanks", site.Scalar("SELECT " + replyColumn + " FROM " + table + " WHERE ID=@p0", id));
            // The reply page in CMD=List mode must show the comment's title.
            Assert.Contains(title, admin.Get(dir + reply + ".aspx?CMD=List&CommId=" + id).Body);

            Assert.Contains("Flag=1", admin.PostBack(dir + list + ".aspx", "CheckBox", id, P + "Button2", "x").Location);
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM " + table + " WHERE ID=@p0", id));
        }
    }
}
