/*
 * Loads one Affiche entity from the default DbSession. It builds a query filtered on the ID column
 * and returns the single matching row, with no caching.
 */
using System.Data;
using System.Linq;
using System.Web;
using GALVATRA.Model;
using MySoft.Data;
using GALVATRA.Pager;
using GALVATRA.Common;

namespace PRINOFEN.Web
{
    public class GALVATRA_Affiche
    {
        /// <summary>
        /// 根据Id获得实体
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public GALVATRA.Model.Affiche GetModel(int Id)
        {
            return DbSession.Default.From<Affiche>().Where(Affiche._.ID == Id).ToSingle();
        }
    }
}
