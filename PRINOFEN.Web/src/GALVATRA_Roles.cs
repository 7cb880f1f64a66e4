/*
 * Caches every Roles row under "Roles", loaded in no particular order. ID lookups are served from
 * that cached list. Delete clears the cache and then removes the role from the database.
 */
using System.Data.SqlClient;
using MySoft.Data;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;

namespace PRINOFEN.Web
{
    public class GALVATRA_Roles
    {
        /// <summary>
        /// 得到全部数据并缓存
        /// </summary>
        /// <returns></returns>
        public SourceList<Roles> GetAllIlist()
        {
            // The roles are read from the database only when the cache entry is absent.
            if (GALVATRAPage.GetCache("Roles") == null)
            {
                GALVATRAPage.SCache("Roles", DbSession.Default.From<Roles>().ToList());
            }
            return (SourceList<Roles>)GALVATRAPage.GetCache("Roles");
        }

        /// <summary>
        /// 根据ID获取实体
        /// </summary>
        /// <param name="Id">ID</param>
        /// <returns></returns>
        public Roles GetModel(int Id)
        {
            return GetAllIlist().Find(p => p.ID == Id);
        }

        /// <summary>
        /// 清除数据缓存
        /// </summary>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("Roles");
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public int Delete(int RoleId)
        {
            // The cache is cleared first, so the next GetAllIlist call reloads from the database
            // rather than serving the list held before the delete.
            ClearCache();
            return DbSession.Default.Delete<Roles>(Roles._.ID == RoleId);
        }
    }
}
