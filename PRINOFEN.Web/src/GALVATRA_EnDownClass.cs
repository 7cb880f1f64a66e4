/*
 * Manages EnDownClass category rows, which form a tree described by a path string, a child count
 * and a global EnClassOrder. The full list, sorted by EnClassOrder, is held in the page cache
 * under "EnDownClass", and lookups by ID or path search that cached copy. GetList, GetLikeList,
 * GetClassOrder and Delete work on the database directly. Their changes appear in the cached list
 * only after ClearCache makes GetAllIlist reload.
 */
using System;
using MySoft.Data;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;

namespace PRINOFEN.Web
{
    public class GALVATRA_EnDownClass
    {
        #region 获取全部数据集合×

        public SourceList<EnDownClass> GetAllIlist()
        {
            // The database is queried only when the cache entry is missing. Later calls return the
            // cached list until it is cleared.
            if (GALVATRAPage.GetCache("EnDownClass") == null)
            {
                GALVATRAPage.SCache("EnDownClass", DbSession.Default.From<EnDownClass>().OrderBy(EnDownClass._.EnClassOrder.Asc).ToList());
            }
            return (SourceList<EnDownClass>)GALVATRAPage.GetCache("EnDownClass");
        }

        #endregion

        #region 根据ID集获取数据集合×

        public SourceList<EnDownClass> GetList(string Ids)
        {
            return DbSession.Default.From<EnDownClass>()
                .Where(EnDownClass._.ID.In(StringHelper.SplitString(Ids, ",")))
                .OrderBy(EnDownClass._.EnClassOrder.Asc).ToList();
        }
        #endregion

        #region 获得此栏目实体的LIKE匹配数据集合

        public SourceList<EnDownClass> GetLikeList(string ClassPath)
        {
            return DbSession.Default.From<EnDownClass>().Where(EnDownClass._.EnClassPath.Contains(ClassPath)).OrderBy(EnDownClass._.EnClassOrder.Asc).ToList();
        }
        #endregion

        #region 根据ID获取实体

        /// <summary>
        /// 根据ID获取实体
        /// </summary>
        /// <param name="Id">ID</param>
        /// <returns></returns>
        public EnDownClass GetModel(int Id)
        {
            // Because this searches the cached list, the result reflects the database as of the
            // last cache load.
            return GetAllIlist().Find(p => p.ID == Id);
        }
        #endregion

        #region 根据栏目路径获取实体

        /// <summary>
        /// 根据栏目路径获取实体
        /// </summary>
        /// <param name="ClassPath">栏目路径</param>
        /// <returns></returns>
        public EnDownClass GetModel(string ClassPath)
        {
            return GetAllIlist().Find(p => p.EnClassPath == ClassPath);
        }
        #endregion

        #region 根据栏目ID返回栏目名称×
        public string ReturnClassName(int id)
        {
            EnDownClass model = GetModel(id);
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
            EnDownClass model = GetModel(id);
            if (model != null)
            {
                // A parent with no children gets its new child right after itself. Otherwise the
                // child goes after the highest order among rows whose path contains the parent's
                // path, which covers its existing subtree.
                if (model.EnClassChildCount == 0)
                    newOrder = model.EnClassOrder.Value;
                else
                    newOrder = DbSession.Default.Max<EnDownClass, int>(EnDownClass._.EnClassOrder, EnDownClass._.EnClassPath.Contains(model.EnClassPath));

                // Every row after that slot moves down one to free newOrder + 1. For example, a
                // childless parent at order 5 shifts orders 6 and up by one and returns 6. The
                // cache still holds the old orders.
                DbSession.Default.Update<EnDownClass>(EnDownClass._.EnClassOrder, EnDownClass._.EnClassOrder + 1, EnDownClass._.EnClassOrder > newOrder);
            }
            // If no cached class has this ID, nothing is shifted and the result is 1.
            return newOrder + 1;
        }

        /// <summary>
        /// 清除数据缓存
        /// </summary>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("EnDownClass");
        }

        /// <summary>
        /// 根据栏目路径删除数据
        /// </summary>
        /// <param name="ClassPath">栏目路径</param>
        /// <returns></returns>
        public int Delete(string ClassPath)
        {
            // One statement removes every row whose path contains ClassPath. The cache is left as
            // it was.
            return DbSession.Default.Delete<EnDownClass>(EnDownClass._.EnClassPath.Contains(ClassPath));
        }
    }
}
