/*
 * Counts, fetches and deletes VideoComment rows directly through the default database session.
 * Delete takes a comma-separated id list such as "1,8" and removes exactly those rows.
 */
using System;
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Model;
using GALVATRA.Pager;

namespace PRINOFEN.Web
{
    public class GALVATRA_VideoComment
    {

        public int Count(WhereClip clip)
        {
            return DbSession.Default.Count<VideoComment>(clip);

        }


        public VideoComment GetModel(int Id)
        {
            return DbSession.Default.From<VideoComment>().Where(VideoComment._.ID == Id).ToSingle();
        }



        public int Delete(string Ids)
        {
            return DbSession.Default.Delete<VideoComment>(VideoComment._.ID.In(GALVATRA.Common.StringHelper.SplitString(Ids, ",")));
        }

  }
}
