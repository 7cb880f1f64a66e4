/*
 * Runs the product admin pages end to end: classes and their tree, Chinese and English products
 * with member prices and attributes, colours, product comments, and orders placed through the
 * public cart. Each test posts forms with the admin Browser, reads results back through
 * site.Scalar and site.Query, and most tests delete what they created. Names carry a short prefix
 * such as TC-, TP- or TK- so lookups by name can pick out that test's rows.
 */
using Xunit;

namespace PRINOFEN.Tests
{
    /// <summary>Product categories, products, colours, comments, orders and customers.</summary>
    [Collection("Site")]
    public class AdminProductsTests
    {
        /// <summary>
        /// ASP.NET name prefix for controls inside ContentPlaceHolder1; plain inputs such as
        /// CheckBox, uprice or proAtt are posted without it.
        /// </summary>
        private const string P = "ctl00$ContentPlaceHolder1$";
        private const string Zh = "/Admin/zh/Products/";
        private const string En = "/Admin/en/Products/";
        private readonly Site site;
        private readonly Browser admin;

        public AdminProductsTests(Site site)
        {
            this.site = site;
            admin = site.Browser(admin: true);
        }

        private string AddClass(string name, string parentId)
        {
            // Posts a new Chinese class under parentId, 0 for a top-level class, and returns its
            // ID for the later queries.
            return admin.AddClass(Zh + "AddProClass.aspx?ProClassID=" + parentId, "ProClass", "ClassName", name);
        }

        [Fact]
        public void ClassesAreAddedListedEditedReorderedShownInTreeAndDeleted()
        {
            string root = AddClass("TC-Root", "0");
            string a = AddClass("TC-A", root);
            string b = AddClass("TC-B", root);
            // The edit page of TC-B must name TC-Root as its parent.
            Site.ParentNameIs("TC-Root", admin.Get(Zh + "AdminEditProClass.aspx?ProClassID=" + b).Body);
            string list = admin.Get(Zh + "AdminProClass.aspx").Body;
            Assert.Contains("AdminEditProClass.aspx?ProClassID=" + b + "\">TC-B", list);
            Assert.Contains("t.gif", list); // the children are indented under their parent

            // Renaming posts only the name field with Button1.
            Assert.Contains("Flag=1", admin.PostBack(Zh + "AdminEditProClass.aspx?ProClassID=" + a, P + "ClassName_Input", "TC-A2", P + "Button1", "x").Location);
            Assert.Equal("TC-A2", site.Scalar("SELECT ClassName FROM ProClass WHERE ID=@p0", a));

            // OrderByListItems lists sibling IDs in their new order, B before A, so B must end up
            // with the smaller ClassOrder.
            Assert.Contains("Flag=1", admin.PostBack(Zh + "AdminOderByProClass.aspx?ProClassID=" + root, P + "OrderByListItems", b + "," + a, P + "Button2", "x").Location);
            // SQLite evaluates the comparison to 1 when it holds.
            Assert.Equal("1", site.Scalar("SELECT (SELECT ClassOrder FROM ProClass WHERE ID=@p0) < (SELECT ClassOrder FROM ProClass WHERE ID=@p1)", b, a));
            // The tree script adds TC-A2 under the node named N followed by the root's ID.
            Assert.Contains("insDoc(N" + root + ",gLnk(\"mainbody\",\"TC-A2\"", admin.Get(Zh + "ProTree.aspx").Body);

            // Deleting the root by GET also removes both children, so no TC- class is left.
            Assert.Contains("Flag=1", admin.Get(Zh + "AdminEditProClass.aspx?CMD=Delete&ProClassID=" + root).Location);
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM ProClass WHERE ClassName LIKE 'TC-%'"));
        }

        /// <summary>Inserts ten products of class 0 named TP-Other into the given table and columns.</summary>
        private static string Others(string into)
        {
            // n counts 1 to 10, so ten rows of ('TP-Other', 0) go into the two columns named in
            // into.
            return "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 10) INSERT INTO " + into + " SELECT 'TP-Other', 0 FROM n";
        }

