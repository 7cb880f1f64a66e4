/*
 * Reads and maintains brand classification rows through DbSession, keeping the full list sorted by
 * ClassOrder in a page cache under the key "BrandClass". Lookups by ID, by ClassPath and of class
 * names search that cached list. GetList, GetLikeList, GetClassOrder and Delete query the database
 * directly. Callers that change rows can call ClearCache so the next GetAllIlist reloads the list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using GALVATRA.Common;
using GALVATRA.Model;
using MySoft.Data;
using GALVATRA.Pager;
using GALVATRA.Caches;
namespace PRINOFEN.Web
{
	/// <summary>
    /// 品牌分类类接口
	/// </summary>
	public class GALVATRA_BrandClass
	{
        public SourceList<BrandClass> GetAllIlist()
        {
            // The list is loaded only when the cache entry is missing; later calls reuse it, so
            // database changes stay unseen until ClearCache runs.
            if (GALVATRAPage.GetCache("BrandClass") == null)
            {
                GALVATRAPage.SCache("BrandClass", DbSession.Default.From<BrandClass>().OrderBy(BrandClass._.ClassOrder.Asc).ToList());
            }
            return (SourceList<BrandClass>)GALVATRAPage.GetCache("BrandClass");
        }
        /// <summary>
        /// 实体
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public BrandClass GetModel(int Id)
        {
            // Returns the first match in the cached list, or null when none matches.
            return GetAllIlist().Find(p => p.ID == Id);
        }
        /// <summary>
        /// 缓存实体
        /// </summary>
        /// <param name="ClassPath"></param>
        /// <returns></returns>
        public BrandClass GetModel(string ClassPath)
        {
            return GetAllIlist().Find(p => p.ClassPath == ClassPath);
        }
        /// <summary>
        /// 分类次级分类列表
        /// </summary> 
        /// <param name="Ids"></param>
        /// <returns></returns>
        public SourceList<BrandClass> GetList(string Ids)
        {
            // Ids is a comma-separated string split into values for an IN filter; for example,
            // "3,7" selects IDs 3 and 7.
            return DbSession.Default.From<BrandClass>().Where(BrandClass._.ID.In(StringHelper.SplitString(Ids, ","))).OrderBy(BrandClass._.ClassOrder.Asc).ToList();
        }

        public SourceList<BrandClass> GetLikeList(string ClassPath)
        {
            // Matches every row whose ClassPath contains the given text, not only an exact path.
            return DbSession.Default.From<BrandClass>().Where(BrandClass._.ClassPath.Contains(ClassPath)).OrderBy(BrandClass._.ClassOrder.Asc).ToList();

        }

        /// <summary>
        /// 清空缓存
        /// </summary>
        /// <returns></returns>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("BrandClass");
        }
        
        /// <summary>
        /// 返回类名
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string ReturnClassName(int id)
        {
           BrandClass model=GetModel(id);
           if (model != null)
               return model.ClassName;
           return string.Empty;
        }
        /// <summary>
        /// 获取分类执行添加入后之后的
        /// </summary>
        /// <param name="id"></param>
        public int GetClassOrder(int id)
        {
            int result = 0;
            BrandClass model = GetModel(id);
            if (model != null)
            {
                // A class with no children uses its own order. Otherwise it uses the highest order
                // among rows whose path contains its path, so the new class follows the whole
                // subtree. For example, with a max of 12, rows above 12 shift up by one and 13 is
                // returned.
                if (model.ClassChildCount == 0)
                    result = (int)model.ClassOrder;
                else
                    result = DbSession.Default.Max<BrandClass, int>(BrandClass._.ClassOrder, BrandClass._.ClassPath.Contains(model.ClassPath));
                DbSession.Default.Update<BrandClass>(BrandClass._.ClassOrder, BrandClass._.ClassOrder + 1, BrandClass._.ClassOrder > result);
            }
            // An unknown id returns 1 with no rows shifted.
            return result + 1;
        }
        /// <summary>
        /// 获取品牌执行删除
        /// </summary>
        /// <param name="ClassPath"></param>
        public int Delete(string ClassPath)
        {
            // Deletes every row whose ClassPath contains the text, so rows sharing that path go
            // too.
            return DbSession.Default.Delete<BrandClass>(BrandClass._.ClassPath.Contains(ClassPath));
        }
	}
}
