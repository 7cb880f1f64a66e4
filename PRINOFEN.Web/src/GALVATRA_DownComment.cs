/*
 * Counts, loads and deletes DownComment rows directly through DbSession.Default, with no caching.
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
    public class GALVATRA_DownComment
    {
        public int Count(WhereClip clip)
        {
            return DbSession.Default.Count<DownComment>(clip);
        }
        
        public DownComment GetModel(int Id)
        {
            return DbSession.Default.From<DownComment>().Where(DownComment._.ID==Id).ToSingle();
        }
        public int Delete(string Ids)
        {
            string[] idsArr = StringHelper.SplitString(Ids, ",");
            // Ids is split at commas and every row whose ID is among the parts is removed in one
            // call. For example, "3,5" deletes IDs 3 and 5, and the result is the number Delete
            // reports.
            return DbSession.Default.Delete<DownComment>(DownComment._.ID.In(idsArr));
        }
    }
}
