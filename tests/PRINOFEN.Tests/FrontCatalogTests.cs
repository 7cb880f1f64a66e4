/*
 * Checks the zh and en front pages by writing catalogue rows straight into the database and
 * reading the pages the site renders. NewsClass and ProClass insert top-level classes with a
 * comma-wrapped name as ClassPath. News and Product copy the class ID and path through INSERT ...
 * SELECT, so each returns a new row only when the class exists. The cart tests keep one visitor
 * Browser across requests because the cart lives in its cookies. They then check OrderList and
 * OrderDetail, or the cart pages themselves. Names start with FC- so the assertions match only
 * these rows.
 */
using System;
using Xunit;

namespace PRINOFEN.Tests
{
    /// <summary>
    /// The zh and en front pages (news, products, cart and order) as a visitor uses
    /// them. The front end only reads the catalogue, so the tests seed its rows straight into the
    /// database and then read the rendered templates.
    /// </summary>
    [Collection("FrontCatalog")]
    public class FrontCatalogTests
    {
        private readonly Site site;

        public FrontCatalogTests(Site site)
        {
            this.site = site;
        }

        private string NewsClass(string name)
        {
            return site.Insert("INSERT INTO NewClass (ClassName, ClassParentId, ClassOrder, ClassChildCount, ClassPath) VALUES (@p0, 0, 1, 0, ',' || @p0 || ',')", name);
        }

        private string News(string title, string classId, string body)
        {
            // The class's ID and ClassPath come from the selected NewClass row, so news filtered
            // by class path finds this item.
            return site.Insert("INSERT INTO News (Title, AddDate, NewSource, NewContent, ClassId, ClassPath, NewRcount, NewPic) SELECT @p0, datetime('now'), 'site', @p1, ID, ClassPath, 0, '' FROM NewClass WHERE ID=@p2", title, body, classId);
        }

        private string ProClass(string name)
        {
            return site.Insert("INSERT INTO ProClass (ClassName, ClassParentId, ClassOrder, ClassChildCount, ClassPath, PhotoUrl) VALUES (@p0, 0, 1, 0, ',' || @p0 || ',', '')", name);
        }

        private string Product(string name, string classId, decimal price, string content)
        {
            // The same price is written into both ProPPice and ProPrice, and ProNum is the name
            // with an N- prefix.
            return site.Insert("INSERT INTO Products (ProShortName, ProNum, ProPPice, ProPrice, ProClassId, ProClassPath, ProAddDate, ProLookCount, ProSortOrder, ProContent, ProKey, ProBigPic, ProSmallPic, ProIndexPic, ProZoomSPic) SELECT @p0, 'N-' || @p0, @p1, @p1, ID, ClassPath, datetime('now'), 0, 0, @p2, '', '', '', '', '' FROM ProClass WHERE ID=@p3", name, price, content, classId);
        }

        [Fact]
        public void NewsListShowsTheNewestTitlesOfAClassAndPages()
        {
            string a = NewsClass("FC-NewsA"), b = NewsClass("FC-NewsB");
            // 21 items in class A. The newest 20 (A21 down to A02) fill page 1, which leaves A01
            // for page 2.
            for (int i = 1; i <= 21; i++)
                News("FC-A" + i.ToString("00"), a, "x");
            News("FC-B01", b, "x");
            string page1 = site.AfterRestart("/NewsList.aspx?ClassId=" + a, "FC-A21");
            Assert.Contains("FC-NewsA", page1);
            Assert.Contains("FC-A02", page1);
            Assert.DoesNotContain("FC-A01", page1);
            // The list is limited to its class: class B's item never shows.
            Assert.DoesNotContain("FC-B01", page1);
            string page2 = site.Get("/NewsList.aspx?ClassId=" + a + "&pages=2").Body;
            Assert.Contains("FC-A01", page2);
            Assert.DoesNotContain("FC-A21", page2);
        }

        [Fact]
        public void ArticleShowsItsBodyAndCountsTheHit()
        {
            string id = News("FC-Article", NewsClass("FC-NewsC"), "<p>FC article body</p>");
            string page = site.AfterRestart("/NewsInfo.aspx?Id=" + id, "FC-NewsC");
            Assert.Contains("<p>FC article body</p>", page);
            Assert.Contains("FC-Article", page);
            // One view of the article raises NewRcount from 0 to 1.
            Assert.Equal("1", site.Scalar("SELECT NewRcount FROM News WHERE ID=@p0", id));
        }

