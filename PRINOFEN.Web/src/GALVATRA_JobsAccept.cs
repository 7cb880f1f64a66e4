/*
 * Reads and deletes JobsAccept rows directly through the default database session, listing them
 * newest first by ID, with nothing cached.
 */
using System;
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Model;
using GALVATRA.Common;

namespace PRINOFEN.Web
{
    public class GALVATRA_JobsAccept
    {
        public SourceList<JobsAccept> GetAllList()
        {
            return DbSession.Default.From<JobsAccept>().OrderBy(JobsAccept._.ID.Desc).ToList();
        }


        public int Count(WhereClip clip)
        {
            return DbSession.Default.Count<JobsAccept>(clip);

        }


        public JobsAccept GetModel(int Id)
        {
            return DbSession.Default.From<JobsAccept>().OrderBy(JobsAccept._.ID.Desc).Where(JobsAccept._.ID == Id).ToSingle();
        }


        public int Delete(string Ids)
        {
            // Ids is comma separated. For example, "4,9" targets rows 4 and 9, and the delete
            // call's result is returned.
            string[] id = StringHelper.SplitString(Ids, ",");

            return DbSession.Default.Delete<JobsAccept>(JobsAccept._.ID.In(id));
        }

  }
}
