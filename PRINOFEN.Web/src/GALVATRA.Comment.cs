/*
 * Provides data access for Comment rows through the default session: counting by a caller-built
 * WHERE clause, loading one row by ID, and deleting every row whose ID is in a comma-separated
 * list. Nothing is cached, so each call goes to the database.
 */
using System;
using System.Data;
using MySoft.Data;
using GALVATRA.Common;

namespace PRINOFEN.Web
{
  public class GALVATRA_Comment
	{

    #region  基本方法

    /// <summary>
    /// 查询记录数
    /// </summary>
    public int Count(WhereClip clip)
    {
        return DbSession.Default.Count<GALVATRA.Model.Comment>(clip);
    }

    /// <summary>
    /// 得到一个对象实体
    /// </summary>
    public GALVATRA.Model.Comment GetModel(int Id)
    {
        return DbSession.Default.From<GALVATRA.Model.Comment>().Where(GALVATRA.Model.Comment._.ID == Id).ToSingle();
    }

    /// <summary>
    /// 删除一批对象
    /// </summary>
    public int Delete(string Ids)
    {
        // Ids such as "3,7,12" become {"3","7","12"} for a single IN clause.
        string[] strs = StringHelper.SplitString(Ids, ",");
        return DbSession.Default.Delete<GALVATRA.Model.Comment>(GALVATRA.Model.Comment._.ID.In(strs));
    }

    #endregion  基本方法

	}
}
