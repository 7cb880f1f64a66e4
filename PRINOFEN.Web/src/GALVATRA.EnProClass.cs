/*
 * Manages EnProClass category rows, linked by EnClassParentId and EnClassPath. The whole table,
 * ordered by EnClassOrder, is cached under "EnProClass". Child lists, predicate filters and
 * lookups by ID, path or name all search that cached copy. ID-list and path-substring queries,
 * Delete and GetClassOrder go to the database. GetClassOrder renumbers rows and Delete removes
 * them without touching the cache, so cached reads see these changes only after ClearCache.
 */
using GALVATRA.Common;
using MySoft.Data;
using GALVATRA.Pager;

namespace PRINOFEN.Web
{
    public class GALVATRA_EnProClass
    {
        #region  基本方法

        /// <summary>
        /// 得到全部对象列表
        /// </summary>
        public SourceList<GALVATRA.Model.EnProClass> GetAllIlist()
        {
            // Only a cache miss queries the database; rows are sorted by EnClassOrder ascending.
            if (GALVATRAPage.GetCache("EnProClass") == null)
            {
                GALVATRAPage.SCache("EnProClass", DbSession.Default.From<GALVATRA.Model.EnProClass>().OrderBy(GALVATRA.Model.EnProClass._.EnClassOrder.Asc).ToList());
            }
            return (SourceList<GALVATRA.Model.EnProClass>)GALVATRAPage.GetCache("EnProClass");
        }

        /// <summary>
        /// 得到一批对象列表
        /// </summary>
        public SourceList<GALVATRA.Model.EnProClass> GetList(string Ids)
        {
            return DbSession.Default.From<GALVATRA.Model.EnProClass>().Where(GALVATRA.Model.EnProClass._.ID.In(StringHelper.SplitString(Ids, ","))).OrderBy(GALVATRA.Model.EnProClass._.EnClassOrder.Asc).ToList();
        }

        /// <summary>
        /// 得到一批栏目列表
        /// </summary>
        public SourceList<GALVATRA.Model.EnProClass> GetList(int id)
        {
            // Returns direct children only, matched on EnClassParentId, not the wider set of rows
            // whose path contains a category's path that GetLikeList finds.
            return GetAllIlist().FindAll(p => p.EnClassParentId == id);
        }

        /// <summary>
        /// Lets callers filter the cached list with any condition, such as p =&gt;
        /// p.EnClassName.StartsWith(x), without a database query.
        /// </summary>
        public SourceList<GALVATRA.Model.EnProClass> GetList(System.Predicate<GALVATRA.Model.EnProClass> match)
        {
            return GetAllIlist().FindAll(match);
        }

        /// <summary>
        /// 得到一批栏目列表
        /// </summary>
        public SourceList<GALVATRA.Model.EnProClass> GetLikeList(string ClassPath)
        {
            // Substring match on EnClassPath, read from the database rather than the cache, so it
            // reflects changes not yet in the cached list.
            return DbSession.Default.From<GALVATRA.Model.EnProClass>().Where(GALVATRA.Model.EnProClass._.EnClassPath.Contains(ClassPath)).OrderBy(GALVATRA.Model.EnProClass._.EnClassOrder.Asc).ToList();
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public GALVATRA.Model.EnProClass GetModel(int Id)
        {
            return GetAllIlist().Find(p => p.ID == Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public GALVATRA.Model.EnProClass GetModel(string ClassPath)
        {
            // Exact path match, unlike the substring match in GetLikeList; the first match in
            // EnClassOrder order wins.
            return GetAllIlist().Find(p => p.EnClassPath == ClassPath);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public GALVATRA.Model.EnProClass GetNameModel(string Name)
        {
            // Exact name match against the cache; if two categories share a name, the one earlier
            // in EnClassOrder is returned.
            return GetAllIlist().Find(p => p.EnClassName == Name);
        }

        #endregion  基本方法

        #region  扩展方法

        /// <summary>
        /// 返回栏目名称
        /// </summary>
        public string ReturnClassName(int id)
        {
            GALVATRA.Model.EnProClass model = GetModel(id);
            if (model != null)
                return model.EnClassName;
            else
                return string.Empty;
        }

        /// <summary>
        /// 取所属栏目的排序排序值
        /// </summary>
        public int GetClassOrder(int id)
        {
            // Example: a row with EnClassChildCount 0 and EnClassOrder 7 keeps 7 as the base, all
            // rows above 7 move up by one, and 8 is returned as the free slot. A category with
            // children, or with a null count, uses the highest EnClassOrder among rows whose path
            // contains its path, so the slot follows that whole group. An unknown id skips the
            // update and returns 1.
            int ClassOrder = 0;
            GALVATRA.Model.EnProClass model = GetModel(id);
            if (model != null)
            {
                if (model.EnClassChildCount == 0 && model.EnClassChildCount != null)
                {
                    ClassOrder = model.EnClassOrder.Value;
                }
                else
                {
                    ClassOrder = DbSession.Default.Max<GALVATRA.Model.EnProClass, int>(GALVATRA.Model.EnProClass._.EnClassOrder, GALVATRA.Model.EnProClass._.EnClassPath.Contains(model.EnClassPath));
                }
                // The shift is table-wide, not limited to this branch, which keeps a single order
                // across all categories.
                DbSession.Default.Update<GALVATRA.Model.EnProClass>(GALVATRA.Model.EnProClass._.EnClassOrder, GALVATRA.Model.EnProClass._.EnClassOrder + 1, GALVATRA.Model.EnProClass._.EnClassOrder > ClassOrder);
            }
            return ClassOrder + 1;
        }
        #endregion  扩展方法

        #region 清空缓存

        /// <summary>
        /// 清空缓存
        /// </summary>
        public bool ClearCache()
        {
            // Returns the result of DelCache for the "EnProClass" key; the next GetAllIlist call
            // then reloads from the database.
            return GALVATRAPage.DelCache("EnProClass");
        }
        #endregion 清空缓存

        /// <summary>
        /// 删除一批栏目
        /// </summary>
        public int Delete(string ClassPath)
        {
            // Removes every row whose EnClassPath contains ClassPath in one statement, so a branch
            // goes together with all rows under its path; the cache is left as it was.
            return DbSession.Default.Delete<GALVATRA.Model.EnProClass>(GALVATRA.Model.EnProClass._.EnClassPath.Contains(ClassPath));
        }
    }
}
