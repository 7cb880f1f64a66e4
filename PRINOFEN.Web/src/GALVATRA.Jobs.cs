/*
 * Provides uncached data access for Jobs rows through the default session. It covers listing
 * newest ID first, searching by position text, counting by a caller's WHERE clause, loading one
 * row by ID and deleting a comma-separated list of IDs.
 */
using System;
using System.Data;
using GALVATRA.Common;
using MySoft.Data;


namespace PRINOFEN.Web
{
  public class GALVATRA_Jobs
	{

    #region  基本方法

    /// <summary>
    /// 查询列表
    /// </summary>
    public SourceList<GALVATRA.Model.Jobs> GetAllList()
    {
        return DbSession.Default.From<GALVATRA.Model.Jobs>().OrderBy(GALVATRA.Model.Jobs._.ID.Desc).ToList();
    }

    /// <summary>
    /// 查询列表
    /// </summary>
    public SourceList<GALVATRA.Model.Jobs> GetLike(string JobName)
    {
        // Matches JobName anywhere inside the JobPosition field, newest ID first; the parameter is
        // compared with the position field, not with a name column.
        return DbSession.Default.From<GALVATRA.Model.Jobs>().Where(GALVATRA.Model.Jobs._.JobPosition.Contains(JobName)).OrderBy(GALVATRA.Model.Jobs._.ID.Desc).ToList();
    }

    /// <summary>
    /// 查询记录数
    /// </summary>
    public int Count(WhereClip clip)
    {
        return DbSession.Default.Count<GALVATRA.Model.Jobs>(clip);
    }

    /// <summary>
    /// 得到一个对象实体
    /// </summary>
    public GALVATRA.Model.Jobs GetModel(int Id)
    {
        return DbSession.Default.From<GALVATRA.Model.Jobs>().Where(GALVATRA.Model.Jobs._.ID == Id).ToSingle();
    }
    /// <summary>
    /// 删除一批对象
    /// </summary>
    public int Delete(string Ids)
    {
        // For "2,5", both rows are removed in one IN query, and the result of that delete is
        // returned.
        string[] strs = StringHelper.SplitString(Ids, ",");
        return DbSession.Default.Delete<GALVATRA.Model.Jobs>(GALVATRA.Model.Jobs._.ID.In(strs));
    }
    #endregion  基本方法

	}
}
