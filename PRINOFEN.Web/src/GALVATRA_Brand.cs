/*
 * Reads and deletes Brand rows directly through the default database session, with no caching, and
 * lists them newest first by ID. Deleting by class gathers that class's brands and removes each
 * one through the id-list Delete. That method first clears the brand comments whose BLanguage is 1
 * and then deletes the brand rows.
 */
using System;
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Model;
using GALVATRA.Common;

namespace PRINOFEN.Web
{
    public class GALVATRA_Brand
    {
        public SourceList<Brand> GetAllList()
        {
            return DbSession.Default.From<Brand>().OrderBy(Brand._.ID.Desc).ToList();
        }


        public int Count(WhereClip clip)
        {
            return DbSession.Default.Count<Brand>(clip);

        }


        public Brand GetModel(int Id)
        {
            return DbSession.Default.From<Brand>().Where(Brand._.ID == Id).ToSingle();
        }


        public SourceList<Brand> GetList(int ClassId)
        {
            return DbSession.Default.From<Brand>().OrderBy(Brand._.ID.Desc).Where(Brand._.BClassID == ClassId).ToList();
        }

        public void Delete(int ClassId)
        {
            SourceList<Brand> list = GetList(ClassId);
            foreach (Brand m in list)
            {
                Delete(m.ID.ToString());
            }
        }

        public int Delete(string Ids)
        {
            // Ids is a comma-separated list such as "3,7", which gives the IN set for both
            // deletes.
            string[] id = StringHelper.SplitString(Ids, ",");
            DbSession.Default.Delete<BrandComment>(BrandComment._.BID.In(id) & BrandComment._.BLanguage == 1);
            return DbSession.Default.Delete<Brand>(Brand._.ID.In(id));
        }


        protected GALVATRA_BrandComment bllBrandComment = new GALVATRA_BrandComment();
        protected BrandComment modelBrandComment = new BrandComment();
  }
}
