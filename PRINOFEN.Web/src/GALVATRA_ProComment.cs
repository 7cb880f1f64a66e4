/*
 * Counts, fetches and deletes ProComment rows directly through the default database session.
 * Delete takes a comma-separated id list such as "2,5" and removes those rows.
 */
using System;
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Model;

namespace PRINOFEN.Web
{
    public class GALVATRA_ProComment
    {
        public int Count(WhereClip clip)
        {
            return DbSession.Default.Count<ProComment>(clip);

        }


        public ProComment GetModel(int Id)
        {
            return DbSession.Default.From<ProComment>().Where(ProComment._.ID == Id).ToSingle();
        }


       

        public int Delete(string Ids)
        {
            return DbSession.Default.Delete<ProComment>(ProComment._.ID.In(GALVATRA.Common.StringHelper.SplitString(Ids, ",")));
        }

  }
}
