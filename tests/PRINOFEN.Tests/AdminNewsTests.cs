/*
 * Drives the Chinese and English admin news pages through a signed-in admin Browser, then checks
 * both the redirects and the database rows through the shared Site fixture. Each theory runs once
 * with the plain tables and once with the En tables. The en argument is put in front of every
 * column name, so one body of SQL serves both languages. The class test builds a small tree, with
 * root holding A and B, A1 under A, and a separate top-level class. It then reorders, renames and
 * deletes that tree and follows ClassOrder as one flat order over the whole tree. A redirect whose
 * Location holds Flag=1 marks an accepted action and Flag=0 a rejected one.
 */
using Xunit;

namespace PRINOFEN.Tests
{
    /// <summary>News categories, news articles and news comments (zh and en).</summary>
    [Collection("Site")]
    public class AdminNewsTests
    {
        /// <summary>
        /// Prefix that ASP.NET WebForms gives to controls inside the master page's content
        /// placeholder; posted field names need it so the server binds the values to those
        /// controls.
        /// </summary>
        private const string P = "ctl00$ContentPlaceHolder1$";
        private readonly Site site;
        private readonly Browser admin;

        public AdminNewsTests(Site site)
        {
            this.site = site;
            // Each test instance gets its own admin-signed browser from the shared Site fixture,
            // so its cookies stay separate from other tests.
            admin = site.Browser(admin: true);
        }

        [Theory]
        [InlineData("/Admin/zh/New/", "AdminNewClass", "AddNewClass", "AdminEditNewClass", "AdminOderByNewClass", "NewTree", "NewClassID", "NewClass", "")]
        [InlineData("/Admin/en/New/", "EnAdminNewClass", "EnAddNewClass", "EnAdminEditNewClass", "EnAdminOrderByNewClass", "EnNewTree", "EnNewClassID", "EnNewClass", "En")]
        public void ClassesKeepTheirTreeOrderWhenAddedReorderedEditedAndDeleted(string dir, string list, string add, string edit, string order, string tree, string param, string table, string en)
        {
            // The table name is part of the tag, so the zh and en runs create names that differ
            // and later lookups find only their own rows.
            string tag = "N8" + table;
            string root = admin.AddClass(dir + add + ".aspx", table, en + "ClassName", tag + "Root");
            string a = admin.AddClass(dir + add + ".aspx?" + param + "=" + root, table, en + "ClassName", tag + "A");
            string b = admin.AddClass(dir + add + ".aspx?" + param + "=" + root, table, en + "ClassName", tag + "B");
            string a1 = admin.AddClass(dir + add + ".aspx?" + param + "=" + a, table, en + "ClassName", tag + "A1");
            Site.ParentNameIs(tag + "A", admin.Get(dir + edit + ".aspx?" + param + "=" + a1).Body);
            string top = admin.AddClass(dir + add + ".aspx", table, en + "ClassName", tag + "Top");
            // ClassOrder numbers the tree depth-first, with each child right after its parent. For
            // root at o, the orders are A o+1, A1 o+2 (A's child comes before sibling B), B o+3,
            // and the later top-level class o+4.
            int o = site.ClassOrder(table, en, root);
            Assert.Equal(new[] { o + 1, o + 2, o + 3, o + 4 }, new[] { site.ClassOrder(table, en, a), site.ClassOrder(table, en, a1), site.ClassOrder(table, en, b), site.ClassOrder(table, en, top) });
            // A1 is on the third level (root, A, A1), and its stored leaf value is "3".
            Assert.Equal("3", site.Scalar("SELECT " + en + "ClassLeaf FROM " + table + " WHERE ID=@p0", a1));
            // A child's ClassPath extends its parent's path, so a prefix match on a path finds the
            // whole subtree.
            Assert.StartsWith(site.Scalar("SELECT " + en + "ClassPath FROM " + table + " WHERE ID=@p0", a), site.Scalar("SELECT " + en + "ClassPath FROM " + table + " WHERE ID=@p0", a1));
            Assert.Contains(edit + ".aspx?" + param + "=" + a1, admin.Get(dir + list + ".aspx").Body);
            // The tree page writes JavaScript insDoc calls whose first argument is the parent
            // node, N followed by its ID. This checks that A1 hangs under A.
            Assert.Contains("insDoc(N" + a + ",gLnk(\"mainbody\",\"" + tag + "A1\"", admin.Get(dir + tree + ".aspx").Body);

            // B moves before A, and A's child moves with it
            Assert.Contains("Flag=1", admin.PostBack(dir + order + ".aspx?" + param + "=" + root, P + "OrderByListItems", b + "," + a, P + "Button2", "x").Location);
            // After B,A is posted for root's children, B takes o+1, A o+2 and A1 o+3, so the child
            // moved along with A.
            Assert.Equal(new[] { o + 1, o + 2, o + 3 }, new[] { site.ClassOrder(table, en, b), site.ClassOrder(table, en, a), site.ClassOrder(table, en, a1) });

            Assert.Contains("Flag=1", admin.PostBack(dir + edit + ".aspx?" + param + "=" + a, P + "ClassName_Input", tag + "A2", P + "Button1", "x").Location);
            Assert.Equal(tag + "A2", site.Scalar("SELECT " + en + "ClassName FROM " + table + " WHERE ID=@p0", a));

            // Deleting root by GET removes its whole subtree: all four rows are gone. Top then
            // falls back to order o, the slot root used to hold.
            Assert.Contains("Flag=1", admin.Get(dir + edit + ".aspx?CMD=Delete&" + param + "=" + root).Location);
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM " + table + " WHERE ID IN (@p0, @p1, @p2, @p3)", root, a, b, a1));
            Assert.Equal(o, site.ClassOrder(table, en, top));
            // Bulk delete from the list page: the CheckBox field carries the ID, and Button2 is
            // the delete button.
            Assert.Contains("Flag=1", admin.PostBack(dir + list + ".aspx", "CheckBox", top, P + "Button2", "x").Location);
            Assert.Null(site.Scalar("SELECT ID FROM " + table + " WHERE ID=@p0", top));
        }