        [Fact]
        public void ProductListFiltersByClassAndSearchByKeyword()
        {
            string a = ProClass("FC-ProA"), b = ProClass("FC-ProB");
            Product("FC-Lathe", a, 1, "heavy");
            Product("FC-Drill", b, 1, "FC-keyword inside");
            string list = site.AfterRestart("/ProductList.aspx?ClassId=" + a, "FC-ProA_");
            Assert.Contains("FC-Lathe", list);
            Assert.DoesNotContain("FC-Drill", list);
            // Searching by q_prokey matches text in the product content as well as names, so the
            // drill is found through its body.
            string found = site.Get("/ProductList.aspx?q_prokey=FC-keyword").Body;
            Assert.Contains("FC-Drill", found);
            Assert.DoesNotContain("FC-Lathe", found);
        }

        [Fact]
        public void ProductPageShowsTheProductAndItsColours()
        {
            string id = Product("FC-Press", ProClass("FC-ProC"), 99.5m, "<p>FC press text</p>");
            site.Query("INSERT INTO ProColor (ProId, ColorName, ColorPhotoUrl, ColorProPhotoUrl, ColorProBPhotoUrl, IsDefault) VALUES (@p0, 'FC-Green', '', '', '', 1)", id);
            string page = site.AfterRestart("/ProInfo.aspx?Id=" + id, "FC-Press_FC-ProC");
            Assert.Contains("FC press text", page);
            // The price 99.5 is shown with two decimals.
            Assert.Contains("99.50", page);
            Assert.Contains("value=\"FC-Green\"", page);
            // The page carries a hidden ProId field, which the cart form posts.
            Assert.Contains("name=\"ProId\" value=\"" + id + "\"", page);
        }

        [Fact]
        public void CartOrderWritesTheOrderWithItsLinesAndEmptiesTheCart()
        {
            string c = ProClass("FC-ProCart");
            string p1 = Product("FC-Cart1", c, 12.25m, ""), p2 = Product("FC-Cart2", c, 10, ""), p3 = Product("FC-Cart3", c, 2, "");
            Browser b = site.Browser();
            // GNum sets the quantity, and the redirect goes to the given ShopCarUrl.
            Response r = b.Get("/Common/Cart.aspx?ProId=" + p1 + "&Color=Red&Size=L&GNum=2&ShopCarUrl=/ShopCar.aspx");
            Assert.Equal("/ShopCar.aspx", r.Location);
            // With no GNum the line counts one item.
            b.Get("/Common/Cart.aspx?ProId=" + p2 + "&ShopCarUrl=/ShopCar.aspx");
            b.Get("/Common/Cart.aspx?ProId=" + p3 + "&GNum=3&ShopCarUrl=/ShopCar.aspx");
            string cart = b.Get("/ShopCar.aspx").Body;
            Assert.Contains("FC-Cart1", cart);
            Assert.Contains("FC-Cart3", cart);
            r = b.Post("/Common/Cart.aspx", "Action", "order", "Language", "zh", "UserName", "FC-Buyer", "UserAdd", "FC street");
            // The order redirect is URL-encoded, so it is decoded before matching.
            Assert.Contains("Pruduct.aspx", Uri.UnescapeDataString(r.Location));
            string order = site.Scalar("SELECT OrderNum FROM OrderList WHERE OrderUserName='FC-Buyer'");
            // Worked total: 12.25×2 + 10×1 + 2×3 = 24.5 + 10 + 6 = 40.5 across the three lines.
            Assert.Equal("40.5", site.Scalar("SELECT OPriceCount FROM OrderList WHERE OrderNum=@p0", order));
            Assert.Equal("3", site.Scalar("SELECT COUNT(*) FROM OrderDetail WHERE OrderNum=@p0", order));
            // The line keeps its quantity, colour and size as posted to the cart.
            Assert.Equal("2|Red|L", site.Scalar("SELECT Product_Num || '|' || Color || '|' || Size FROM OrderDetail WHERE OrderNum=@p0 AND Product_Id=@p1", order, p1));
            // With no line left the cart cookie is gone, and the cart pages still answer.
            r = b.Get("/ShopCar.aspx");
            Assert.Equal(200, r.Status);
            Assert.DoesNotContain("FC-Cart1", r.Body);
        }

