/*
 * Queries and deletes English news rows directly through DbSession, without any cache. Lists come
 * back newest first, ordered by ID descending. Deleting by an ID string also removes the
 * NewComment rows tied to those IDs whose NLanguang is 0. Deleting by class first looks up that
 * class's news and then runs the ID delete once for each item.
 */
using System;
using System.Data;
using GALVATRA.Common;
using GALVATRA.Pager;
using GALVATRA.Model;
using MySoft.Data;

namespace PRINOFEN.Web
{
    /// <summary>
    /// 英文新闻
    /// </summary>
    public class GALVATRA_EnNews
    {
        protected GALVATRA_NewComment bllNewComment = new GALVATRA_NewComment();
        protected NewComment modelNewComment = new NewComment();

        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <returns></returns>
        public SourceList<EnNews> GetAllList()
        {
            // Reads the whole table, ordered by descending ID.
            return DbSession.Default.From<EnNews>().OrderBy(EnNews._.ID.Desc).ToList();
        }

        /// <summary>
        /// 按条件取得记录总数
        /// </summary>
        /// <param name="clip">条件</param>
        public int Count(WhereClip clip)
        {
            // An empty clip still goes through DbSession.Count, which decides how it is treated.
            return MySoft.Data.DbSession.Default.Count<EnNews>(clip);
        }

        /// <summary>
        /// 得到信息
        /// </summary>
        /// <param name="Id"></param>
        public EnNews GetModel(int Id)
        {
            return MySoft.Data.DbSession.Default.From<EnNews>().Where(EnNews._.ID == Id).ToSingle();
        }

        /// <summary>
        /// 得到英文新闻列表
        /// </summary>
        /// <param name="ClassId">分类ID</param>
        /// <returns></returns>
        public SourceList<EnNews> GetList(int ClassId)
        {
            // Matches EnClassId exactly, newest first.
            return MySoft.Data.DbSession.Default.From<EnNews>().Where(EnNews._.EnClassId == ClassId).OrderBy(EnNews._.ID.Desc).ToList();
        }

        /// <summary>
        /// 得到头条信息列表
        /// </summary>
        /// <param name="count">取出数量</param>
        /// <param name="ClassPath">新闻分类路径</param> 
        /// <returns></returns>
        public SourceList<EnNews> GetTopList(int count, string ClassPath)
        {
            // Contains is a substring match on EnClassPath, not an equality test, so any path
            // holding ClassPath qualifies. GetTop keeps the first count rows after the
            // ID-descending sort.
            return DbSession.Default.From<EnNews>().Where(EnNews._.EnClassPath.Contains(ClassPath)).OrderBy(EnNews._.ID.Desc).GetTop(count).ToList();
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <returns></returns>
        public int Delete(string Ids)
        {
             // Comments are removed before the news rows. The filter needs both a NNewId in the
             // comma-separated list and NLanguang equal to 0, and its deleted count is not
             // returned.
             DbSession.Default.Delete<NewComment>(NewComment._.NNewId.In(Ids.SplitString(","))&NewComment._.NLanguang==0);
            string[] NArray = Ids.SplitString(",");
            // Only the count of deleted news rows is returned.
            return DbSession.Default.Delete<EnNews>(EnNews._.ID.In(NArray));
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <returns></returns>
       public void Delete(int ClassId)
        {
            // When the class has no news, nothing is deleted. Otherwise each item runs two
            // deletes, one for its comments and one for itself.
            var DModel=GetList(ClassId);
            foreach (var item in DModel)
            {
                Delete(item.ID.ToString());
            }
        }
    }
}
