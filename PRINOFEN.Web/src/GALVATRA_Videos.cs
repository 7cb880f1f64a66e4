/*
 * Reads and deletes video rows through the default database session. Deleting by ID strings also
 * removes matching comments with VLanguage 1 first, and deleting a whole class loads that class's
 * videos and passes each ID through the same path, one pair of deletes per video.
 */
namespace PRINOFEN.Web
{
    public class GALVATRA_Videos
    {
        /// <summary>
        /// Every video, highest ID first, with no filter.
        /// </summary>
        public MySoft.Data.SourceList<GALVATRA.Model.Videos> GetAllList()
        {
            return MySoft.Data.DbSession.Default.From<GALVATRA.Model.Videos>()
                    .OrderBy(GALVATRA.Model.Videos._.ID.Desc)
                    .ToList();
        }

        public int Count(MySoft.Data.WhereClip clip)
        {
            return MySoft.Data.DbSession.Default.Count<GALVATRA.Model.Videos>(clip);
        }

        /// <summary>
        /// 通过ID得到内容
        /// </summary>
        public GALVATRA.Model.Videos GetModel(int Id)
        {
            return MySoft.Data.DbSession.Default.From<GALVATRA.Model.Videos>().Where(GALVATRA.Model.Videos._.ID == Id).ToSingle();
        }

        /// <summary>
        /// 得到某频道分类
        /// </summary>
        public MySoft.Data.SourceList<GALVATRA.Model.Videos> GetList(int ClassId)
        {
            return MySoft.Data.DbSession.Default.From<GALVATRA.Model.Videos>()
                    .OrderBy(GALVATRA.Model.Videos._.ID.Desc)
                    .Where(GALVATRA.Model.Videos._.VClassID == ClassId)
                    .ToList();
        }

        protected GALVATRA_VideoComment bllVideoComment = new GALVATRA_VideoComment();
        protected GALVATRA.Model.VideoComment modelVideoComment = new GALVATRA.Model.VideoComment();

        /// <summary>
        /// 删除某频道所有内容
        /// </summary>
        public void Delete(int ClassId)
        {
            // An empty class yields an empty list, so nothing is deleted.
            MySoft.Data.SourceList<GALVATRA.Model.Videos> modelList = this.GetList(ClassId);
            foreach (GALVATRA.Model.Videos model in modelList)
            {
                Delete(model.ID.ToString());
            }
        }

        /// <summary>
        /// 删除内容
        /// </summary>
        public int Delete(string Ids)
        {
            string[] IdsIn = GALVATRA.Common.StringHelper.SplitString(Ids, ",");
            // Comments are deleted before the videos; only those with VLanguage equal to 1 are
            // matched, other comments with these VIDs stay.
            MySoft.Data.DbSession.Default.Delete<GALVATRA.Model.VideoComment>(GALVATRA.Model.VideoComment._.VID.In(IdsIn) && GALVATRA.Model.VideoComment._.VLanguage == 1);
            // The returned count is that of the video delete alone; removed comments are not
            // included.
            return MySoft.Data.DbSession.Default.Delete<GALVATRA.Model.Videos>(GALVATRA.Model.Videos._.ID.In(IdsIn));
        }

    }
}
