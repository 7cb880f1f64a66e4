/*
 * Parses small HTML strings with DhtmlNet and checks its DOM-style lookups: title, tag, ID and
 * name queries, forms, images, sibling links and selector search.
 */
using DhtmlNet;
using Xunit;

namespace PRINOFEN.Tests
{
    public class DhtmlNetTests
    {
        [Fact]
        public void ParsesTitleElementsFormsAndImages()
        {
            Document doc = new Document(
                "<html><head><title>Home</title></head><body>\r\n" +
                "<div id=\"main\" class=\"box\"><p>one</p><p>two</p></div>\n" +
                "<form action=\"/login.aspx\" method=\"post\"><input type=\"checkbox\" name=\"keep\" checked /></form>\n" +
                "<img src=\"logo.png\" width=\"120\" alt=\"logo\" />\n" +
                "</body></html>");

            Assert.Equal("Home", doc.Title);
            // Tag lookup ignores case: "P" finds the lower-case p elements.
            Assert.Equal(2, doc.GetElementsByTagName("P").Length);
            Element main = doc.GetElementById("main");
            Assert.Equal("<p>one</p><p>two</p>", main.InnerHTML);
            // An unknown ID gives null, not an exception.
            Assert.Null(doc.GetElementById("none"));
            Assert.Equal(1, doc.Forms.Length);
            Assert.Equal("/login.aspx", doc.Forms[0].Action);
            // A bare checked attribute, written without a value, reads back as "true".
            Assert.Equal("true", doc.GetElementsByName("keep")[0].Attributes["checked"].Value);
            Assert.Equal("logo.png", doc.Images[0].Src);
            Assert.Equal("120", doc.Images[0].Width);

            Document nested = new Document("<div><p><b>x</b></p><span>y</span></div>");
            Element p = nested.GetElementsByTagName("p")[0];
            // TagName is lower-cased before comparing because its case is not fixed here. The p's
            // next sibling is the span, skipping the b nested inside p.
            Assert.Equal("span", p.NextSibling.TagName.ToLower());
            Assert.Equal("p", nested.GetElementsByTagName("span")[0].PreviousSibling.TagName.ToLower());
            // A selector that matches nothing gives an empty array, not null.
            Assert.Equal(0, nested.Search("#none").Length);
        }
    }
}
