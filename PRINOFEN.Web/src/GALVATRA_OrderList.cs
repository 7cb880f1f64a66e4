/*
 * Queries OrderList rows directly through DbSession.Default using caller-supplied WhereClip
 * filters, without any caching.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Model;
using GALVATRA.Config;
using GALVATRA.Common;
using GALVATRA.Pager;
using MySoft.Data;

namespace PRINOFEN.Web
{
    public class GALVATRA_OrderList
    {
        public SourceList<OrderList> GetAllList(WhereClip clip)
        {
            return DbSession.Default.From<OrderList>().Where(clip).OrderBy(OrderList._.ID.Desc).ToList();
        }
        public int Count(WhereClip clip)
        {
            return DbSession.Default.Count<OrderList>(clip);
        }
        public OrderList GetModel(WhereClip clip)
        {
            // The same descending ID order as in GetAllList is applied before ToSingle, so that
            // order decides which row comes first when the filter matches several.
            return DbSession.Default.From<OrderList>().Where(clip).OrderBy(OrderList._.ID.Desc).ToSingle();
        }
        public int Delete(string Ids)
        {
            string[] idsArr = StringHelper.SplitString(Ids, ",");
            // Comma-separated IDs are deleted through one IN condition, and the affected count is
            // returned.
            return DbSession.Default.Delete<OrderList>(OrderList._.ID.In(idsArr));
        }
    }
}
