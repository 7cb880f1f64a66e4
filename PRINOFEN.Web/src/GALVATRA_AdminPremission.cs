/*
 * Serves permission records and a page-configuration XML document from a shared cache, loading
 * each from the database or a mapped file the first time it is requested. Lookups by role, id or
 * page code filter the cached list in memory, so they reflect the database as of the last load.
 * ClearCache drops both cached entries together. Delete clears the cache before removing the row,
 * so the next read reloads it.
 */
using System;
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Model;
using GALVATRA.Pager;
using System.Xml;

namespace PRINOFEN.Web
{
    public class GALVATRA_AdminPremission
    {

        public SourceList<AdminPremission> GetAllIlist()
        {
            if (GALVATRAPage.GetCache("AdminPremission") == null)
            {
                GALVATRAPage.SCache("AdminPremission", DbSession.Default.From<AdminPremission>().ToList());
            }

            return (SourceList<AdminPremission>)GALVATRAPage.GetCache("AdminPremission");

        }

        public SourceList<AdminPremission> GetList(int RoleId)
        {

            return GetAllIlist().FindAll(delegate(AdminPremission p) { return p.RoleID == RoleId; });

        }

        public XmlDocument GetPageConfig()
        {
            if (GALVATRAPage.GetCache("PageConfig") == null)
            {
                XmlDocument doc = new XmlDocument();

                // The file path comes from the PageCodePath web.config setting, with
                // /Admin/PageCofig.xml passed as the default.
                doc.Load(GALVATRA.Common.UrlOper.GetMapPath(XmlCOM.GetWebConfigString("PageCodePath", "/Admin/PageCofig.xml")));
                GALVATRAPage.SCache("PageConfig", doc);
            }

            return (XmlDocument)GALVATRAPage.GetCache("PageConfig");
        }


        public AdminPremission GetModel(int Id)
        {

            return GetAllIlist().Find(delegate(AdminPremission p) { return p.ID == Id; });

        }

        public bool ClearCache()
        {
            GALVATRAPage.DelCache("PageConfig");
            return GALVATRAPage.DelCache("AdminPremission");

        }

        public int Delete(int Id)
        {
            ClearCache();
            return DbSession.Default.Delete<AdminPremission>(AdminPremission._.ID == Id);

        }

        public AdminPremission GetModel(string PageCode, int RoleId)
        {

            // Both sides are lowercased, so "Index" and "INDEX" match, and the role must also
            // match.
            return GetAllIlist().Find(delegate(AdminPremission p) { return p.PageCode.ToLower() == PageCode.ToLower() && p.RoleID == RoleId; });

        }


    }
}
