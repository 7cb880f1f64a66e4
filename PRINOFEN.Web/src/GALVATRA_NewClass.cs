/*
 * Manages news categories. Lookups by ID, exact path and parent read one list cached under
 * "NewClass", loaded in ascending ClassOrder. GetList(string) and GetLikeList query the database
 * directly. GetClassOrder shifts the stored orders to open a slot for a new category. Neither that
 * update nor Delete touches the cache, so cached lookups show old data until ClearCache runs.
 */
using System;
using System.Data;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using MySoft.Data;

namespace PRINOFEN.Web
{
    /// <summary>
    /// 新闻分类
    /// </summary>
    public class GALVATRA_NewClass
    {
        /// <summary>
        /// 缓存数据中获取新闻分类的数据
        /// </summary>
        /// <returns>新闻分类</returns>
        public SourceList<NewClass> GetAllIlist()
        {
            if (GALVATRAPage.GetCache("NewClass") == null)
            {
                // The cached list is sorted by ClassOrder ascending. FindAll results taken from it
                // keep that order.
                GALVATRAPage.SCache("NewClass", DbSession.Default.From<NewClass>().OrderBy(NewClass._.ClassOrder.Asc).ToList());
            }
            return (SourceList<NewClass>)GALVATRAPage.GetCache("NewClass");
        }

         /// <summary>
        /// 得到新闻分类
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public NewClass GetModel(int Id)
        {
            // Returns null for an unknown ID. ReturnClassName and GetClassOrder both depend on
            // that.
            return GetAllIlist().Find(p => p.ID == Id);
        }

        /// <summary>
        /// 得到新闻分类
        /// </summary>
        /// <param name="ClassPath"></param>
        /// <returns></returns>
        public NewClass GetModel(string ClassPath)
        {
            // Exact string comparison against ClassPath, unlike the substring match used in
            // GetLikeList and Delete.
            return GetAllIlist().Find(p => p.ClassPath == ClassPath );
        }

        /// <summary>
        /// 通过父ID来查询子集数据
        /// </summary>
        /// <param name="id">分类ID</param>
        /// <returns></returns>
        public SourceList<NewClass> GetList(int id)
        {
            // Direct children only, meaning entries whose ClassParentId equals id, in ClassOrder
            // order.
            return GetAllIlist().FindAll(p => p.ClassParentId == id);
        }

        /// <summary>
        /// 得到新闻分类列表
        /// </summary>
        /// <param name="Ids">分类ID</param>
        /// <returns></returns>
        public SourceList<NewClass> GetList(string Ids)
        {
            // Ids is split on commas and matched with IN, bypassing the cache.
            return DbSession.Default.From<NewClass>().Where(NewClass._.ID.In(Ids.SplitString(","))).OrderBy(NewClass._.ClassOrder.Asc).ToList();
        }
        
        /// <summary>
        /// 得到新闻分类列表
        /// </summary>
        /// <param name="ClassPath">分类ID</param>
        /// <returns></returns>
        public SourceList<NewClass> GetLikeList(string ClassPath)
        {
            // Substring match on ClassPath, read from the database rather than the cache.
            return DbSession.Default.From<NewClass>().Where(NewClass._.ClassPath.Contains(ClassPath)).OrderBy(NewClass._.ClassOrder.Asc).ToList();
        }

        /// <summary>
        /// 清除缓存
        /// </summary>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("NewClass");
        }

        /// <summary>
        /// 通过编号来获取新闻分类的名称
        /// </summary>
        /// <param name="id">分类ID</param>
        /// <returns>新闻分类名称</returns>
        public string ReturnClassName(int id)
        {
            // An unknown ID gives an empty string, not null.
            NewClass M_NewClass = GetModel(id);//新闻分类
            if (M_NewClass != null)//如果不为空时
            {
                return M_NewClass.ClassName;//返回数据
            }
            return string.Empty;//返回数据
        }

       /// <summary>
        /// 取得排序系数
        /// </summary>
        /// <param name="id">分类编号</param>
        /// <returns></returns>
        public int GetClassOrder(int id)
        {
            // With an unknown ID the value stays 0, no update runs and the method returns 1.
            int ClassOrder = 0;//定义数据
            NewClass M_NewClass = GetModel(id);//获取单条数据
            if (M_NewClass != null)
            {
                // For a category without children, the new slot goes right after the category
                // itself. For example, ClassOrder 5 shifts every order above 5 up by one and
                // returns 6.
                if (M_NewClass.ClassChildCount == 0)
                {
                    ClassOrder = M_NewClass.ClassOrder.Value;
                }
                else {
                    // For a category with children, the slot goes after the highest order among
                    // all rows whose path contains this path. For example, a maximum of 9 shifts
                    // every order above 9 and returns 10.
                    ClassOrder = DbSession.Default.Max<NewClass, int>(NewClass._.ClassOrder, NewClass._.ClassPath.Contains(M_NewClass.ClassPath));
                    
                }
                //修改排序编号
                DbSession.Default.Update<NewClass>(NewClass._.ClassOrder, NewClass._.ClassOrder + 1, NewClass._.ClassOrder > ClassOrder);
            }
            // The update writes straight to the database. The cached list keeps its old orders
            // until ClearCache is called.
            return ClassOrder + 1;
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        /// <returns></returns>
        public int Delete(string ClassPath)
        {
            // Removes every category whose ClassPath contains the given path, not only the exact
            // match. The cache is left as it is.
            return DbSession.Default.Delete<NewClass>(NewClass._.ClassPath.Contains(ClassPath));
        }
    }
}