        [Fact]
        public void ProductIsAddedWithRolePriceAndAttributesThenFoundEditedSortedAndDeleted()
        {
            string cls = AddClass("TP-Class", "0");
            // The role is created first so the product form renders a price input for it.
            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/FontUser/FontRolesManger.aspx?CMD=New", P + "RoleName_Input", "TP-Gold", P + "Button1", "x").Location);
            string role = site.Scalar("SELECT ID FROM Roles WHERE RoleName='TP-Gold'");
            const string form = Zh + "AdminProManager.aspx";
            // Each role gets a price input named uprice followed by its ID.
            Assert.Contains("name=\"uprice" + role + "\"", admin.Get(form + "?CMD=New").Body);
            // checkbox1 posts the chosen roles, 0 and the new one; Num says two attribute rows are
            // read, and the second has an empty name.
            Assert.Contains("Flag=1", admin.PostBack(form + "?CMD=New", P + "HFProClassId", cls, P + "ProShortName_Input", "TP-Lathe", P + "ProPPice_Input", "12.50",
                "checkbox1", "0," + role, "uprice" + role, "9.90", P + "Num", "2", "proAtt1", "Power's", "proAttValue1", "5kW", "proAtt2", "", P + "Button1", "x").Location);
            string id = site.Scalar("SELECT ID FROM Products WHERE ProShortName='TP-Lathe'");
            // Roles are stored wrapped in commas, and each kept attribute name and value ends in
            // §, so the blank second attribute leaves nothing behind.
            Assert.Equal(",0," + role + ",|Power's§|5kW§", site.Scalar("SELECT ProRole || '|' || ProAttName || '|' || ProAttValue FROM Products WHERE ID=@p0", id));
            // The posted 9.90 comes back from the database as 9.9.
            Assert.Equal("9.9", site.Scalar("SELECT Price FROM RolesPrice WHERE ProId=@p0 AND RoleId=@p1", id, role));

            // Ten products of other classes give the unfiltered list a second page; the class's list has one.
            site.Query(Others("Products (ProShortName, ProClassId)"));
            // The filler rows are removed right after this one fetch, so no later assertion sees
            // them.
            string listed = admin.Get(Zh + "Pro.aspx?ClassID=" + cls).Body;
            site.Query("DELETE FROM Products WHERE ProShortName='TP-Other'");
            Assert.Contains("TP-Lathe", listed);
            Assert.DoesNotContain("AspNetPager1','2')", listed);
            // A prefix of the name is enough, because Pro.aspx's Button1 handler matches short
            // names containing the text.
            Assert.Contains("TP-Lathe", admin.PostBack(Zh + "Pro.aspx", P + "query_input", "TP-Lat", P + "Button1", "x").Body);
            string edit = admin.Get(form + "?CMD=Edit&ProId=" + id).Body;
            // The stored 9.9 is shown with two decimals on the edit form.
            Assert.Contains("value=\"9.90\"", edit);
            // Attribute values sit in single-quoted HTML attributes, with the apostrophe encoded
            // as &#39;.
            Assert.Contains("value='Power&#39;s'", edit);
            Assert.Contains("Flag=1", admin.PostBack(form + "?CMD=Edit&ProId=" + id, P + "ProShortName_Input", "TP-Lathe2", "uprice" + role, "8.00", P + "Button1", "x").Location);
            // Editing updates the product's RolesPrice row to 8 along with the new name.
            Assert.Equal("TP-Lathe2|8", site.Scalar("SELECT ProShortName || '|' || (SELECT Price FROM RolesPrice WHERE ProId=@p0) FROM Products WHERE ID=@p0", id));

            // ProSort takes IDs in display order; with 0 first and the product second, the product
            // gets ProSortOrder 1.
            Assert.Contains("Flag=1", admin.PostBack(Zh + "ProSort.aspx", P + "OrderByListItems", "0," + id, P + "Button2", "x").Location);
            Assert.Equal("1", site.Scalar("SELECT ProSortOrder FROM Products WHERE ID=@p0", id));
            // The delete goes to Pro.aspx, whose Button2 handler reports success when at least one
            // row is removed.
            Assert.Contains("Flag=1", admin.PostBack(Zh + "Pro.aspx", "CheckBox", id, P + "Button2", "x").Location);
            Assert.Null(site.Scalar("SELECT ID FROM Products WHERE ID=@p0", id));
        }

