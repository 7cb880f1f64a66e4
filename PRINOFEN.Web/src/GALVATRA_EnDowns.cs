/*
 * Provides uncached reads and deletes for EnDowns rows through the default database session,
 * listing them newest first by ID. Deleting by class loops over that class's rows and calls the
 * comma-separated id Delete for each one. That method removes the matching DownComment rows with
 * DLanguage 0 before the EnDowns rows.
 */
using System;
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Model;
using GALVATRA.Common;

namespace PRINOFEN.Web
{
    public class GALVATRA_EnDowns
    {
        public SourceList<EnDowns> GetAllList()
        {
            return DbSession.Default.From<EnDowns>().OrderBy(EnDowns._.ID.Desc).ToList();
        }


        public int Count(WhereClip clip)
        {
            return DbSession.Default.Count<EnDowns>(clip);

        }


        public EnDowns GetModel(int Id)
        {
            return DbSession.Default.From<EnDowns>().Where(EnDowns._.ID == Id).ToSingle();
        }


        public SourceList<EnDowns> GetList(int ClassId)
        {
            return DbSession.Default.From<EnDowns>().OrderBy(EnDowns._.ID.Desc).Where(EnDowns._.EnDClassID == ClassId).ToList();
        }

        protected GALVATRA_DownComment bllDownComment = new GALVATRA_DownComment();
        protected DownComment modelDownComment = new DownComment();

        public int Delete(string Ids)
        {
            // Comments are removed first, filtered by both the id set and DLanguage 0. Comments
            // with other DLanguage values for the same ids remain.
            DbSession.Default.Delete<DownComment>(DownComment._.DId.In(StringHelper.SplitString(Ids, ",")) & DownComment._.DLanguage == 0);
            string[] id = StringHelper.SplitString(Ids, ",");
            return DbSession.Default.Delete<EnDowns>(EnDowns._.ID.In(id));
        }

        public void Delete(int ClassId)
        {
            SourceList<EnDowns> list = GetList(ClassId);
            foreach (EnDowns m in list)
            {
                Delete(m.ID.ToString());
            }
        }
    }
}
