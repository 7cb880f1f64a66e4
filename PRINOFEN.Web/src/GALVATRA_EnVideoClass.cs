/*
 * Manages EnVideoClass categories keyed by ClassPath, keeping the full list, sorted by ClassOrder,
 * in a shared cache filled on first use. Lookups by id or by exact path read that cached list.
 * Queries by id set and by path substring, as well as deletes and order updates, go to the
 * database, so ClearCache is needed after changes for cached lookups to match. GetClassOrder
 * computes the slot for a new entry and shifts later rows up by one.
 */
using System;
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Model;
using GALVATRA.Pager;
using GALVATRA.Common;


namespace PRINOFEN.Web
{
    public class GALVATRA_EnVideoClass
    {

        public SourceList<EnVideoClass> GetAllIlist()
        {
            if (GALVATRAPage.GetCache("EnVideoClass") == null)
            {
                GALVATRAPage.SCache("EnVideoClass", DbSession.Default.From<EnVideoClass>().OrderBy(EnVideoClass._.ClassOrder.Asc).ToList());
            }

            return (SourceList<EnVideoClass>)GALVATRAPage.GetCache("EnVideoClass");

        }


        public EnVideoClass GetModel(int Id)
        {

            return GetAllIlist().Find(delegate(EnVideoClass p) { return p.ID == Id; });

        }

        public EnVideoClass GetModel(string ClassPath)
        {

            return GetAllIlist().Find(delegate(EnVideoClass p) { return p.ClassPath == ClassPath; });

        }


        public SourceList<EnVideoClass> GetList(string Ids)
        {
            // Ids is comma separated, and the results come from the database rather than the
            // cache.
            return DbSession.Default.From<EnVideoClass>().Where(EnVideoClass._.ID.In(GALVATRA.Common.StringHelper.SplitString(Ids, ","))).OrderBy(EnVideoClass._.ClassOrder.Asc).ToList();
        }

        public SourceList<EnVideoClass> GetLikeList(string ClassPath)
        {
            return DbSession.Default.From<EnVideoClass>().Where(EnVideoClass._.ClassPath.Contains(ClassPath)).OrderBy(EnVideoClass._.ClassOrder.Asc).ToList();
        }



        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("EnVideoClass");

        }


        /// <summary>
        /// 返回一个分类的名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string ReturnClassName(int id)
        {
            EnVideoClass m = GetModel(id);
            if (m != null)
                return m.ClassName;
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
            EnVideoClass m = GetModel(id);
            if (m != null)
            {
                if (m.ClassChildCount == 0)
                {
                    maxOrder = m.ClassOrder.Value;
                }

                else
                {
                    // When the node has children, the ceiling is the highest ClassOrder among rows
                    // whose ClassPath contains this node's path.
                    maxOrder = DbSession.Default.Max<EnVideoClass, int>(EnVideoClass._.ClassOrder, EnVideoClass._.ClassPath.Contains(m.ClassPath));
                }

                // All rows above the ceiling move up by one, which frees maxOrder + 1. For
                // example, a ceiling of 3 turns 4 and 5 into 5 and 6 and returns 4. An unknown id
                // skips this step and returns 1.
                DbSession.Default.Update<EnVideoClass>(EnVideoClass._.ClassOrder, EnVideoClass._.ClassOrder + 1, EnVideoClass._.ClassOrder > maxOrder);

            }
            return maxOrder + 1;
        }

        /// <summary>
        /// 删除一个目录路径
        /// </summary>
        /// <param name="ClassPath"></param>
        /// <returns></returns>
        public int Delete(string ClassPath)
        {
            // Matches by substring, so every row whose ClassPath includes ClassPath is deleted.
            return DbSession.Default.Delete<EnVideoClass>(EnVideoClass._.ClassPath.Contains(ClassPath));
        }
  }
}
