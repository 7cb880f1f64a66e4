/*
 * Reads VoteClass rows into a page-cache list under "VoteClass", ordered newest ID first, and
 * looks up single rows in it. Both deletes clear that cache before deleting, so the next
 * GetAllIlist call queries the database again.
 */
using System.Data;
using GALVATRA.Common;
using MySoft.Data;
using GALVATRA.Pager;

namespace PRINOFEN.Web
{
    public class GALVATRA_VoteClass
	{
    #region  基本方法

    /// <summary>
    /// 得到全部对象列表
    /// </summary>
    public SourceList<GALVATRA.Model.VoteClass> GetAllIlist()
    {
        if (GALVATRAPage.GetCache("VoteClass") == null)
        {
            // The cache is filled only when missing, and GetModel relies on it, so a new or edited
            // row appears there only after ClearCache.
            GALVATRAPage.SCache("VoteClass", DbSession.Default.From<GALVATRA.Model.VoteClass>().OrderBy(GALVATRA.Model.VoteClass._.ID.Desc).ToList());
        }
        return (SourceList<GALVATRA.Model.VoteClass>)GALVATRAPage.GetCache("VoteClass");
    }

    /// <summary>
    /// 得到一个对象实体
    /// </summary>
    public GALVATRA.Model.VoteClass GetModel(int Id)
    {
        return GetAllIlist().Find(p=>p.ID==Id);
    }
    /// <summary>
    /// 清空缓存
    /// </summary>
    public bool ClearCache()
    {
        return GALVATRAPage.DelCache("VoteClass");
    }
    /// <summary>
    /// 删除一个对象
    /// </summary>
    public int Delete(int Id)
    {
        // The cache is cleared before the delete runs, so the next GetAllIlist rebuilds the list
        // from the database instead of returning the old copy.
        ClearCache();
        return DbSession.Default.Delete<GALVATRA.Model.VoteClass>(GALVATRA.Model.VoteClass._.ID==Id);
    }
    /// <summary>
    /// 删除一批对象
    /// </summary>
    public int Delete(string Ids)
    {
        // Clears the cache as the single-ID overload does; then "3,6" deletes IDs 3 and 6 in one
        // IN query.
        ClearCache();
        string[] strs = StringHelper.SplitString(Ids, ",");
        return DbSession.Default.Delete<GALVATRA.Model.VoteClass>(GALVATRA.Model.VoteClass._.ID.In(strs));
    }
    #endregion  基本方法
	}
}