        [Fact]
        public void CartKeepsTheLinesOfEachLanguageApart()
        {
            string c = ProClass("FC-ProTwin");
            // The zh product's ID is forced to 5000 so an English product can share the same ID.
            // The cart must then tell the two lines apart by language.
            site.Query("UPDATE Products SET ID=5000 WHERE ID=@p0", Product("FC-ZhTwin", c, 5, ""));
            string other = Product("FC-ZhOther", c, 1, "");
            site.Query("INSERT INTO EnProducts (ID, EnProShortName, EnProNum, EnProPPice, EnProAddDate, EnProBigPic, EnProSmallPic, EnProZoomSPic) VALUES (5000, 'FC-EnTwin', 'E-2', 3, datetime('now'), '', '', '')");
            Browser b = site.Browser();
            b.Get("/Common/Cart.aspx?ProId=5000&Color=Red&Size=L&ShopCarUrl=/ShopCar.aspx");
            b.Get("/Common/Cart.aspx?ProId=5000&Language=en&Color=Red&Size=L&ShopCarUrl=/En/ShopCar.aspx");
            b.Get("/Common/Cart.aspx?ProId=" + other + "&ShopCarUrl=/ShopCar.aspx");
            Assert.Contains("FC-EnTwin", b.Get("/En/ShopCar.aspx").Body);
            // Remove numbers the lines of the page's language: the first English line goes.
            b.Get("/Common/Cart.aspx?Action=delete&Num=0&Language=en");
            Assert.DoesNotContain("FC-EnTwin", b.Get("/En/ShopCar.aspx").Body);
            // Removing the English line leaves both Chinese lines in place.
            string zh = b.Get("/ShopCar.aspx").Body;
            Assert.Contains("FC-ZhTwin", zh);
            Assert.Contains("FC-ZhOther", zh);
        }

        [Fact]
        public void CartWithoutShopCarUrlShowsTheSiteMessage()
        {
            Response r = site.Get("/Common/Cart.aspx?ProId=1");
            // Without ShopCarUrl the cart redirects to the admin message page with Flag=0, and the
            // message names the missing parameter.
            Assert.Contains("/admin/Msg.aspx?Flag=0", r.Location);
            Assert.Contains("ShopCarUrl", r.Location);
        }

        [Fact]
        public void EnglishPagesRenderTheEnglishTables()
        {
            string c = site.Insert("INSERT INTO EnNewClass (EnClassName, EnClassParentId, EnClassOrder, EnClassChildCount, EnClassPath) VALUES ('FC-EnClass', 0, 1, 0, ',fc-en,')");
            site.Insert("INSERT INTO EnNews (EnTitle, EnAddDate, EnNewContent, EnClassId, EnClassPath, EnNewRcount, EnNewPic) VALUES ('FC-EnNews', datetime('now'), 'x', @p0, ',fc-en,', 0, '')", c);
            string pc = site.Insert("INSERT INTO EnProClass (EnClassName, EnClassParentId, EnClassOrder, EnClassChildCount, EnClassPath) VALUES ('FC-EnPro', 0, 1, 0, ',fc-enp,')");
            string p = site.Insert("INSERT INTO EnProducts (EnProShortName, EnProNum, EnProPPice, EnProClassId, EnProClassPath, EnProAddDate, EnProLookCount, EnProContent, EnProBigPic, EnProSmallPic, EnProZoomSPic) VALUES ('FC-EnLathe', 'E-1', 7.25, @p0, ',fc-enp,', datetime('now'), 0, 'FC english text', '', '', '')", pc);
            string list = site.AfterRestart("/En/NewsList.aspx?ClassId=" + c, "FC-EnClass");
            Assert.Contains("/En/NewsInfo.aspx?Id=", list);
            Assert.Contains("FC-EnNews", list);
            string product = site.Get("/En/ProInfo.aspx?Id=" + p).Body;
            Assert.Contains("FC english text", product);
            Assert.Contains("7.25", product);
            // The English product page sends its cart form back to /En/ShopCar.aspx.
            Assert.Contains("name=\"ShopCarUrl\" value=\"/En/ShopCar.aspx\"", product);
        }
    }
}