        [Fact]
        public void ZhAndEnProductsOfOneIdKeepTheirOwnMemberPrices()
        {
            Assert.Contains("Flag=1", admin.PostBack("/Admin/SysSetting/FontUser/FontRolesManger.aspx?CMD=New", P + "RoleName_Input", "TM-Silver", P + "Button1", "x").Location);
            string role = site.Scalar("SELECT ID FROM Roles WHERE RoleName='TM-Silver'");
            string cls = AddClass("TM-Class", "0");
            // The English class is posted directly to EnAddProClass.aspx, since AddClass only
            // covers the Chinese form.
            Assert.Contains("Flag=1", admin.PostBack(En + "EnAddProClass.aspx", P + "ClassName_Input", "TM-EnClass", P + "Button1", "x").Location);
            string enCls = site.Scalar("SELECT ID FROM EnProClass WHERE EnClassName='TM-EnClass'");
            // Both tables hand out 901 next.
            site.Query("DELETE FROM sqlite_sequence WHERE name IN ('Products', 'EnProducts'); INSERT INTO sqlite_sequence (name, seq) VALUES ('Products', 900), ('EnProducts', 900)");
            Assert.Contains("Flag=1", admin.PostBack(Zh + "AdminProManager.aspx?CMD=New", P + "HFProClassId", cls, P + "ProShortName_Input", "TM-Zh", "uprice" + role, "9.90", P + "Button1", "x").Location);
            // The English form's redirect is kept whole because it carries the new product's ID.
            string added = admin.PostBack(En + "EnAdminProManager.aspx?CMD=New", P + "HFProClassId", enCls, P + "ProShortName_Input", "TM-En", "uprice" + role, "5.00", P + "Button1", "x").Location;
            // Location is URL-encoded, so it is decoded before looking for EnProId=901|.
            Assert.Contains("EnProId=901|", System.Uri.UnescapeDataString(added));
            // The English edit form shows the stored 5.00 as 5.
            Assert.Contains("value=\"5\"", admin.Get(En + "EnAdminProManager.aspx?CMD=Edit&EnProId=901").Body);
            Assert.Contains("Flag=1", admin.PostBack(En + "EnAdminProManager.aspx?CMD=Edit&EnProId=901", P + "ProShortName_Input", "TM-En", "uprice" + role, "6.00", P + "Button1", "x").Location);
            // Both rows share ProId 901 and the role; Language 0 holds the English price, now 6,
            // and Language 1 the Chinese 9.9, so the English edit left the Chinese price alone.
            Assert.Equal("0:6|1:9.9", site.Scalar("SELECT group_concat(Language || ':' || Price, '|') FROM (SELECT * FROM RolesPrice WHERE ProId=901 AND RoleId=@p0 ORDER BY Language)", role));
        }

        [Fact]
        public void EnglishClassAndProductAreAddedListedAndDeleted()
        {
            Assert.Contains("Flag=1", admin.PostBack(En + "EnAddProClass.aspx", P + "ClassName_Input", "TE-Tools", P + "Button1", "x").Location);
            string cls = site.Scalar("SELECT ID FROM EnProClass WHERE EnClassName='TE-Tools'");
            // The new class must appear in both the class list and the class tree.
            Assert.Contains("TE-Tools", admin.Get(En + "EnAdminProClass.aspx").Body);
            Assert.Contains("TE-Tools", admin.Get(En + "EnProTree.aspx").Body);

            Assert.Contains("Flag=1", admin.PostBack(En + "EnAdminProManager.aspx?CMD=New", P + "HFProClassId", cls, P + "ProShortName_Input", "TE-Drill", P + "Num", "1", "proAtt1", "Size", "proAttValue1", "<XL>", P + "Button1", "x").Location);
            // Looking the row up by EnProAttName 'Size§' also checks that the one attribute was
            // stored with its § ending.
            string id = site.Scalar("SELECT ID FROM EnProducts WHERE EnProShortName='TE-Drill' AND EnProAttName='Size§'");
            // The posted <XL> is shown HTML-encoded on the edit form.
            Assert.Contains("value='&lt;XL&gt;'", admin.Get(En + "EnAdminProManager.aspx?CMD=Edit&EnProId=" + id).Body);
            site.Query(Others("EnProducts (EnProShortName, EnProClassId)"));
            string listed = admin.Get(En + "EnPro.aspx?ClassID=" + cls).Body;
            site.Query("DELETE FROM EnProducts WHERE EnProShortName='TP-Other'");
            Assert.Contains("TE-Drill", listed);
            // With ten fillers in class 0, the one-product list for this class offers no second
            // page.
            Assert.DoesNotContain("AspNetPager1','2')", listed);
            Assert.Contains("Flag=1", admin.PostBack(En + "EnPro.aspx", "CheckBox", id, P + "Button2", "x").Location);
            // The class is deleted by GET once its product is gone.
            Assert.Contains("Flag=1", admin.Get(En + "EnAdminEditProClass.aspx?CMD=Delete&ProClassID=" + cls).Location);
            // Both counts must be zero, so their sum is 0.
            Assert.Equal("0", site.Scalar("SELECT (SELECT COUNT(*) FROM EnProducts WHERE ID=@p0) + (SELECT COUNT(*) FROM EnProClass WHERE ID=@p1)", id, cls));
        }

