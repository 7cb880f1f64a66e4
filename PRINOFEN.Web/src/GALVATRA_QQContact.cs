/*
 * Caches every QQContact row under "QQContact", newest ID first, and answers ID and CType lookups
 * from that list. Deletes drop the cache first and then remove rows, so the following read reloads
 * the table.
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
    public class GALVATRA_QQContact
    {
        public SourceList<QQContact> GetAllIlist()
        {
            if (null == GALVATRAPage.GetCache("QQContact"))
            {
                GALVATRAPage.SCache("QQContact", DbSession.Default.From<QQContact>().OrderBy(QQContact._.ID.Desc).ToList());
            }
            return (SourceList<QQContact>)GALVATRAPage.GetCache("QQContact");
        }
        public SourceList<QQContact> GetList(int Ctype)
        {
            // The filter runs on the cached list, so rows added since the last load are missing
            // until the cache is cleared.
            return GetAllIlist().FindAll(p => p.CType == Ctype);
        }
        public QQContact GetModel(int Id)
        {
            return GetAllIlist().Find(p => p.ID == Id);
        }
        /// <summary>
        /// 清除缓存
        /// </summary>
        /// <returns></returns>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("QQContact");
        }
        public int Delete(int Id)
        {
            ClearCache();
            return DbSession.Default.Delete<QQContact>(QQContact._.ID==Id);
        }
        public int Delete(string Ids)
        {
            ClearCache();
            // "2,4" is split into {"2","4"}, and both rows are deleted through one IN condition.
            string[] idsArr = StringHelper.SplitString(Ids, ",");
            return DbSession.Default.Delete<QQContact>(QQContact._.ID.In(idsArr));
        }
    }
}
