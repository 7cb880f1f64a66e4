/// <summary>
/// 搜索项目
/// </summary>
namespace GALVATRA.Common
{
    /// <summary>
    /// Plain holder for one search result. Every property is a bare get/set over its backing field
    /// with no checks, so any value never set stays null.
    /// </summary>
    public class SearchItem
    {
        #region 属性
        /// <summary>
        /// 表名
        /// </summary>
        private string _tableName;
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        /// <summary>
        /// ID
        /// </summary>
        private string _Id;
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// ChannelId
        /// </summary>
        private string _ChannelId;
        public string ChannelId
        {
            get { return _ChannelId; }
            set { _ChannelId = value; }
        }

        /// <summary>
        /// Title
        /// </summary>
        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        /// <summary>
        /// Url
        /// </summary>
        private string _Url;
        /// <summary>
        /// Url, Summary and Tags are stored exactly as given, and nothing here encodes, trims or
        /// splits them.
        /// </summary>
        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }

        /// <summary>
        /// Summary
        /// </summary>
        private string _Summary;
        public string Summary
        {
            get { return _Summary; }
            set { _Summary = value; }
        }

        /// <summary>
        /// Tags
        /// </summary>
        private string _Tags;
        public string Tags
        {
            get { return _Tags; }
            set { _Tags = value; }
        }

        /// <summary>
        /// 增加时间
        /// </summary>
        private string _AddDate;
        /// <summary>
        /// The date is kept as a string, and this class neither parses nor validates its format, so
        /// callers decide how it is written and read.
        /// </summary>
        public string AddDate
        {
            get { return _AddDate; }
            set { _AddDate = value; }
        } 
        #endregion 
    }
}
