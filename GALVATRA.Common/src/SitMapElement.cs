/*
 * Holds one sitemap entry, a location string and a last-modified string, and builds a fixed list
 * of such entries. ElementsList ignores the instance it is called on and returns three new entries
 * whose paths and timestamps are literals written in the code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;//xml序列化

namespace GALVATRA.Common
{
    /// <summary>
    /// SitMapElement 的摘要说明
    /// </summary>
    public class SitMapElement
    {
		#region Define variable

		private string _locPath;
		/// <summary>
		/// Kept as a plain string, so no date format is checked; the literals below use an ISO
		/// 8601-style timestamp with a UTC offset.
		/// </summary>
		private string _lastmod; 
		#endregion Define variable

		#region Structure Function
		/// <summary>
		/// 构造函数
		/// </summary>
		public SitMapElement()
		{
		}
		#endregion

		#region Attribute
		/// <summary>
		/// url地址
		/// </summary>
		public string LocPath
		{
			get
			{
				return _locPath;
			}
			set
			{
				_locPath = value;
			} 
		}
        /// <summary>
        /// 最后修改时间
        /// </summary>
		public string Lastmod
		{
			get
			{
				return _lastmod;
			}
			set
			{
				_lastmod = value;
			} 
		} 
		#endregion

        /// <summary>
        /// 构建 sitmap 元素集
        /// </summary>
        /// <returns></returns>
        public List<SitMapElement> ElementsList()
        {           
            List<SitMapElement> Items = new List<SitMapElement>();

            // The variable is reassigned to a fresh object before each Add, so the list holds
            // three distinct instances rather than three references to one.
            SitMapElement Item1 =new SitMapElement();
            // The ampersand is stored unescaped; any escaping is left to whatever writes the entry
            // out.
            Item1.LocPath="product.aspx?id=1&pid=2";
            Item1.Lastmod="2009-03-17T23:10:19+08:00";
            Items.Add(Item1);

            Item1 = new SitMapElement();
            Item1.LocPath = "contact.html";
            Item1.Lastmod = "2009-03-17T22:59:47+08:00";
            Items.Add(Item1);

            Item1 = new SitMapElement();
            Item1.LocPath = "/category/index.html";
            Item1.Lastmod = "2009-03-16T23:10:19+08:00";
            Items.Add(Item1);
       
            return Items;
        }
    }
}
