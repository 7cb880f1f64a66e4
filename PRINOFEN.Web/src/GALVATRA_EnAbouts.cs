/*
 * Serves EnAbouts rows from an application cache under the key "EnAbouts" and loads the whole
 * table on first use. GetModel searches that cached list, while GetList always queries the
 * database. ClearCache drops the key so the next read reloads the table.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Model;
using GALVATRA.Config;
using GALVATRA.Common;
using GALVATRA.Pager;
using MySoft.Data;

namespace PRINOFEN.Web
{
    public class GALVATRA_EnAbouts
    {
        public SourceList<EnAbouts> GetAllIlist()
        {
            if (null == GALVATRAPage.GetCache("EnAbouts"))
            {
                // Rows are sorted by EnOrderBy and then by ID for ties, so the cached order is
                // stable.
                GALVATRAPage.SCache("EnAbouts", DbSession.Default.From<EnAbouts>().OrderBy(EnAbouts._.EnOrderBy.Asc & EnAbouts._.ID.Asc).ToList());
            }
            return (SourceList<EnAbouts>)GALVATRAPage.GetCache("EnAbouts");
        }
       
        public SourceList<EnAbouts> GetList(string[] strs)
        {
            return DbSession.Default.From<EnAbouts>().Where(EnAbouts._.ID.In(strs)).ToList();
            
        }
        public EnAbouts GetModel(int Id)
        {
            return GetAllIlist().Find(p => p.ID == Id);
        }
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("EnAbouts");
        }
    }
}