        [Theory]
        [InlineData("/Admin/zh/New/", "News", "AdminNewManger", "AddNewClass", "NewClass", "", "News", "Title", "RoleId")]
        [InlineData("/Admin/en/New/", "EnNews", "EnAdminNewManger", "EnAddNewClass", "EnNewClass", "En", "EnNews", "EnTitle", "EnRoleId")]
        public void NewsAreAddedToAClassListedSearchedEditedAndDeleted(string dir, string list, string form, string addClass, string classTable, string en, string table, string title, string role)
        {
            // A news item must belong to a class, so one is created first and its ID is posted in
            // the hidden HFClassId field.
            string cls = admin.AddClass(dir + addClass + ".aspx", classTable, en + "ClassName", "N8" + table + "Class");
            string page = dir + form + ".aspx?CMD=New";
            Assert.Contains("checkbox1", admin.Get(page).Body);
            // The same form posted without HFClassId is refused with Flag=0, and no row is
            // written.
            Assert.Contains("Flag=0", admin.PostBack(page, P + "Title_Input", "N8" + table, P + "Button1", "x").Location);
            // checkbox1 with value 0 is stored in the role column as ",0,", with the chosen value
            // wrapped in commas.
            Assert.Contains("Flag=1", admin.PostBack(page, P + "HFClassId", cls, P + "Title_Input", "N8" + table, "checkbox1", "0", P + "NewContent_Input", "<p>body</p>", P + "Button1", "x").Location);
            string id = site.Scalar("SELECT ID FROM " + table + " WHERE " + title + "=@p0", "N8" + table);
            Assert.Equal(",0,", site.Scalar("SELECT " + role + " FROM " + table + " WHERE ID=@p0", id));
            // Saving copies the class's ClassPath onto the news row, so news can be filtered by
            // class subtree.
            Assert.Equal(site.Scalar("SELECT " + en + "ClassPath FROM " + classTable + " WHERE ID=@p0", cls), site.Scalar("SELECT " + en + "ClassPath FROM " + table + " WHERE ID=@p0", id));

            string rows = admin.Get(dir + list + ".aspx").Body;
            Assert.Contains(form + ".aspx?CMD=Edit&NewId=" + id, rows);
            Assert.Contains("N8" + table + "Class", rows);
            // The search posts query_input. A matching title shows as link text, and a title that
            // doesn't match is left out.
            Assert.Contains(">N8" + table + "</a>", admin.PostBack(dir + list + ".aspx", P + "query_input", "N8" + table, P + "Button1", "x").Body);
            Assert.DoesNotContain(">N8" + table + "</a>", admin.PostBack(dir + list + ".aspx", P + "query_input", "N8Nothing", P + "Button1", "x").Body);
            // CMD=List opens the same form read-only, with no save button.
            Assert.DoesNotContain("Button1", admin.Get(dir + form + ".aspx?CMD=List&NewId=" + id).Body);

            string edit = dir + form + ".aspx?CMD=Edit&NewId=" + id;
            // The edit field shows the stored HTML body encoded as text, not rendered.
            Assert.Contains("&lt;p&gt;body&lt;/p&gt;", admin.Get(edit).Body);
            Assert.Contains("Flag=1", admin.PostBack(edit, P + "Title_Input", "N8" + table + "2", P + "Button1", "x").Location);
            Assert.Equal("N8" + table + "2", site.Scalar("SELECT " + title + " FROM " + table + " WHERE ID=@p0", id));
            Assert.Contains("Flag=1", admin.PostBack(dir + list + ".aspx", "CheckBox", id, P + "Button2", "x").Location);
            Assert.Null(site.Scalar("SELECT ID FROM " + table + " WHERE ID=@p0", id));
        }

