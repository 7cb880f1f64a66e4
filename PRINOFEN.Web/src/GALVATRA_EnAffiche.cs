/*
 * Fetches one EnAffiche row by ID straight from the default database session, without caching.
 */
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Model;
using GALVATRA.Pager;

namespace PRINOFEN.Web
{
    public class GALVATRA_EnAffiche
    {
        public EnAffiche GetModel(int Id)
        {
            return DbSession.Default.From<EnAffiche>().Where(EnAffiche._.ID == Id).ToSingle();
        }
    }
}
