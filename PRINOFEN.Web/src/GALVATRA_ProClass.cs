/*
 * Manages ProClass category rows arranged as a tree through ClassPath, ClassParentId,
 * ClassChildCount and a global ClassOrder. The whole table, sorted by ClassOrder, is cached under
 * "ProClass". Lookups by ID, path, name, parent ID or any predicate filter that cached list. The
 * ID-string list, the path match, GetClassOrder and Delete work on the database directly. Changes
 * made through the database appear in lookups only after ClearCache makes GetAllIlist reload.
 */
using System;
using MySoft.Data;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;

namespace PRINOFEN.Web
{
    public class GALVATRA_ProClass
    {

        #region 获取全部数据集合

        public SourceList<ProClass> GetAllIlist()
        {
            // The query runs only while the cache entry is missing. After that, every lookup
            // shares the cached list.
            if (GALVATRAPage.GetCache("ProClass") == null)
            {
                GALVATRAPage.SCache("ProClass", DbSession.Default.From<ProClass>().OrderBy(ProClass._.ClassOrder.Asc).ToList());
            }
            return (SourceList<ProClass>)GALVATRAPage.GetCache("ProClass");
        }
        #endregion

        #region 根据ID获取实体

        /// <summary>
        /// 根据ID获取实体
        /// </summary>
        /// <param name="Id">ID</param>
        /// <returns></returns>
        public ProClass GetModel(int Id)
        {
            return GetAllIlist().Find(p => p.ID == Id);
        }
        #endregion

        #region 根据栏目路径获取实体

        /// <summary>
        /// 根据栏目路径获取实体
        /// </summary>
        /// <param name="ClassPath">栏目路径</param>
        /// <returns></returns>
        public ProClass GetModel(string ClassPath)
        {
            return GetAllIlist().Find(p => p.ClassPath == ClassPath);
        }
        #endregion

        #region 根据栏目名称返回实体×
        public ProClass GetNameModel(string Name)
        {
            // This is an exact name match against the cached list. When names repeat, the first
            // match in ClassOrder order is returned.
            return GetAllIlist().Find(p => p.ClassName == Name);
        }
        #endregion


        /// <summary>
        /// 根据ID集获取数据集合
        /// </summary>
        /// <param name="Ids"></param>
        /// <returns></returns>
        public SourceList<ProClass> GetList(string Ids)
        {
            // Ids is split on commas and matched with IN in the database, bypassing the cache.
            return DbSession.Default.From<ProClass>()
                .Where(ProClass._.ID.In(StringHelper.SplitString(Ids, ",")))
                .OrderBy(ProClass._.ClassOrder.Asc).ToList();
        }

        /// <summary>
        /// 根据父类ID获得此类所有子数据×
        /// </summary>
        /// <param name="id">父类ID</param>
        /// <returns>返回子类List</returns>
        public SourceList<ProClass> GetList(int id)
        {
            // This filters the cached list by ClassParentId, keeping ClassOrder sequence.
            return GetAllIlist().FindAll(p => p.ClassParentId == id);
        }

        /// <summary>
        /// 根据条件获得数据
        /// </summary>
        /// <param name="match">匹配条件</param>
        /// <returns>返回匹配的List</returns>
        public SourceList<ProClass> GetList(Predicate<ProClass> match)
        {
            // The predicate runs over the cached list, so callers can filter on any ProClass field
            // without a database query.
            return GetAllIlist().FindAll(match);
        }

        #region 获得此栏目实体的LIKE匹配数据集合

        public SourceList<ProClass> GetLikeList(string ClassPath)
        {
            return DbSession.Default.From<ProClass>().Where(ProClass._.ClassPath.Contains(ClassPath)).OrderBy(ProClass._.ClassOrder.Asc).ToList();
        }
        #endregion

        /// <summary>
        /// 清除数据缓存
        /// </summary>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("ProClass");
        }

        #region 根据栏目ID返回栏目名称

        public string ReturnClassName(int id)
        {
            // A missing ID yields an empty string rather than null.
            ProClass model = GetModel(id);
            if (model != null)
                return model.ClassName;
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
            ProClass model = GetModel(id);
            if (model != null)
            {
                // A childless parent puts the new child straight after itself. Otherwise the child
                // goes after the highest ClassOrder among rows whose ClassPath contains the
                // parent's path.
                if (model.ClassChildCount == 0)
                    newOrder = model.ClassOrder.Value;
                else
                    newOrder = DbSession.Default.Max<ProClass, int>(ProClass._.ClassOrder, ProClass._.ClassPath.Contains(model.ClassPath));

                // Rows after newOrder move down one to open newOrder + 1. For example, a childless
                // parent at 5 turns orders 6, 7 into 7, 8 and returns 6. The cached copy keeps the
                // old orders until ClearCache.
                DbSession.Default.Update<ProClass>(ProClass._.ClassOrder, ProClass._.ClassOrder + 1, ProClass._.ClassOrder > newOrder);
            }
            // When no cached class has this ID, nothing moves and the caller gets 1.
            return newOrder + 1;
        }

        /// <summary>
        /// 根据栏目路径删除数据
        /// </summary>
        /// <param name="ClassPath">栏目路径</param>
        /// <returns></returns>
        public int Delete(string ClassPath)
        {
            // One statement deletes every row whose ClassPath contains the given path, leaving the
            // cache unchanged.
            return DbSession.Default.Delete<ProClass>(ProClass._.ClassPath.Contains(ClassPath));
        }
    }
}