        [Fact]
        public void ColoursAreAddedMadeDefaultEditedAndDeleted()
        {
            // Inserted directly in class 0, since only the product's ID matters to the colour
            // pages.
            site.Query("INSERT INTO Products (ProShortName, ProClassId) VALUES ('TK-Product', 0)");
            string pro = site.Scalar("SELECT ID FROM Products WHERE ProShortName='TK-Product'");
            // Base URL ending in CMD=, completed with New or with Edit&ColId= and an ID.
            string form = Zh + "AdminProColorManager.aspx?ProId=" + pro + "&CMD=";
            // Only red gets a photo, which the list then shows.
            Assert.Contains("Flag=1", admin.PostBack(form + "New", P + "ColorName_Input", "TK-Red", P + "txtColorPhotoUrl", "/up/red.jpg", P + "Button1", "x").Location);
            Assert.Contains("Flag=1", admin.PostBack(form + "New", P + "ColorName_Input", "TK-Blue", P + "Button1", "x").Location);
            string red = site.Scalar("SELECT ID FROM ProColor WHERE ColorName='TK-Red'");
            string blue = site.Scalar("SELECT ID FROM ProColor WHERE ColorName='TK-Blue'");
            // The list renders the stored photo path as an image src.
            Assert.Contains("src=\"/up/red.jpg\"", admin.Get(Zh + "AdminProColor.aspx?ProId=" + pro).Body);

            // IsDefault.aspx marks blue as the product's default colour and redirects back to its
            // colour list.
            Assert.Contains("AdminProColor.aspx?ProId=" + pro, admin.Get(Zh + "IsDefault.aspx?ProId=" + pro + "&ColId=" + blue).Location);
            Assert.Contains("Flag=1", admin.PostBack(form + "Edit&ColId=" + blue, P + "ColorName_Input", "TK-Navy", P + "Button1", "x").Location);
            // Renaming blue through the edit form keeps IsDefault at 1.
            Assert.Equal("TK-Navy|1", site.Scalar("SELECT ColorName || '|' || IsDefault FROM ProColor WHERE ID=@p0", blue));
            // The list now offers red a link to become the default.
            Assert.Contains("IsDefault.aspx?ProId=" + pro + "&ColId=" + red, admin.Get(Zh + "AdminProColor.aspx?ProId=" + pro).Body);

            // Both colour IDs go in one comma-separated CheckBox value.
            Assert.Contains("Flag=1", admin.PostBack(Zh + "AdminProColor.aspx?ProId=" + pro, "CheckBox", red + "," + blue, P + "Button2", "x").Location);
            Assert.Equal("0", site.Scalar("SELECT COUNT(*) FROM ProColor WHERE ProId=@p0", pro));
        }

        [Fact]
        public void FormsRefuseAProductWithoutClassAndUnpairedColourPictures()
        {
            // Without HFProClassId the product form refuses with Flag=0.
            Assert.Contains("Flag=0", admin.PostBack(Zh + "AdminProManager.aspx?CMD=New", P + "ProShortName_Input", "TR-NoClass", P + "Button1", "x").Location);
            // Two small pictures, one per line, against a single large picture are refused as
            // unpaired.
            Assert.Contains("Flag=0", admin.PostBack(Zh + "AdminProColorManager.aspx?CMD=New&ProId=1", P + "ColorName_Input", "TR-Colour",
                P + "txtProAllOtherPhotoUrl", "a.jpg\r\nb.jpg", P + "txtProAllOtherBPhotoUrl", "A.jpg", P + "Button1", "x").Location);
            // Neither refused form may have written a row.
            Assert.Equal("0", site.Scalar("SELECT (SELECT COUNT(*) FROM Products WHERE ProShortName LIKE 'TR-%') + (SELECT COUNT(*) FROM ProColor WHERE ColorName LIKE 'TR-%')"));
        }

