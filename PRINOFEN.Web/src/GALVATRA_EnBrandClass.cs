/*
 * Reads and changes the EnBrandClass category table through MySoft.Data's default DbSession. The
 * whole table, sorted by ClassOrder ascending, is kept in the page cache under "EnBrandClass".
 * GetModel and ReturnClassName look items up in that cached list. GetList, GetLikeList,
 * GetClassOrder and Delete go straight to the database and leave the cached list as it is.
 * ClearCache removes the entry so the next GetAllIlist call reloads it.
 */
using System;
using System.Data;
using GALVATRA.Model;
using System.Xml.XPath;
using System.Xml.Xsl;
using GALVATRA.Common;
using GALVATRA.Config;
using GALVATRA.Pager;
using MySoft.Data;

namespace PRINOFEN.Web
{
    public class GALVATRA_EnBrandClass
    {
        /// <summary>
        /// 得到全部列表
        /// </summary>
        /// <returns></returns>
        public SourceList<EnBrandClass> GetAllIlist()
        {
            // The database is read only when the cache has no entry; after that each call returns
            // the cached list until ClearCache removes it.
            if (GALVATRAPage.GetCache("EnBrandClass") == null)
            {
                GALVATRAPage.SCache("EnBrandClass", DbSession.Default.From<EnBrandClass>().OrderBy(EnBrandClass._.ClassOrder.Asc).ToList());
            }
            return (SourceList<EnBrandClass>)GALVATRAPage.GetCache("EnBrandClass");
        }

        /// <summary>
        /// 得到分类
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public EnBrandClass GetModel(int Id)
        {
            // Searches the cached list, not the database, so it returns null for an ID that is
            // absent or was added after the cache was filled.
            return GetAllIlist().Find(p => p.ID == Id);
         
        }

        /// <summary>
        /// 得到分类
        /// </summary>
        /// <param name="ClassPath"></param>
        /// <returns></returns>
        public EnBrandClass GetModel(string ClassPath)
        {
            return GetAllIlist().Find(p => p.ClassPath == ClassPath);
        }

        /// <summary>
        /// 根据ID串得到列表。用于同时修改同级列表。
        /// </summary>
        /// <param name="Ids"></param>
        /// <returns></returns> 
        public SourceList<EnBrandClass> GetList(string Ids)
        {
            // Ids is a comma-separated string such as "3,7,9", split into the values for the SQL
            // IN clause; the rows come from the database, ordered by ClassOrder.
            string[] strArry = StringHelper.SplitString(Ids, ",");
            return DbSession.Default.From<EnBrandClass>()
                   .Where(EnBrandClass._.ID.In(strArry)).OrderBy(EnBrandClass._.ClassOrder.Asc).ToList();

        }

        #region ClassPath处理

        /// <summary>
        /// 根据ClassPath的路径的LIKE查询，得到列表
        /// </summary>
        /// <param name="ClassPath"></param>
        /// <returns></returns>
        public SourceList<EnBrandClass> GetLikeList(string ClassPath)
        {
            // Contains becomes a LIKE match on any part of ClassPath, so the given path matches
            // itself and every longer path that includes it.
            return DbSession.Default.From<EnBrandClass>()
                   .Where(EnBrandClass._.ClassPath.Contains(ClassPath)).OrderBy(EnBrandClass._.ClassOrder.Asc).ToList();
        }
        #endregion

        #region 更新产品信息各个分类的缓存


        /// <summary>
        /// 清除缓存
        /// </summary>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("EnBrandClass");
        }

        /// <summary>
        /// 返回某个类别的类名
        /// </summary>
        /// <param name="id">类别ID</param>
        /// <returns></returns>
        public string ReturnClassName(int id)
        {
            // Returns an empty string rather than null when the id is not in the cached list.
            EnBrandClass Model = GetModel(id);
            if (Model != null)
                return Model.ClassName;
            else
                return string.Empty;
        }

        /// <summary>
        /// 根据id计算ClassOrder
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetClassOrder(int id)
        {
            Int32 number = 0;
            EnBrandClass model = GetModel(id);
            if (model != null)
            {
                // A leaf's new slot comes after its own ClassOrder; a parent's comes after the
                // highest ClassOrder among rows whose ClassPath contains its path.
                if (model.ClassChildCount == 0)
                    number = model.ClassOrder.Value;
                else
                    number = DbSession.Default.Max<EnBrandClass, Int32>(EnBrandClass._.ClassOrder, EnBrandClass._.ClassPath.Contains(model.ClassPath));
                // Every row above that number moves up by one, which frees number + 1. For
                // example, a leaf at 5 pushes rows 6 and 7 to 7 and 8, and the method returns 6.
                DbSession.Default.Update<EnBrandClass>(EnBrandClass._.ClassOrder, EnBrandClass._.ClassOrder + 1, EnBrandClass._.ClassOrder > number);
            }
            // For an unknown id the update is skipped and the method returns 1.
            return number + 1;
        }

        /// <summary>
        /// 根据Path删除分类及分类
        /// </summary>
        /// <param name="ClassPath"></param>
        /// <returns></returns>
        public int Delete(string ClassPath)
        {
            // Removes every row whose ClassPath contains the given text in one statement and
            // returns the number of rows deleted.
            return DbSession.Default.Delete<EnBrandClass>(EnBrandClass._.ClassPath.Contains(ClassPath));
        }
        #endregion

    }
}
