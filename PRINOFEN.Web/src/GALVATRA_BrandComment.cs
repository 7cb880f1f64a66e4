/*
 * Reads, counts and deletes brand comment rows through the default database session, one query per
 * method; Delete turns a comma-separated ID string such as "3,7,12" into a single In condition.
 */
namespace PRINOFEN.Web
{
		
	/// <summary>
	/// GALVATRA_BrandComment
	/// </summary>
    public class GALVATRA_BrandComment
    {
		
		/// <summary>
		/// The caller builds the whole filter; nothing is added here.
		/// </summary>
		public int Count(MySoft.Data.WhereClip clip)
		{
            return MySoft.Data.DbSession.Default.Count<GALVATRA.Model.BrandComment>(clip);
		}

        /// <summary>
        /// 通过ID得到内容
        /// </summary>
        public GALVATRA.Model.BrandComment GetModel(int Id)
        {
            return MySoft.Data.DbSession.Default.From<GALVATRA.Model.BrandComment>()
                .Where(GALVATRA.Model.BrandComment._.ID == Id)
                .ToSingle();
        }


        /// <summary>
        /// 删除内容
        /// </summary>
        public int Delete(string Ids)
        {
            string[] IdsIn = GALVATRA.Common.StringHelper.SplitString(Ids, ",");
            return MySoft.Data.DbSession.Default.Delete<GALVATRA.Model.BrandComment>(GALVATRA.Model.BrandComment._.ID.In(IdsIn));
        }
    }
}
