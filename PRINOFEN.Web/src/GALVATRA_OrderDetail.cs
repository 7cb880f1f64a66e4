/*
 * Queries OrderDetail rows through the default database session using a filter supplied by the
 * caller, returning either the matches, newest first by ID, or just their count.
 */
using System;
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Model;

namespace PRINOFEN.Web
{
    public class GALVATRA_OrderDetail
    {

        public SourceList<OrderDetail> GetAllList(WhereClip clip)
        {
            return DbSession.Default.From<OrderDetail>().Where(clip).OrderBy(OrderDetail._.ID.Desc).ToList();
        }

        public int Count(WhereClip clip)
        {
            return DbSession.Default.Count<OrderDetail>(clip);

        }
  }
}