        [Fact]
        public void CommentIsListedRepliedToAndDeleted()
        {
            // No page of the site writes product comments; the front template only lists them.
            site.Query("INSERT INTO Products (ProShortName, ProClassId) VALUES ('TM-Product', 0)");
            // ProId comes from the new product's row, so the admin list can show the product's
            // name beside the comment title.
            site.Query("INSERT INTO ProComment (PTitle, PContent, PUserName, ProId, PLanguang) SELECT 'TM-Title', 'good', 'tom', ID, 1 FROM Products WHERE ProShortName='TM-Product'");
            string id = site.Scalar("SELECT ID FROM ProComment WHERE PTitle='TM-Title'");
            string list = admin.Get(Zh + "AdminProComment.aspx").Body;
            Assert.Contains("TM-Title", list);
            Assert.Contains("TM-Product", list);
            // ProReply's Button1 stores the reply in PReContent.
            Assert.Contains("Flag=1", admin.PostBack(Zh + "ProReply.aspx?CMD=Edit&CommId=" + id, P + "PReContent_Input", "thanks", P + "Button1", "x").Location);
            Assert.Equal("thanks", site.Scalar("SELECT PReContent FROM ProComment WHERE ID=@p0", id));
            Assert.Contains("Flag=1", admin.PostBack(Zh + "AdminProComment.aspx", "CheckBox", id, P + "Button2", "x").Location);
            Assert.Null(site.Scalar("SELECT ID FROM ProComment WHERE ID=@p0", id));
        }

        [Fact]
        public void OrderPlacedThroughTheCartIsShownProcessedAndDeleted()
        {
            site.Query("INSERT INTO Products (ProShortName, ProNum, ProPPice, ProClassId) VALUES ('TO-Product', 'TO-1', 12.5, 0)");
            string pro = site.Scalar("SELECT ID FROM Products WHERE ProShortName='TO-Product'");
            // A second Browser without the admin login plays the shopper.
            Browser shopper = site.Browser();
            // Adding two of the product to the cart answers with a 302 redirect.
            Assert.Equal(302, shopper.Get("/Common/Cart.aspx?ProId=" + pro + "&Language=zh&Color=red&Size=L&GNum=2&ShopCarUrl=/ShopCar.aspx").Status);
            // Action=order turns the cart into an order for a guest buyer; the + in UserAdd
            // decodes to a space.
            Assert.Contains("Flag=1", shopper.Get("/Common/Cart.aspx?Action=order&Language=zh&UserName=TO-Buyer&UserTel=555&UserAdd=Street+1").Location);
            string id = site.Scalar("SELECT ID FROM OrderList WHERE OrderUserName='TO-Buyer'");
            // The order number is read back because the admin order pages take both the ID and the
            // number.
            string num = site.Scalar("SELECT OrderNum FROM OrderList WHERE ID=@p0", id);

            string list = admin.Get(Zh + "AdminOrderList.aspx").Body;
            Assert.Contains("AdminOrderManger.aspx?OrderId=" + id + "&OrderNum=" + num, list);
            // 等待处理 is the status label of a new, unprocessed order.
            Assert.Contains("等待处理", list);
            string order = Zh + "AdminOrderManger.aspx?OrderId=" + id + "&OrderNum=" + num;
            // The order page lists the product by its ProNum.
            Assert.Contains("TO-1", admin.Get(order).Body);
            // Choosing rd2 in the OState radio list stores state 2 and stamps OrderSentTime.
            Assert.Contains("Flag=1", admin.PostBack(order, P + "OState", "rd2", P + "Button1", "x").Location);
            // IS NOT NULL evaluates to 1 once a send time is set.
            Assert.Equal("2|1", site.Scalar("SELECT OState || '|' || (OrderSentTime IS NOT NULL) FROM OrderList WHERE ID=@p0", id));
            // UserId 0 with the order number shows the guest buyer's delivery details.
            Assert.Contains("value=\"Street 1\"", admin.Get(Zh + "UserInfo.aspx?UserId=0&OrderNum=" + num).Body);

            // The order list deletes by CheckBox and Button2 like the other lists.
            Assert.Contains("Flag=1", admin.PostBack(Zh + "AdminOrderList.aspx", "CheckBox", id, P + "Button2", "x").Location);
            Assert.Null(site.Scalar("SELECT ID FROM OrderList WHERE ID=@p0", id));
        }
    }
}
