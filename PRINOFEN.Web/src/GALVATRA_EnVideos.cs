/*
 * Gives database access to EnVideos records through the default DbSession, listed newest ID first,
 * either all of them or for one VClassID. Deleting videos also deletes their VideoComment rows
 * that have VLanguage 0. Delete(int) finds every video in a class and passes each ID on its own to
 * Delete(string), which removes the comments first and then the videos.
 */
using System;
using GALVATRA.Model;
using GALVATRA.Common;
using System.Xml.XPath;
using System.Xml.Xsl;
using MySoft.Data;

namespace PRINOFEN.Web
{
    public class GALVATRA_EnVideos
    {
        /// <summary>
        /// 返回多语言的最新视频
        /// </summary>
        /// <returns></returns>
        public SourceList<EnVideos> GetAllList()
        {
            return DbSession.Default.From<EnVideos>().OrderBy(EnVideos._.ID.Desc).ToList();
        }

        /// <summary>
        /// 返回总数
        /// </summary>
        /// <returns></returns>
        public int Count(WhereClip clip)
        {
            return DbSession.Default.Count<EnVideos>(clip);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public EnVideos GetModel(Int32 Id)
        {
            return DbSession.Default.From<EnVideos>().Where(EnVideos._.ID == Id).ToSingle();
        }

        /// <summary>
        /// 由分类ID取得视频
        /// </summary>
        /// <param name="ClassId"></param>
        /// <returns></returns>
        public SourceList<EnVideos> GetList(int ClassId)
        {
            return DbSession.Default.From<EnVideos>().OrderBy(EnVideos._.ID.Desc).Where(EnVideos._.VClassID == ClassId).ToList();//根据分类返回视频
        }

        public void Delete(int ClassId)
        {
            var list = GetList(ClassId);
            // Each video gets its own Delete call, so a class with n videos issues 2n delete
            // statements.
            foreach (var item in list)
            {
                Delete(item.ID.ToString());
            }
        }


        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="Ids"></param>
        public int Delete(string Ids)
        {
            string[] strArry = StringHelper.SplitString(Ids, ",");
            // Comments are removed first, matched on VID against the same split ID list and on
            // VLanguage 0; only the number of video rows deleted is returned.
            DbSession.Default.Delete<VideoComment>(VideoComment._.VID.In(strArry) && VideoComment._.VLanguage == 0);

            return DbSession.Default.Delete<EnVideos>(EnVideos._.ID.In(strArry));
        }








        protected GALVATRA_VideoComment bllVideoComment = new GALVATRA_VideoComment();
        #region  BasicMethod


        protected VideoComment modelVideoComment = new VideoComment();
        #endregion  BasicMethod
    }
}
