/*
 * Keeps the whole MenuClass table, sorted by MSort ascending, in the page cache under "MenuClass"
 * and answers ID lookups from that cached list. Both Delete overloads clear the cache before the
 * database delete, so the next GetAllIlist reload reflects the removal.
 */
using System.Data;
using GALVATRA.Model;
using GALVATRA.Common;
using MySoft.Data;
using GALVATRA.Pager;

namespace PRINOFEN.Web
{
    /// <summary>
    /// 动态菜单BLL
    /// </summary>
    public class GALVATRA_MenuClass
    {
        /// <summary>
        /// 得到全部列表
        /// </summary>
        /// <returns></returns>
        public SourceList<MenuClass> GetAllIlist()
        {
            // The database is queried only when the entry is absent; later calls reuse the cached
            // list until ClearCache removes it.
            if (GALVATRAPage.GetCache("MenuClass") == null)
            {
                GALVATRAPage.SCache("MenuClass", DbSession.Default.From<MenuClass>().OrderBy(MenuClass._.MSort.Asc).ToList());
            }
            return (SourceList<MenuClass>)GALVATRAPage.GetCache("MenuClass");
        }

        /// <summary>
        /// 得到类型实体
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public MenuClass GetModel(int Id)
        {
            // Returns null when the cached list has no item with that ID.
            return GetAllIlist().Find(p => p.ID == Id);  
        }

        /// <summary>
        /// 清除缓存
        /// </summary>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("MenuClass");
        }


        /// <summary>
        /// 删除类别项目
        /// </summary>
        /// <param name="Id"></param>
        public int Delete(int Id)
        {
            ClearCache();
            return DbSession.Default.Delete<MenuClass>(MenuClass._.ID == Id);
        }

        /// <summary>
        /// 批量删除类别项目
        /// </summary>
        /// <param name="Ids"></param>
        public int Delete(string Ids)
        {
            ClearCache();
            // Comma-separated IDs such as "1,8" become the IN list; the method returns the number
            // of deleted rows.
            string[] strArry = StringHelper.SplitString(Ids, ",");
            return DbSession.Default.Delete<MenuClass>(MenuClass._.ID.In(strArry));
        }

    }
}
