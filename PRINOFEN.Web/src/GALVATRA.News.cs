/*
 * Provides data access for News rows through the default session, uncached and ordered newest ID
 * first. Lists can be taken by exact ClassId or, in GetTopList, by a ClassPath substring with a
 * row limit. Deleting news removes the matching NewComment rows flagged with NLanguang 1 before
 * the news rows. Deleting by category goes through that same path one ID at a time.
 */
using System;
using System.Data;
using GALVATRA.Common;
using MySoft.Data;

namespace PRINOFEN.Web
{
  public class GALVATRA_News
	{
      protected GALVATRA_NewComment bllNewComment = new GALVATRA_NewComment();
      protected GALVATRA.Model.NewComment modelNewComment = new GALVATRA.Model.NewComment();
    #region  基本方法

    /// <summary>
    /// 查询列表
    /// </summary>
    public SourceList<GALVATRA.Model.News> GetAllList()
    {
        return DbSession.Default.From<GALVATRA.Model.News>().OrderBy(GALVATRA.Model.News._.ID.Desc).ToList();
    }

    /// <summary>
    /// 查询记录数
    /// </summary>
    public int Count(WhereClip clip)
    {
        return DbSession.Default.Count<GALVATRA.Model.News>(clip);
    }

    /// <summary>
    /// 得到一个对象实体
    /// </summary>
    public GALVATRA.Model.News GetModel(int Id)
    {
        return DbSession.Default.From<GALVATRA.Model.News>().Where(GALVATRA.Model.News._.ID == Id).ToSingle();
    }

    /// <summary>
    /// 得到一批对象列表
    /// </summary>
    public SourceList<GALVATRA.Model.News> GetList(int ClassId)
    {
        return DbSession.Default.From<GALVATRA.Model.News>().Where(GALVATRA.Model.News._.ClassId == ClassId).OrderBy(GALVATRA.Model.News._.ID.Desc).ToList();
    }

    /// <summary>
    /// 得到表名查询的数据
    /// </summary>
    public SourceList<GALVATRA.Model.News> GetTopList(int count, string ClassPath)
    {
        // Example: count 5 with a category's path returns the five highest-ID news rows whose
        // ClassPath contains that path, which takes in any category whose path contains it, not
        // only the exact one.
        return DbSession.Default.From<GALVATRA.Model.News>().Where(GALVATRA.Model.News._.ClassPath.Contains(ClassPath)).OrderBy(GALVATRA.Model.News._.ID.Desc).GetTop(count).ToList();
    }

    /// <summary>
    /// 删除某分类下的对象
    /// </summary>
    public void Delete(int ClassId)
    {
        // Looks up rows by exact ClassId only, so news filed under another ClassId is left in
        // place even when its path contains this category's path.
        SourceList<GALVATRA.Model.News> list = GetList(ClassId);
        foreach (GALVATRA.Model.News model in list)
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
        // Comments are removed only when they match both an ID in the list (through NNewId) and
        // NLanguang 1; others stay. Only the result of the News delete is returned.
        DbSession.Default.Delete<GALVATRA.Model.NewComment>(GALVATRA.Model.NewComment._.NNewId.In(strs) & GALVATRA.Model.NewComment._.NLanguang == 1);
        return DbSession.Default.Delete<GALVATRA.Model.News>(GALVATRA.Model.News._.ID.In(strs));
    }
    #endregion  基本方法

	}
}
