/*
 * Provides data access for EnOtherInfo records through the default session, with no caching. Lists
 * are ordered newest ID first, and a category's rows are picked by EnOtherClassId. Both deletes
 * end in an IN query on ID, and unlike the download and news classes, no comment rows are removed
 * alongside.
 */
using System;
using System.Data;
using GALVATRA.Common;
using MySoft.Data;


namespace PRINOFEN.Web
{
  public class GALVATRA_EnOtherInfo
	{

    #region  基本方法

    /// <summary>
    /// 查询列表
    /// </summary>
    public SourceList<GALVATRA.Model.EnOtherInfo> GetAllList()
    {
        return DbSession.Default.From<GALVATRA.Model.EnOtherInfo>().OrderBy(GALVATRA.Model.EnOtherInfo._.ID.Desc).ToList();
    }

    /// <summary>
    /// 查询记录数
    /// </summary>
    public int Count(WhereClip clip)
    {
        return DbSession.Default.Count<GALVATRA.Model.EnOtherInfo>(clip);
    }

    /// <summary>
    /// 得到一个对象实体
    /// </summary>
    public GALVATRA.Model.EnOtherInfo GetModel(int id)
    {
        return DbSession.Default.From<GALVATRA.Model.EnOtherInfo>().Where(GALVATRA.Model.EnOtherInfo._.ID == id).ToSingle();
    }

    /// <summary>
    /// 得到一批对象列表
    /// </summary>
    public SourceList<GALVATRA.Model.EnOtherInfo> GetList(int ClassId)
    {
        // Rows are filtered by an exact EnOtherClassId match; OrderBy placed before Where still
        // applies to the same query.
        return DbSession.Default.From<GALVATRA.Model.EnOtherInfo>().OrderBy(GALVATRA.Model.EnOtherInfo._.ID.Desc).Where(GALVATRA.Model.EnOtherInfo._.EnOtherClassId == ClassId).ToList();
    }

    /// <summary>
    /// 删除某分类下的对象
    /// </summary>
    public void Delete(int ClassId)
    {
        // Issues one DELETE per record rather than one for the whole category; a category with no
        // rows issues none.
        SourceList<GALVATRA.Model.EnOtherInfo> list = GetList(ClassId);
        foreach (GALVATRA.Model.EnOtherInfo model in list)
        {
            Delete(model.ID.ToString());
        }
    }

    /// <summary>
    /// 删除一批对象
    /// </summary>
    public int Delete(string Ids)
    {
        // A list such as "4,9" deletes IDs 4 and 9 in one statement; IDs with no row simply match
        // nothing.
        string[] strs = StringHelper.SplitString(Ids, ",");
        return DbSession.Default.Delete<GALVATRA.Model.EnOtherInfo>(GALVATRA.Model.EnOtherInfo._.ID.In(strs));
    }
    #endregion  基本方法

	}
}
