/*
 * Reads admin role records through one cache entry, "AdminRoles". The first read loads the whole
 * table into that entry, and later reads, including GetModel's lookup by ID, search the cached
 * list. Delete empties the cache before removing rows, so the next read reloads the table from the
 * database.
 */
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using MySoft.Data;

namespace PRINOFEN.Web
{
    /// <summary>
    /// 用户权限等级
    /// </summary>
    public class GALVATRA_AdminRoles
    {
        /// <summary>
        /// 断缓存中取用户权限等级的数据
        /// </summary>
        /// <returns>管理员用户</returns>
        public SourceList<AdminRoles> GetAllIlist()
        {
            // A missing entry triggers one full-table load. The list is stored before it is
            // returned, so every caller gets the same cached list.
            if (GALVATRAPage.GetCache("AdminRoles") == null)
            {
                GALVATRAPage.SCache("AdminRoles", DbSession.Default.From<AdminRoles>().ToList());
            }
            return (SourceList<AdminRoles>)GALVATRAPage.GetCache("AdminRoles");
        }

        /// <summary>
        /// 得到用户
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public AdminRoles GetModel(int Id)
        {
            // Returns null when no cached role has this ID.
            return GetAllIlist().Find(p => p.ID == Id);
        }

        /// <summary>
        /// 清除缓存
        /// </summary>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("AdminRoles");
        }

        /// <summary>
        /// 删除管理员
        /// </summary>
        /// <param name="RoleId">管理员ID</param>
        /// <returns></returns>
        public int Delete(int RoleId)
        {
            // The cache is dropped first, so the next GetAllIlist call reads the table again and
            // no longer sees the deleted role. The return value is the row count from
            // DbSession.Delete.
            ClearCache();
            return DbSession.Default.Delete<AdminRoles>(AdminRoles._.ID == RoleId);
        }
    }
}
