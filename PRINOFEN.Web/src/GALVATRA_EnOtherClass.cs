/*
 * Manages EnOtherClass categories keyed by EnClassPath, keeping the full list, sorted by
 * EnClassOrder, in a shared cache filled on first use. Lookups by id or by exact path search that
 * cached list. Queries by id set and by path substring, as well as deletes and order updates, go
 * to the database, so ClearCache is needed after changes for cached lookups to match.
 * GetClassOrder works out the slot for a new entry and shifts later rows up to make room.
 */
using System;
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Model;
using GALVATRA.Pager;


namespace PRINOFEN.Web
{
    public class GALVATRA_EnOtherClass
    {

        public SourceList<EnOtherClass> GetAllIlist()
        {
            if (GALVATRAPage.GetCache("EnOtherClass") == null)
            {
                GALVATRAPage.SCache("EnOtherClass", DbSession.Default.From<EnOtherClass>().OrderBy(EnOtherClass._.EnClassOrder.Asc).ToList());
            }

            return (SourceList<EnOtherClass>)GALVATRAPage.GetCache("EnOtherClass");

        }


        public EnOtherClass GetModel(int Id)
        {

            return GetAllIlist().Find(delegate(EnOtherClass p) { return p.ID == Id; });

        }


        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("EnOtherClass");

        }


        public SourceList<EnOtherClass> GetList(string Ids)
        {
            // Ids is comma separated, and the results are read from the database rather than the
            // cache.
            return DbSession.Default.From<EnOtherClass>().Where(EnOtherClass._.ID.In(GALVATRA.Common.StringHelper.SplitString(Ids, ","))).OrderBy(EnOtherClass._.EnClassOrder.Asc).ToList();

        }

        public SourceList<EnOtherClass> GetLikeList(string ClassPath)
        {
            return DbSession.Default.From<EnOtherClass>().Where(EnOtherClass._.EnClassPath.Contains(ClassPath)).OrderBy(EnOtherClass._.EnClassOrder.Asc).ToList();
        }

        /// <summary>
        /// 删除一个目录路径
        /// </summary>
        /// <param name="ClassPath"></param>
        /// <returns></returns>
        public int Delete(string ClassPath)
        {
            // Removes every row whose EnClassPath contains ClassPath as a substring, so one call
            // can delete many rows.
            return DbSession.Default.Delete<EnOtherClass>(EnOtherClass._.EnClassPath.Contains(ClassPath));
        }

        public EnOtherClass GetModel(string ClassPath)
        {

            return GetAllIlist().Find(delegate(EnOtherClass p) { return p.EnClassPath == ClassPath; });

        }


        /// <summary>
        /// 返回一个分类的名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string ReturnClassName(int id)
        {
            EnOtherClass m = GetModel(id);
            if (m != null)
                return m.EnClassName;
            else
                return string.Empty;

        }

        /// <summary>
        /// 返回类此排序属性。
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetClassOrder(int id)
        {
            int maxOrder = 0;
            EnOtherClass m = GetModel(id);
            if (m != null)
            {
                if (m.EnClassChildCount == 0)
                {
                    maxOrder = m.EnClassOrder.Value;
                }

                else
                {
                    // When the node has children, the ceiling is the largest order among rows
                    // whose path contains this node's path.
                    maxOrder = DbSession.Default.Max<EnOtherClass, int>(EnOtherClass._.EnClassOrder, EnOtherClass._.EnClassPath.Contains(m.EnClassPath));
                }

                // Every row above the ceiling moves up by one, which frees maxOrder + 1. For
                // example, a ceiling of 5 turns orders 6 and 7 into 7 and 8 and returns 6. An
                // unknown id skips this step and returns 1.
                DbSession.Default.Update<EnOtherClass>(EnOtherClass._.EnClassOrder, EnOtherClass._.EnClassOrder + 1, EnOtherClass._.EnClassOrder > maxOrder);

            }
            return maxOrder + 1;
        }

    }
}
