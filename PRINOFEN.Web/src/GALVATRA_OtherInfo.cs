/*
 * Offers uncached reads and deletes for OtherInfo rows through the default database session,
 * listing them newest first by ID. Deleting by class fetches that class's rows and removes each
 * one through the comma-separated id Delete. No comment rows are deleted along with them.
 */
using System;
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Model;
using GALVATRA.Common;

namespace PRINOFEN.Web
{
    public class GALVATRA_OtherInfo
    {
        public SourceList<OtherInfo> GetAllList()
        {
            return DbSession.Default.From<OtherInfo>().OrderBy(OtherInfo._.ID.Desc).ToList();
        }


        public int Count(WhereClip clip)
        {
            return DbSession.Default.Count<OtherInfo>(clip);

        }


        public OtherInfo GetModel(int id)
        {
            return DbSession.Default.From<OtherInfo>().Where(OtherInfo._.ID == id).ToSingle();
        }


        public SourceList<OtherInfo> GetList(int ClassId)
        {
            return DbSession.Default.From<OtherInfo>().OrderBy(OtherInfo._.ID.Desc).Where(OtherInfo._.OtherClassId == ClassId).ToList();
        }

        public void Delete(int ClassId)
        {
            // This issues one delete per row, and a class with no rows issues none.
            SourceList<OtherInfo> list = GetList(ClassId);
            foreach (OtherInfo m in list)
            {
                Delete(m.ID.ToString());
            }
        }

        public int Delete(string Ids)
        {
            string[] id = StringHelper.SplitString(Ids, ",");
            return DbSession.Default.Delete<OtherInfo>(OtherInfo._.ID.In(id));
        }

  }
}
