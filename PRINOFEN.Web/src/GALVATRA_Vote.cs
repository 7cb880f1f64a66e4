/*
 * Reads and deletes vote rows through the default database session, listing all votes or those of
 * one class with the highest ID first.
 */
namespace PRINOFEN.Web
{
		
	/// <summary>
	/// GALVATRA_Vote
	/// </summary>
    public class GALVATRA_Vote
    {
		
		public MySoft.Data.SourceList<GALVATRA.Model.Vote> GetAllList()
		{
            return MySoft.Data.DbSession.Default.From<GALVATRA.Model.Vote>()
                .OrderBy(GALVATRA.Model.Vote._.ID.Desc)
                .ToList();
		}
        
		/// <summary>
		/// Same ordering as GetAllList, narrowed to one class.
		/// </summary>
		public MySoft.Data.SourceList<GALVATRA.Model.Vote> GetList(int ClassId)
		{
            return MySoft.Data.DbSession.Default.From<GALVATRA.Model.Vote>()
                .Where(GALVATRA.Model.Vote._.ClassId == ClassId)
                .OrderBy(GALVATRA.Model.Vote._.ID.Desc)
                .ToList();
        }

        /// <summary>
        /// 通过ID得到内容
        /// </summary>
        public GALVATRA.Model.Vote GetModel(int Id)
        {
            return MySoft.Data.DbSession.Default.From<GALVATRA.Model.Vote>()
                .Where(GALVATRA.Model.Vote._.ID == Id)
                .ToSingle();
        }

        /// <summary>
        /// Despite sharing the Delete name, this takes a class ID and removes every vote in that
        /// class; DeleteById removes a single vote.
        /// </summary>
        public int Delete(int ClassId)
        {
            return MySoft.Data.DbSession.Default.Delete<GALVATRA.Model.Vote>(GALVATRA.Model.Vote._.ClassId == ClassId);
        }

        /// <summary>
        /// 删除内容
        /// </summary>
        public int DeleteById(int Id)
        {
            return MySoft.Data.DbSession.Default.Delete<GALVATRA.Model.Vote>(GALVATRA.Model.Vote._.ID == Id);
        }
    }
}
