/*
 * Provides data access for NewComment rows through the default session: counting by a caller's
 * WHERE clause, loading one row by ID, and deleting by a comma-separated list of IDs.
 * GALVATRA_News also deletes these rows, matched by NNewId, when news is removed.
 */
using System;
using System.Data;
using System.Web.Security;
using GALVATRA.Common;
using MySoft.Data;



namespace PRINOFEN.Web
{
  public class GALVATRA_NewComment
	{

    #region  基本方法

    /// <summary>
    /// 查询记录数
    /// </summary>
    public int Count(WhereClip clip)
    {
        return DbSession.Default.Count<GALVATRA.Model.NewComment>(clip);
    }

    /// <summary>
    /// 得到一个对象实体
    /// </summary>
    public GALVATRA.Model.NewComment GetModel(int Id)
    {
        return DbSession.Default.From<GALVATRA.Model.NewComment>().Where(GALVATRA.Model.NewComment._.ID == Id).ToSingle();
    }

    /// <summary>
    /// 删除一批对象
    /// </summary>
    public int Delete(string Ids)
    {
        // Splits the list inline, so "8,11" deletes IDs 8 and 11 in one statement.
        return DbSession.Default.Delete<GALVATRA.Model.NewComment>(GALVATRA.Model.NewComment._.ID.In(StringHelper.SplitString(Ids, ",")));
    }
    #endregion  基本方法
	}
}