        [Fact]
        public void NewsCommentsAreListedRepliedToAndDeleted()
        {
            string cls = admin.AddClass("/Admin/zh/New/AddNewClass.aspx", "NewClass", "ClassName", "N8CommentClass");
            admin.PostBack("/Admin/zh/New/AdminNewManger.aspx?CMD=New", P + "HFClassId", cls, P + "Title_Input", "N8被评新闻", P + "Button1", "x");
            string news = site.Scalar("SELECT ID FROM News WHERE Title='N8被评新闻'");
            // The admin side only lists comments, so the comment row is inserted straight into the
            // database, linked to the news item through NNewId.
            string id = site.Insert("INSERT INTO NewComment (NTitle, NContent, NUserName, NNewId, NLanguang, NAddDate) VALUES ('N8评论', '好', 'u', @p0, 1, datetime('now'))", news);

            string rows = admin.Get("/Admin/zh/New/AdminNewComment.aspx").Body;
            Assert.Contains("N8被评新闻", rows);
            Assert.Contains("NewReply.aspx?CMD=Edit&CommId=" + id, rows);
            // the header button deletes the comment and says so
            Assert.Contains("删除</a>", admin.Get("/Admin/zh/New/NewReply.aspx?CMD=Edit&CommId=" + id).Body);
            // A reply is saved into the same comment row's NReContent column, not as a new row.
            Assert.Contains("Flag=1", admin.PostBack("/Admin/zh/New/NewReply.aspx?CMD=Edit&CommId=" + id, P + "NReContent_Input", "N8回复", P + "Button1", "x").Location);
            Assert.Equal("N8回复", site.Scalar("SELECT NReContent FROM NewComment WHERE ID=@p0", id));
            // A GET with CMD=Delete removes the comment and redirects with Flag=1.
            Assert.Contains("Flag=1", admin.Get("/Admin/zh/New/NewReply.aspx?CMD=Delete&CommId=" + id).Location);
            Assert.Null(site.Scalar("SELECT ID FROM NewComment WHERE ID=@p0", id));
        }
    }
}
