/*
 * Manages EnNewClass category rows that form a tree through EnClassPath, EnClassParentId,
 * EnClassChildCount and a global EnClassOrder. The whole table, sorted by EnClassOrder, is cached
 * under "EnNewClass". Lookups by ID, path or parent ID filter that cached list. GetList by ID
 * string, GetLikeList, GetClassOrder and Delete hit the database instead. Database changes reach
 * the cached list only after ClearCache forces GetAllIlist to reload.
 */
using System;
using MySoft.Data;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;

namespace PRINOFEN.Web
{
    public class GALVATRA_EnNewClass
    {

        #region 获取全部数据集合×

        public SourceList<EnNewClass> GetAllIlist()
        {
            // The database is read only when the cache entry is missing. Every other call returns
            // the same cached list.
            if (GALVATRAPage.GetCache("EnNewClass") == null)
            {
                GALVATRAPage.SCache("EnNewClass", DbSession.Default.From<EnNewClass>().OrderBy(EnNewClass._.EnClassOrder.Asc).ToList());
            }
            return (SourceList<EnNewClass>)GALVATRAPage.GetCache("EnNewClass");
        }

        #endregion

        #region 根据父类ID获得此类所有子数据×

        /// <summary>
        /// 根据父类ID获得此类所有子数据
        /// </summary>
        /// <param name="id">父类ID</param>
        /// <returns></returns>
        public SourceList<EnNewClass> GetList(int id)
        {
            // This filters the cached list, so children keep their EnClassOrder sequence and may
            // be stale until ClearCache.
            return GetAllIlist().FindAll(p => p.EnClassParentId == id);
        }

        #endregion

        #region 根据ID集获取数据集合×

        public SourceList<EnNewClass> GetList(string Ids)
        {
            // This queries the database, not the cache, so it sees rows changed since the last
            // cache load.
            return DbSession.Default.From<EnNewClass>()
                .Where(EnNewClass._.ID.In(StringHelper.SplitString(Ids, ",")))
                .OrderBy(EnNewClass._.EnClassOrder.Asc).ToList();
        }
        #endregion

        #region 获得此栏目实体的LIKE匹配数据集合

        public SourceList<EnNewClass> GetLikeList(string ClassPath)
        {
            return DbSession.Default.From<EnNewClass>().Where(EnNewClass._.EnClassPath.Contains(ClassPath)).OrderBy(EnNewClass._.EnClassOrder.Asc).ToList();
        }
        #endregion

        #region 根据ID获取实体

        /// <summary>
        /// 根据ID获取实体
        /// </summary>
        /// <param name="Id">ID</param>
        /// <returns></returns>
        public EnNewClass GetModel(int Id)
        {
            // This searches the cached list, so a class added since the last load is not found
            // until ClearCache.
            return GetAllIlist().Find(p => p.ID == Id);
        }
        #endregion

        #region 根据栏目路径获取实体

        /// <summary>
        /// 根据栏目路径获取实体
        /// </summary>
        /// <param name="ClassPath">栏目路径</param>
        /// <returns></returns>
        public EnNewClass GetModel(string ClassPath)
        {
            return GetAllIlist().Find(p => p.EnClassPath == ClassPath);
        }
        #endregion

        #region 根据栏目ID返回栏目名称×
        public string ReturnClassName(int id)
        {
            EnNewClass model = GetModel(id);
            if (model != null)
                return model.EnClassName;
            else
                return string.Empty;
        }
        #endregion

        /// <summary>
        /// 返回栏目排序编号
        /// </summary>
        /// <param name="id">父栏目ID</param>
        /// <returns></returns>
        public int GetClassOrder(int id)
        {
            int newOrder = 0;
            EnNewClass model = GetModel(id);
            if (model != null)
            {
                // A parent with no children places the new child right after itself. Otherwise the
                // child goes after the highest EnClassOrder among rows whose path contains the
                // parent's path.
                if (model.EnClassChildCount == 0)
                    newOrder = model.EnClassOrder.Value;
                else
                    newOrder = DbSession.Default.Max<EnNewClass, int>(EnNewClass._.EnClassOrder, EnNewClass._.EnClassPath.Contains(model.EnClassPath));

                // All rows after newOrder shift down one, freeing newOrder + 1. For example, with
                // parent order 3 and children at 4 and 5, rows 6 and up become 7 and up, and 6 is
                // returned. Only the database changes here, not the cache.
                DbSession.Default.Update<EnNewClass>(EnNewClass._.EnClassOrder, EnNewClass._.EnClassOrder + 1, EnNewClass._.EnClassOrder > newOrder);
            }
            // If the ID matches no cached class, no rows shift and the result is 1.
            return newOrder + 1;
        }

        /// <summary>
        /// 清除数据缓存
        /// </summary>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("EnNewClass");
        }

        /// <summary>
        /// 根据栏目路径删除数据
        /// </summary>
        /// <param name="ClassPath">栏目路径</param>
        /// <returns></returns>
        public int Delete(string ClassPath)
        {
            // Every row whose EnClassPath contains ClassPath is removed in one statement, and the
            // cache is left as it was.
            return DbSession.Default.Delete<EnNewClass>(EnNewClass._.EnClassPath.Contains(ClassPath));
        }
    }
}
