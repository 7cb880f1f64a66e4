/*
 * Converts between RSS text and the RssFeed model. RssWriter appends markup for the channel and
 * then for each item, HTML-encoding some fields and wrapping item titles and descriptions in
 * CDATA. RssReader takes the channel title, description and link from the first regex match in the
 * raw text. It then loads the same text as XML and turns each item element, or each entry element
 * when there is no item, into an RssItem by testing substrings of the child names. Text that is
 * not well-formed XML makes LoadXml throw.
 */
using System;
using System.Text;

namespace GALVATRA.Common
{
    public class RssWriter
    {
        /// <summary>
        /// Invariant culture keeps English names, as in "Sat, 01 Jan 2000 10:00:00 GMT". "GMT" is
        /// literal text, so item dates are printed as stored, with no conversion.
        /// </summary>
        private const string dateFormat = "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'";
        private RssFeed feed = null;
        public RssWriter(RssFeed feed)
        {
            this.feed = feed;
        }
        public string GetHtml()
        {
            // A null feed gives an empty string rather than an empty document.
            if (feed == null) return "";
            System.Text.StringBuilder sb = new StringBuilder();
            // The declaration only names the encoding; the caller must write the string with that
            // same Encoding.
            sb.AppendFormat("<?xml version=\"1.0\" encoding=\"{0}\"?>", feed.Encode.BodyName);
            sb.Append("<rss version=\"2.0\">");
            sb.Append("<channel>");
            sb.AppendFormat("<title>{0}</title>", feed.Title);
            sb.AppendFormat("<link>{0}</link>", feed.Link);
            sb.AppendFormat("<description>{0}</description>", HtmlEncode(feed.Description));
            sb.AppendFormat("<pubDate>{0}</pubDate>", System.DateTime.UtcNow.ToString(dateFormat, System.Globalization.CultureInfo.InvariantCulture));
            sb.AppendFormat("<generator>{0}</generator>", feed.Link);

            // A null Items collection is treated as empty, which produces a channel with no items.
            foreach (RssItem item in feed.Items ?? new RssItemCollection())
            {
                sb.Append("<item>");
                sb.AppendFormat("<title><![CDATA[{0}]]></title>", item.Title);
                sb.AppendFormat("<link>{0}</link>", HtmlEncode(item.Link));
                sb.AppendFormat("<description><![CDATA[{0}]]></description>", item.Description);
                // Only an empty string omits the element. AppendFormat prints null as empty, so a
                // null Author still writes an empty element.
                if (item.Author != "") sb.AppendFormat("<author>{0}</author>", item.Author);
                if (item.Category != "") sb.AppendFormat("<category>{0}</category>", item.Category);
                sb.AppendFormat("<pubDate>{0}</pubDate>", item.PubDate.ToString(dateFormat, System.Globalization.CultureInfo.InvariantCulture));
                sb.AppendFormat("<guid>{0}</guid>", HtmlEncode(item.Link));
                sb.Append("</item>");
            }
            sb.Append("</channel>");
            sb.Append("</rss>");
            return sb.ToString();
        }
        private string HtmlEncode(string raw)
        {
            return System.Web.HttpUtility.HtmlEncode(raw);
        }
    }
    /// <summary>
    /// RssReader 的摘要说明
    /// </summary>
    public class RssReader
    {
        private string html;
        public RssReader(string html)
        {
            this.html = html;
        }
        public RssFeed Read()
        {
            RssFeed feed = new RssFeed();
            // The lazy groups stop at the first closing tag. Without RegexOptions.Singleline, a
            // value that spans lines is not matched.
            System.Text.RegularExpressions.Regex titleRegex = new System.Text.RegularExpressions.Regex("<title>(.+?)</title>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex descriptionRegex = new System.Text.RegularExpressions.Regex("<description>(.+?)</description>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Regex linkRegex = new System.Text.RegularExpressions.Regex("<link>(.+?)</link>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Match mach = titleRegex.Match(html);
            if (mach.Success) feed.Title = mach.Groups[1].Value;

            mach = descriptionRegex.Match(html);
            if (mach.Success) feed.Description = mach.Groups[1].Value;

            mach = linkRegex.Match(html);
            if (mach.Success) feed.Link = mach.Groups[1].Value;

            RssItemCollection items = new RssItemCollection();
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // With no resolver, external resources such as DTDs are not fetched while loading.
            doc.XmlResolver = null;
            doc.LoadXml(html);
            // Matching uses the qualified name, so a prefixed element such as atom:entry is not
            // found. entry is tried only when no item exists.
            System.Xml.XmlNodeList list = doc.GetElementsByTagName("item");
            if (list == null || list.Count == 0)
                list = doc.GetElementsByTagName("entry");
            if (list == null || list.Count == 0)
                return feed;
            foreach (System.Xml.XmlNode node in list)
            {
                items.Add(ReadItem(node));
            }
            feed.Items = items;
            return feed;
        }

        public RssItem ReadItem(System.Xml.XmlNode itemNode)
        {
            RssItem item = new RssItem();
            string tagName, dateString;
            // The tests run in order and match substrings. pubDate, dc:date and Atom's updated all
            // count as dates, and media:content fills Description. When a field repeats, the last
            // child wins, except for categories.
            foreach (System.Xml.XmlNode node in itemNode.ChildNodes)
            {
                tagName = node.Name.ToLower();
                if (tagName.Contains("title"))
                {
                    item.Title = node.InnerText.Trim();
                }
                else if (tagName.Contains("link"))
                {
                    // Atom links carry the URL in href; RSS links carry it as text.
                    if (node.Attributes["href"] != null)
                        item.Link = node.Attributes["href"].Value;
                    else
                        item.Link = node.InnerText.Trim();
                }
                else if (tagName.Contains("author"))
                {
                    item.Author = node.InnerText.Trim();
                }
                else if (tagName.Contains("category"))
                {
                    // Categories are joined with commas and the trailing comma is trimmed after
                    // the loop, so "a" and "b" give "a,b".
                    item.Category = item.Category + node.InnerText.Trim() + ",";
                }
                else if (tagName.Contains("date"))
                {
                    dateString = node.InnerText.Trim();
                    item.PubDate = GetPubDate(dateString);
                }
                else if (tagName.Contains("description") || tagName.Contains("content"))
                {
                    item.Description = System.Web.HttpUtility.HtmlDecode(node.InnerText);
                }
                else if (tagName.Contains("summary"))
                {
                    // summary fills Description only if nothing has set it yet, and a later
                    // description or content element still overwrites it.
                    if (item.Description == "") item.Description = System.Web.HttpUtility.HtmlDecode(node.InnerText);
                }
            }
            item.Category = item.Category.Trim(new char[] { ',' });
            return item;
        }
        private DateTime GetPubDate(string date)
        {
            // Local now stays as the result for an empty or unparsable date.
            DateTime pubDate = System.DateTime.Now;
            if (date != "")
            {
                // For an RFC 822 date, "Sat, 01 Jan 2000 10:00:00 GMT" first loses the weekday.
                // Then Replace removes every occurrence of the fifth token, "GMT", so the time
                // parses as local.
                if (date.Contains(","))
                    date = date.Substring(date.IndexOf(",") + 1).Trim();
                if (date.Split(new char[] { ' ' }).Length > 4)
                    date = date.Replace(date.Split(new char[] { ' ' })[4], "");

                if (date.Contains("."))
                    date = date.Split(new char[] { '.' })[0].Trim();

                // For an ISO date, "2000-01-01T10:00:00Z" becomes "2000-01-01 10:00:00Z". The cut
                // below keeps two characters after the last colon, which leaves "2000-01-01
                // 10:00:00".
                date = date.Replace("T", " ");
                if (date.Substring(date.LastIndexOf(":") + 1).Length > 2)
                    date = date.Substring(0, date.LastIndexOf(":") + 3);
                // Parse uses the current culture. Any failure is swallowed and the default
                // remains.
                try
                {
                    pubDate = DateTime.Parse(date.Trim());
                }
                catch
                {
                }
            }
            return pubDate;
        }
    }
}
