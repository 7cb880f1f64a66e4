/*
 * Queries and deletes product color rows through the default database session: counting by a
 * caller-built filter, fetching one by ID, listing the colors of one product, and deleting several
 * IDs given as one comma-separated string.
 */
using System;
using GALVATRA.Common;
using GALVATRA.Model;
using System.Web;



namespace PRINOFEN.Web
{
	/// <summary>
	/// GALVATRA_EnProColor
	/// </summary>
    public class GALVATRA_EnProColor
    {
		
		public int Count(MySoft.Data.WhereClip clip)
		{
            return MySoft.Data.DbSession.Default.Count<GALVATRA.Model.EnProColor>(clip);
		}

        /// <summary>
        /// 通过ID得到内容
        /// </summary>
        public GALVATRA.Model.EnProColor GetModel(int Id)
        {
            return MySoft.Data.DbSession.Default.From<GALVATRA.Model.EnProColor>()
                .Where(GALVATRA.Model.EnProColor._.ID == Id)
                .ToSingle();
        }


        /// <summary>
        /// 删除内容
        /// </summary>
        public int Delete(string Ids)
        {
            // Splitting "4,9" gives two IDs, both removed by one delete; the returned count comes
            // from the session.
            return MySoft.Data.DbSession.Default.Delete<GALVATRA.Model.EnProColor>(GALVATRA.Model.EnProColor._.ID.In(StringHelper.SplitString(Ids, ",")));
        }
        /// <summary>
        /// Lists every color of one product, highest ID first.
        /// </summary>
        public MySoft.Data.SourceList<GALVATRA.Model.EnProColor> GetList(int ProId)
        {
            return MySoft.Data.DbSession.Default.From<GALVATRA.Model.EnProColor>()
                .Where(GALVATRA.Model.EnProColor._.ProId == ProId)
                .OrderBy(GALVATRA.Model.EnProColor._.ID.Desc)
                .ToList();
        }

    }
}
