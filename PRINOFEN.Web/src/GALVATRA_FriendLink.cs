/*
 * Keeps all FriendLinks rows in the cache key "FriendLinks", newest ID first, and answers lookups
 * and the Flanguage filters from that list. Both Delete overloads drop the cache before deleting,
 * so the next GetAllIlist call rebuilds the list from the table.
 */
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
    public class GALVATRA_FriendLink
    {
        public SourceList<GALVATRA.Model.FriendLinks> GetAllIlist()
        {
            if (null == GALVATRAPage.GetCache("FriendLinks"))
            {
                GALVATRAPage.SCache("FriendLinks", DbSession.Default.From<GALVATRA.Model.FriendLinks>().OrderBy(GALVATRA.Model.FriendLinks._.ID.Desc).ToList());
            }
            return (SourceList<GALVATRA.Model.FriendLinks>)GALVATRAPage.GetCache("FriendLinks");
        }
        public SourceList<GALVATRA.Model.FriendLinks> GetChList()
        {
            // Keeps only entries with Flanguage 1. GetEnList takes those with 0, so any other
            // value appears in neither list.
            return GetAllIlist().FindAll(p => p.Flanguage == 1);
        }
        public SourceList<GALVATRA.Model.FriendLinks> GetEnList()
        {
            return GetAllIlist().FindAll(p => p.Flanguage == 0);
        }
        public GALVATRA.Model.FriendLinks GetModel(int Id)
        {
            return GetAllIlist().Find(p => p.ID == Id);
        }
        /// <summary>
        /// 清除缓存
        /// </summary>
        /// <returns></returns>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("FriendLinks");
        }
        public int Delete(int Id)
        {
            // The cache is cleared before the delete runs; the list is reloaded on the next read,
            // not here.
            ClearCache();
            return DbSession.Default.Delete<GALVATRA.Model.FriendLinks>(GALVATRA.Model.FriendLinks._.ID==Id);
        }
        public int Delete(string Ids)
        {
            ClearCache();
            // A list such as "7,9" becomes {"7","9"}, and both IDs are deleted with a single IN
            // condition.
            string[] idsArr = StringHelper.SplitString(Ids, ",");
            return DbSession.Default.Delete<GALVATRA.Model.FriendLinks>(GALVATRA.Model.FriendLinks._.ID.In(idsArr));
        }
    }
}
