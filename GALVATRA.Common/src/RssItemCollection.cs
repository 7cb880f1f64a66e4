using System.Collections;

namespace GALVATRA.Common
{
    /// <summary>
    /// RssItem 集合
    /// </summary>
    public class RssItemCollection : CollectionBase
    {
        /// <summary>
        /// 添加一条RssItem
        /// </summary>
        public int Add(RssItem item)
        {
            return List.Add(item);
        }
    }
}
