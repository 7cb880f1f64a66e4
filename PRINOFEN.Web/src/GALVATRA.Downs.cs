/*
 * Provides data access for Downs records through the default session, uncached, with lists ordered
 * newest ID first. Deleting downloads first removes their DownComment rows flagged with DLanguage
 * 1 and then the downloads themselves. Deleting a category loops over its rows and deletes them
 * one ID at a time through the same path.
 */
using System;
using System.Data;
using GALVATRA.Common;
using MySoft.Data;

namespace PRINOFEN.Web
{
  public class GALVATRA_Downs
	{
      protected GALVATRA_DownComment bllDownComment = new GALVATRA_DownComment();
      protected GALVATRA.Model.DownComment modelDownComment = new GALVATRA.Model.DownComment();
    #region  基本方法

    /// <summary>
    /// 查询列表
    /// </summary>
    public SourceList<GALVATRA.Model.Downs> GetAllList()
    {
        return DbSession.Default.From<GALVATRA.Model.Downs>().OrderBy(GALVATRA.Model.Downs._.ID.Desc).ToList();
    }

    /// <summary>
    /// 查询记录数
    /// </summary>
    public int Count(WhereClip clip)
    {
        return DbSession.Default.Count<GALVATRA.Model.Downs>(clip);
    }

    /// <summary>
    /// 得到一个对象实体
    /// </summary>
    public GALVATRA.Model.Downs GetModel(int Id)
    {
        return DbSession.Default.From<GALVATRA.Model.Downs>().Where(GALVATRA.Model.Downs._.ID == Id).ToSingle();
    }

    /// <summary>
    /// 得到一批对象列表
    /// </summary>
    public SourceList<GALVATRA.Model.Downs> GetList(int ClassId)
    {
        // Filters on an exact DClassID match; OrderBy written before Where still shapes the same
        // query.
        return DbSession.Default.From<GALVATRA.Model.Downs>().OrderBy(GALVATRA.Model.Downs._.ID.Desc).Where(GALVATRA.Model.Downs._.DClassID == ClassId).ToList();
    }

    /// <summary>
    /// 删除某分类下的对象
    /// </summary>
    public void Delete(int ClassId)
    {
        // Calls Delete(string) once per row, so each download's comments are removed with it; an
        // empty category issues no deletes.
        SourceList<GALVATRA.Model.Downs> list = GetList(ClassId);
        foreach (GALVATRA.Model.Downs model in list)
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
        // Comments are deleted first, matched by DId against the same ID list and by DLanguage
        // equal to 1. Only the result of the Downs delete is returned.
        DbSession.Default.Delete<GALVATRA.Model.DownComment>(GALVATRA.Model.DownComment._.DId.In(strs) & GALVATRA.Model.DownComment._.DLanguage == 1);
        return DbSession.Default.Delete<GALVATRA.Model.Downs>(GALVATRA.Model.Downs._.ID.In(strs));
    }
    #endregion  基本方法

	}
}
