/*
 * Provides data access for Products through the default session, uncached. Full and per-category
 * lists sort by ProSortOrder ascending with ties broken by newest ID, while GetTopList sorts by ID
 * alone. Deleting products clears three things in order: their ProComment rows with PLanguang 1,
 * their entries through GALVATRA_RolesPrice, and then the product rows.
 */
using System;
using System.Data;
using GALVATRA.Common;
using MySoft.Data;

namespace PRINOFEN.Web
{
  public class GALVATRA_Products
	{
        protected GALVATRA_ProComment bllProComment = new GALVATRA_ProComment();
        protected GALVATRA.Model.ProComment modelProComment = new GALVATRA.Model.ProComment();
        private GALVATRA_RolesPrice bllRolesPrice = new GALVATRA_RolesPrice();
    #region  基本方法

    /// <summary>
    /// 查询列表
    /// </summary>
    public SourceList<GALVATRA.Model.Products> GetAllList()
    {
        // The & joins two sort keys: ProSortOrder ascending first, then ID descending, so products
        // with equal sort orders show the newest first.
        return DbSession.Default.From<GALVATRA.Model.Products>().OrderBy(GALVATRA.Model.Products._.ProSortOrder.Asc & GALVATRA.Model.Products._.ID.Desc).ToList();
    }

    /// <summary>
    /// 查询记录数
    /// </summary>
    public int Count(WhereClip clip)
    {
        return DbSession.Default.Count<GALVATRA.Model.Products>(clip);
    }

    /// <summary>
    /// 得到一个对象实体
    /// </summary>
    public GALVATRA.Model.Products GetModel(int Id)
    {
        return DbSession.Default.From<GALVATRA.Model.Products>().Where(GALVATRA.Model.Products._.ID == Id).ToSingle();
    }

    /// <summary>
    /// 得到一批对象列表
    /// </summary>
    public SourceList<GALVATRA.Model.Products> GetList(int ClassId)
    {
        return DbSession.Default.From<GALVATRA.Model.Products>().OrderBy(GALVATRA.Model.Products._.ProSortOrder.Asc & GALVATRA.Model.Products._.ID.Desc).Where(GALVATRA.Model.Products._.ProClassId == ClassId).ToList();
    }

    /// <summary>
    /// 得到表名查询的数据
    /// </summary>
    public SourceList<GALVATRA.Model.Products> GetTopList(int count, string ClassPath)
    {
        // Example: count 10 returns up to ten products with the highest IDs whose ProClassPath
        // contains ClassPath, ignoring ProSortOrder.
        return DbSession.Default.From<GALVATRA.Model.Products>().Where(GALVATRA.Model.Products._.ProClassPath.Contains(ClassPath)).OrderBy(GALVATRA.Model.Products._.ID.Desc).GetTop(count).ToList();
    }

    /// <summary>
    /// 删除某分类下的对象
    /// </summary>
    public void Delete(int ClassId)
    {
        // Matches ProClassId exactly; each product is deleted through Delete(string), so its
        // comments and role-price entries go with it.
        SourceList<GALVATRA.Model.Products> list = GetList(ClassId);
        foreach (GALVATRA.Model.Products model in list)
        {
            Delete(model.ID.ToString());
        }
    }

    /// <summary>
    /// 删除一批对象
    /// </summary>
    public int Delete(string Ids)
    {
        string[] strs = StringHelper.SplitString(Ids, ",");
        // Dependent rows are removed before the products, and only the result of the product
        // delete is returned.
        DbSession.Default.Delete<GALVATRA.Model.ProComment>(GALVATRA.Model.ProComment._.ProId.In(strs) & GALVATRA.Model.ProComment._.PLanguang == 1);
        // Passes the raw Ids string rather than the split array, together with 1; how the 1 is
        // used is decided inside GALVATRA_RolesPrice.
        bllRolesPrice.Delete(Ids, 1);
        return DbSession.Default.Delete<GALVATRA.Model.Products>(GALVATRA.Model.Products._.ID.In(strs));
    }
    #endregion  基本方法
	}
}
