using System;

namespace GALVATRA.Common
{
    /// <summary>
    /// RssItem类，一条Rss信息
    /// </summary>
    public class RssItem
    {
        public string Title = String.Empty;
        public string Link = String.Empty;
        public string Author = String.Empty;
        /// <summary>
        /// 分类，多个以","分隔
        /// </summary>
        public string Category = String.Empty;
        public string Description = String.Empty;
        /// <summary>
        /// Defaults to the local time at which the item was created.
        /// </summary>
        public DateTime PubDate = System.DateTime.Now;
    }
}
