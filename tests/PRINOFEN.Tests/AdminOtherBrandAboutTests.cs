/*
 * Drives the admin pages for other-info classes and items, brand classes and brands, about pages
 * and the announcement, then checks redirects, rendered pages, database rows and generated files.
 * The class theory runs against three class tables and the item theory against five list/form
 * pairs. Each uses a tag made from the table or list name, so rows from different cases never
 * match each other's LIKE queries. Two tests write outside the database: the about tests read
 * generated HTML files under site.Root. The static-page test edits App_Data/SysSetting.xml and
 * clears the cache, and its finally block always puts the file back and clears the cache again.
 */
using System.IO;
using Xunit;

namespace PRINOFEN.Tests
{
    /// <summary>Other-info categories and items, brand categories and brands, about pages, the announcement.</summary>
    [Collection("Site")]
    public class AdminOtherBrandAboutTests
    {
        private const string P = "ctl00$ContentPlaceHolder1$";
        private readonly Site site;
        private readonly Browser admin;

        public AdminOtherBrandAboutTests(Site site)
        {
            this.site = site;
            // One admin browser per test instance, signed in through the Site fixture.
            admin = site.Browser(admin: true);
        }

        [Theory]
        [InlineData("/Admin/zh/Others/", "AdminOtherClass", "AddOtherClass", "AdminEditOtherClass", "AdminOrderByOtherClass", "OtherTree", "OtherClassID", "OtherClass", "")]
        [InlineData("/Admin/en/Others/", "EnAdminOtherClass", "EnAddOtherClass", "EnAdminEditOtherClass", "EnAdminOrderByOtherClass", "EnOtherTree", "EnOtherClassID", "EnOtherClass", "En")]
        [InlineData("/Admin/zh/Brand/", "AdminBrandClass", "AddBrandClass", "AdminEditBrandClass", "AdminOderByBrandClass", "BrandTree", "BrandClassID", "BrandClass", "")]
        public void ClassesAreAddedListedEditedReorderedShownInTreeAndDeleted(string dir, string list, string add, string edit, string order, string tree, string param, string table, string en)
        {
            string tag = "O" + table + "-";
            // The form URL ends in "=" so the parent ID can be appended. A parent of 0 makes a
            // top-level class.
            string form = dir + add + ".aspx?" + param + "=";
            string root = admin.AddClass(form + "0", table, en + "ClassName", tag + "Root");
            string a = admin.AddClass(form + root, table, en + "ClassName", tag + "A");
            string b = admin.AddClass(form + root, table, en + "ClassName", tag + "B");
            // The edit page of B shows its parent's name, which proves B was saved under root.
            Site.ParentNameIs(tag + "Root", admin.Get(dir + edit + ".aspx?" + param + "=" + b).Body);
            string second = admin.AddClass(form + "0", table, en + "ClassName", tag + "Second");
            // A new top-level class comes after the whole subtree of the one before it.
            Assert.Equal(site.ClassOrder(table, en, b) + 1, site.ClassOrder(table, en, second));
            string page = admin.Get(dir + list + ".aspx").Body;
            Assert.Contains(edit + ".aspx?" + param + "=" + b, page);
            Assert.Contains("t.gif", page);

            // Renaming A only changes the name column. The reorder and tree checks below then see
            // the new name.
            Assert.Contains("Flag=1", admin.PostBack(dir + edit + ".aspx?" + param + "=" + a, P + "ClassName_Input", tag + "A2", P + "Button1", "x").Location);
            Assert.Equal(tag + "A2", site.Scalar("SELECT " + en + "ClassName FROM " + table + " WHERE ID=@p0", a));

            // B,A posted for root's children puts B before A.
            Assert.Contains("Flag=1", admin.PostBack(dir + order + ".aspx?" + param + "=" + root, P + "OrderByListItems", b + "," + a, P + "Button2", "x").Location);
            Assert.True(site.ClassOrder(table, en, b) < site.ClassOrder(table, en, a));
            // The tree script now lists the renamed A2 under root.
            Assert.Contains("insDoc(N" + root + ",gLnk(\"mainbody\",\"" + tag + "A2\"", admin.Get(dir + tree + ".aspx").Body);
            // Reordering top-level classes moves each one together with its subclasses.
            Assert.Contains("Flag=1", admin.PostBack(dir + order + ".aspx?" + param + "=0", P + "OrderByListItems", root + "," + second, P + "Button2", "x").Location);
            // With root's subtree ordered root, B, A and placed first, second follows its last
            // row, A, directly.
            Assert.Equal(site.ClassOrder(table, en, a) + 1, site.ClassOrder(table, en, second));

            int rootOrder = site.ClassOrder(table, en, root);
            // Deleting root from the list also removes A and B, so only second keeps the tag
            // (count 1). Second then moves up into root's old order.
            Assert.Contains("Flag=1", admin.PostBack(dir + list + ".aspx", "CheckBox", root, P + "Button2", "x").Location);
            Assert.Equal("1", site.Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + en + "ClassName LIKE @p0", tag + "%"));
            Assert.Equal(rootOrder, site.ClassOrder(table, en, second));
            // Second is deleted through the edit page's GET delete instead, which covers both
            // delete paths.
            Assert.Contains("Flag=1", admin.Get(dir + edit + ".aspx?CMD=Delete&" + param + "=" + second).Location);
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + en + "ClassName LIKE @p0", tag + "%"));
        }

        [Theory]
        [InlineData("/Admin/zh/Others/", "AddOtherClass", "OtherClassID", "OtherClass", "ClassName", "OtherList", "OtherManger", "OtherId", "HFOtherClassId", "OtherTitle_Input", "OtherInfo", "OtherTitle")]
        [InlineData("/Admin/zh/Others/", "AddOtherClass", "OtherClassID", "OtherClass", "ClassName", "OtherPicList", "OtherPicManger", "OtherId", "HFOtherClassId", "OtherTitle_Input", "OtherInfo", "OtherTitle")]
        [InlineData("/Admin/en/Others/", "EnAddOtherClass", "EnOtherClassID", "EnOtherClass", "EnClassName", "EnOtherList", "EnOtherManger", "OtherId", "HFOtherClassId", "EnOtherTitle_Input", "EnOtherInfo", "EnOtherTitle")]
        [InlineData("/Admin/en/Others/", "EnAddOtherClass", "EnOtherClassID", "EnOtherClass", "EnClassName", "EnOtherPicList", "EnOtherPicManger", "OtherId", "HFOtherClassId", "OtherTitle_Input", "EnOtherInfo", "EnOtherTitle")]
        [InlineData("/Admin/zh/Brand/", "AddBrandClass", "BrandClassID", "BrandClass", "ClassName", "Brand", "AdminBrandManager", "BrandId", "HFBrandClassId", "BName_Input", "Brand", "BName")]
        public void ItemIsAddedInItsClassFoundEditedViewedAndDeleted(string dir, string addClass, string classParam, string classTable, string classColumn, string list, string form, string param, string hf, string titleInput, string table, string titleColumn)
        {
            // The list name is part of the tag because the OtherList and OtherPicList cases write
            // into the same OtherInfo table.
            string tag = "I" + list + "-";
            string cls = admin.AddClass(dir + addClass + ".aspx?" + classParam + "=0", classTable, classColumn, tag + "Class");
            // Without the class hidden field the save is refused with Flag=0.
            Assert.Contains("Flag=0", admin.PostBack(dir + form + ".aspx?CMD=New", P + titleInput, tag + "NoClass", P + "Button1", "x").Location);
            Assert.Contains("Flag=1", admin.PostBack(dir + form + ".aspx?CMD=New", P + hf, cls, P + titleInput, tag + "One", P + "Button1", "x").Location);
            string id = site.Scalar("SELECT ID FROM " + table + " WHERE " + titleColumn + "=@p0", tag + "One");
            Assert.Contains(form + ".aspx?CMD=Edit&" + param + "=" + id, admin.Get(dir + list + ".aspx").Body);
            // The search term tag+"O" is only the start of the title, so a partial match must be
            // enough for the item to appear.
            Assert.Contains(tag + "One", admin.PostBack(dir + list + ".aspx", P + "query_input", tag + "O", P + "Button1", "x").Body);

            Assert.Contains("Flag=1", admin.PostBack(dir + form + ".aspx?CMD=Edit&" + param + "=" + id, P + titleInput, tag + "Two", P + "Button1", "x").Location);
            // The CMD=List view shows the edited title and the class name, and has no save button.
            string view = admin.Get(dir + form + ".aspx?CMD=List&" + param + "=" + id).Body;
            Assert.Contains(tag + "Two", view);
            Assert.Contains(tag + "Class", view);
            Assert.DoesNotContain(P + "Button1", view);

            Assert.Contains("Flag=1", admin.PostBack(dir + list + ".aspx", "CheckBox", id, P + "Button2", "x").Location);
            // Bulk delete from the list page leaves no row with that ID.
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM " + table + " WHERE ID=@p0", id));
        }

        [Fact]
        public void SearchIsKeptWhenTheListChangesPage()
        {
            // Eleven matching rows are seeded, so the filtered list has a second page to ask for.
            // The non-matching rows would show up there if the filter were dropped.
            for (int i = 0; i < 11; i++)
            {
                site.Insert("INSERT INTO OtherInfo (OtherTitle, OtherType, AddDate) VALUES (@p0, 1, datetime('now'))", "S-hit" + i);
                site.Insert("INSERT INTO OtherInfo (OtherTitle, OtherType, AddDate) VALUES (@p0, 1, datetime('now'))", "S-miss" + i);
            }
            // Setting __EVENTTARGET to the pager and __EVENTARGUMENT to 2 does what a WebForms
            // __doPostBack for page 2 does. query_input is posted again alongside.
            string page2 = admin.PostBack("/Admin/zh/Others/OtherList.aspx", P + "query_input", "S-hit", "__EVENTTARGET", P + "AspNetPager1", "__EVENTARGUMENT", "2").Body;
            Assert.Contains("S-hit", page2);
            Assert.DoesNotContain("S-miss", page2);
        }

        [Fact]
        public void PictureItemPageShowsAndCountsItsHits()
        {
            string cls = admin.AddClass("/Admin/zh/Others/AddOtherClass.aspx?OtherClassID=0", "OtherClass", "ClassName", "H-Class");
            Assert.Contains("Flag=1", admin.PostBack("/Admin/zh/Others/OtherPicManger.aspx?CMD=New", P + "HFOtherClassId", cls, P + "OtherTitle_Input", "H-Pic", P + "Button1", "x").Location);
            string id = site.Scalar("SELECT ID FROM OtherInfo WHERE OtherTitle='H-Pic'");
            // The front page shows the hit count before adding this visit: it renders 0 while the
            // stored Hits becomes 1.
            Assert.Contains("点击：0", site.Get("/OtherInfo.aspx?Id=" + id).Body);
            Assert.Equal("1", site.Scalar("SELECT Hits FROM OtherInfo WHERE ID=@p0", id));
        }

        [Theory]
        [InlineData("/Admin/zh/Abouts/", "AdminAbouts", "AdminEditAbouts", "AdminAboutsCreate", "Abouts", "Title", "AOrder", "")]
        [InlineData("/Admin/en/Abouts/", "EnAdminAbouts", "EnAdminEditAbouts", "EnAdminAboutsCreate", "EnAbouts", "EnTitle", "EnOrderBy", "En/")]
        public void AboutPagesAreAddedGeneratedReorderedEditedAndDeleted(string dir, string list, string edit, string create, string table, string titleColumn, string orderColumn, string folder)
        {
            // The about tests are tagged per table so the final LIKE count only sees their own
            // rows. The en case writes its files under the En/ folder.
            string tag = "A" + table + "-";
            string[] ids = new string[2];
            for (int i = 0; i < 2; i++)
            {
                // Each about page gets a file name, the About.html template and a body. The
                // AContent_Iput control name is used exactly as the form spells it.
                Assert.Contains("Flag=1", admin.PostBack(dir + edit + ".aspx?CMD=New", P + "Title_Input", tag + i, P + "FileName_Input", folder + tag + i + ".html",
                    P + "TemPlate_Input", "About.html", P + "AContent_Iput", "<p>" + tag + "text" + i + "</p>", P + "Button1", "x").Location);
                ids[i] = site.Scalar("SELECT ID FROM " + table + " WHERE " + titleColumn + "=@p0", tag + i);
            }
            Assert.Contains(create + ".aspx?IDX=" + ids[1], admin.Get(dir + list + ".aspx").Body);

            // Generating one page by IDX writes its file under site.Root with the stored body
            // inside.
            Assert.Contains("生成成功", admin.Get(dir + create + ".aspx?IDX=" + ids[0]).Body);
            Assert.Contains("<p>" + tag + "text0</p>", File.ReadAllText(Path.Combine(site.Root, folder + tag + "0.html")));
            // Button3 on the list generates the checked pages in bulk. The written file carries
            // the title in an h1, taken from the template.
            Assert.Contains("Flag=1", admin.PostBack(dir + list + ".aspx", "CheckBox", ids[1], P + "Button3", "x").Location);
            Assert.Contains("<h1>" + tag + "1</h1>", File.ReadAllText(Path.Combine(site.Root, folder + tag + "1.html")));

            // On this list the order is posted with Button1, and the first ID listed gets the
            // smaller order value.
            Assert.Contains("Flag=1", admin.PostBack(dir + list + ".aspx", P + "OrderByListItems", ids[1] + "," + ids[0], P + "Button1", "x").Location);
            Assert.True(int.Parse(site.Scalar("SELECT " + orderColumn + " FROM " + table + " WHERE ID=@p0", ids[1])) < int.Parse(site.Scalar("SELECT " + orderColumn + " FROM " + table + " WHERE ID=@p0", ids[0])));

            Assert.Contains("Flag=1", admin.PostBack(dir + edit + ".aspx?CMD=Edit&IDX=" + ids[0], P + "Title_Input", tag + "Edited", P + "Button1", "x").Location);
            Assert.Contains(tag + "Edited", admin.Get(dir + edit + ".aspx?CMD=List&IDX=" + ids[0]).Body);

            // One page is deleted by GET on the edit form and the other by bulk delete, so both
            // paths must leave zero tagged rows.
            Assert.Contains("Flag=1", admin.Get(dir + edit + ".aspx?CMD=Delete&IDX=" + ids[0]).Location);
            Assert.Contains("Flag=1", admin.PostBack(dir + list + ".aspx", "CheckBox", ids[1], P + "Button2", "x").Location);
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + titleColumn + " LIKE @p0", tag + "%"));
        }

        [Fact]
        public void WithStaticPagesOnSavingAnAboutPageNeedsAFileNameAndWritesIt()
        {
            string settings = Path.Combine(site.Root, "App_Data/SysSetting.xml");
            string original = File.ReadAllText(settings);
            // Turning IsHtml on and hitting ClearCache makes the site reread its settings. Without
            // the cache clear, the old setting could still apply.
            File.WriteAllText(settings, original.Replace("<IsHtml value=\"0\"", "<IsHtml value=\"1\""));
            admin.Get("/Admin/ClearCache.aspx");
            try
            {
                const string form = "/Admin/zh/Abouts/AdminEditAbouts.aspx?CMD=New";
                // With static pages on, a save without a FileName is refused with Flag=0.
                Assert.Contains("Flag=0", admin.PostBack(form, P + "Title_Input", "AH-NoFile", P + "TemPlate_Input", "About.html", P + "Button1", "x").Location);
                Assert.Contains("Flag=1", admin.PostBack(form, P + "Title_Input", "AH-Saved", P + "FileName_Input", "AH-Saved.html", P + "TemPlate_Input", "About.html", P + "Button1", "x").Location);
                // A save that has a file name writes the HTML file at once, with no separate
                // generate step.
                Assert.Contains("<h1>AH-Saved</h1>", File.ReadAllText(Path.Combine(site.Root, "AH-Saved.html")));
            }
            finally
            {
                // Always put the original settings back and clear the cache, so later tests run
                // with static pages off again.
                File.WriteAllText(settings, original);
                admin.Get("/Admin/ClearCache.aspx");
            }
        }

        [Theory]
        [InlineData("/Admin/zh/Affiche/AfficheManger.aspx", "Affiche", "Title")]
        [InlineData("/Admin/en/Affiche/EnAfficheManger.aspx", "EnAffiche", "EnTitle")]
        public void AnnouncementIsSavedAndShownAgain(string page, string table, string titleColumn)
        {
            // The announcement form saves into the single row with ID 1. The date is posted as
            // text.
            Assert.Contains("Flag=1", admin.PostBack(page, P + "Title_Input", "N" + table, P + "AddDate_Input", "2024-05-06", P + "AboutUs_Input", "<p>about</p>", P + "Button1", "x").Location);
            Assert.Equal("N" + table, site.Scalar("SELECT " + titleColumn + " FROM " + table + " WHERE ID=1"));
            // The form reloads with the saved title as its input value.
            Assert.Contains("value=\"N" + table + "\"", admin.Get(page).Body);
        }
    }
}
