/*
 * Reads Abouts rows through the default database session and keeps the full ordered list in the
 * page cache under the key "Abouts". GetModel searches that cached list, while GetList always
 * queries the database. ClearCache drops the entry, so the next GetAllIlist call reloads it from
 * the database.
 */
using System.Data;
using GALVATRA.Common;
using MySoft.Data;
using GALVATRA.Pager;


namespace PRINOFEN.Web
{
    public class GALVATRA_Abouts
    {
        #region  基本方法

        /// <summary>
        /// 得到全部对象列表
        /// </summary>
        public SourceList<GALVATRA.Model.Abouts> GetAllIlist()
        {
            // The database is read only on a cache miss, with rows ordered by AOrder and then by
            // ID; the list is then read back from the cache rather than taken from the local
            // query.
            if (GALVATRAPage.GetCache("Abouts") == null)
            {
                GALVATRAPage.SCache("Abouts", DbSession.Default.From<GALVATRA.Model.Abouts>().OrderBy(GALVATRA.Model.Abouts._.AOrder.Asc & GALVATRA.Model.Abouts._.ID.Asc).ToList());
            }
            return (SourceList<GALVATRA.Model.Abouts>)GALVATRAPage.GetCache("Abouts");
        }

        /// <summary>
        /// 得到一批对象列表
        /// </summary>
        public SourceList<GALVATRA.Model.Abouts> GetList(string[] strs)
        {
            return DbSession.Default.From<GALVATRA.Model.Abouts>().Where(GALVATRA.Model.Abouts._.ID.In(strs)).ToList();
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public GALVATRA.Model.Abouts GetModel(int Id)
        {
            // Searches the cached list, so a row changed in the database is seen here only after
            // ClearCache has dropped the old list.
            return GetAllIlist().Find(p => p.ID == Id);
        }

        /// <summary>
        /// 清空缓存
        /// </summary>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("Abouts");
        }
        #endregion  基本方法

    }
}
