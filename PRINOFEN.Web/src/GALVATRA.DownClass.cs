/*
 * Manages DownClass category rows linked through a ClassPath string. The full list, ordered by
 * ClassOrder, is cached under "DownClass" and serves the lookups by ID and by path and the name
 * lookup. GetList, GetLikeList, Delete and GetClassOrder go to the database directly.
 * GetClassOrder also writes: it raises the ClassOrder of later rows by one to open a slot, and the
 * cached list keeps the old values until ClearCache is called.
 */
using GALVATRA.Common;
using MySoft.Data;
using GALVATRA.Pager;

namespace PRINOFEN.Web
{
    public class GALVATRA_DownClass
    {
        #region  基本方法

        /// <summary>
        /// 得到全部对象列表
        /// </summary>
        public SourceList<GALVATRA.Model.DownClass> GetAllIlist()
        {
            // Only a cache miss queries the database; rows are sorted by ClassOrder ascending.
            if (GALVATRAPage.GetCache("DownClass") == null)
            {
                GALVATRAPage.SCache("DownClass", DbSession.Default.From<GALVATRA.Model.DownClass>().OrderBy(GALVATRA.Model.DownClass._.ClassOrder.Asc).ToList());
            }
            return (SourceList<GALVATRA.Model.DownClass>)GALVATRAPage.GetCache("DownClass");
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public GALVATRA.Model.DownClass GetModel(int Id)
        {
            return GetAllIlist().Find(p => p.ID == Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public GALVATRA.Model.DownClass GetModel(string ClassPath)
        {
            // Exact path match, unlike the substring match in GetLikeList; the first match in
            // ClassOrder order is returned.
            return GetAllIlist().Find(p => p.ClassPath == ClassPath);
        }

        /// <summary>
        /// 得到一批对象列表
        /// </summary>
        public SourceList<GALVATRA.Model.DownClass> GetList(string Ids)
        {
            return DbSession.Default.From<GALVATRA.Model.DownClass>().Where(GALVATRA.Model.DownClass._.ID.In(StringHelper.SplitString(Ids, ","))).OrderBy(GALVATRA.Model.DownClass._.ClassOrder.Asc).ToList();
        }

        /// <summary>
        /// 得到一批DownClass列表
        /// </summary>
        public SourceList<GALVATRA.Model.DownClass> GetLikeList(string ClassPath)
        {
            // Contains is a substring match, so passing a category's path returns that category
            // plus any row whose ClassPath contains that text anywhere. This reads the database,
            // not the cache.
            return DbSession.Default.From<GALVATRA.Model.DownClass>().Where(GALVATRA.Model.DownClass._.ClassPath.Contains(ClassPath)).OrderBy(GALVATRA.Model.DownClass._.ClassOrder.Asc).ToList();
        }

        /// <summary>
        /// 清空缓存
        /// </summary>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("DownClass");
        }
        #endregion  基本方法

        #region  扩展方法

        /// <summary>
        /// 返回栏目名称
        /// </summary>
        public string ReturnClassName(int id)
        {
            GALVATRA.Model.DownClass model = GetModel(id);
            if (model != null)
                return model.ClassName;
            else
                return string.Empty;
        }

        /// <summary>
        /// 取所属栏目的排序排序值
        /// </summary>
        public int GetClassOrder(int id)
        {
            // Example: a row with ClassChildCount 0 and ClassOrder 4 keeps 4 as the base, every
            // row above 4 moves up by one, and 5 is returned. A row with children, or with a null
            // count, instead uses the highest ClassOrder among rows whose path contains its path,
            // so the slot follows that whole group. An unknown id skips the update and returns 1.
            int ClassOrder = 0;
            GALVATRA.Model.DownClass model = GetModel(id);
            if (model != null)
            {
                if (model.ClassChildCount == 0 && model.ClassChildCount != null)
                {
                    ClassOrder = model.ClassOrder.Value;
                }
                else
                {
                    ClassOrder = DbSession.Default.Max<GALVATRA.Model.DownClass, int>(GALVATRA.Model.DownClass._.ClassOrder, GALVATRA.Model.DownClass._.ClassPath.Contains(model.ClassPath));
                }
                // The shift covers the whole table, not just this branch, so the returned value is
                // left free in one global order.
                DbSession.Default.Update<GALVATRA.Model.DownClass>(GALVATRA.Model.DownClass._.ClassOrder, GALVATRA.Model.DownClass._.ClassOrder + 1, GALVATRA.Model.DownClass._.ClassOrder > ClassOrder);
            }
            return ClassOrder + 1;
        }
        #endregion  扩展方法

        /// <summary>
        /// 删除一批栏目
        /// </summary>
        public  int Delete(string ClassPath)
        {
            // Removes every row whose ClassPath contains the given path in one statement, so a
            // category and the rows under its path go together; the cache is not cleared here.
            return DbSession.Default.Delete<GALVATRA.Model.DownClass>(GALVATRA.Model.DownClass._.ClassPath.Contains(ClassPath));
        }

    }
}
