/*
 * Keeps the whole FlashPic table, newest ID first, in the page cache under "FlashPic" and answers
 * single lookups from that list. Both Delete overloads clear the cache before deleting, so the
 * next GetAllIlist call reloads from the database.
 */
using System.Data;
using GALVATRA.Model;
using GALVATRA.Common;
using MySoft.Data;
using GALVATRA.Pager;

namespace PRINOFEN.Web
{
    /// <summary>
    /// FlashPic BLL
    /// </summary>
    public class GALVATRA_FlashPic
    {
        /// <summary>
        /// 得到全部列表
        /// </summary>
        /// <returns></returns>
        public SourceList<FlashPic> GetAllIlist()
        {
            // The database is read only when the cache entry is missing; until ClearCache runs,
            // every caller gets the cached list.
            if (GALVATRAPage.GetCache("FlashPic") == null)
            {
                GALVATRAPage.SCache("FlashPic", DbSession.Default.From<FlashPic>().OrderBy(FlashPic._.ID.Desc).ToList());
            }
            return (SourceList<FlashPic>)GALVATRAPage.GetCache("FlashPic");
        }

        /// <summary>
        /// 得到类型实体
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public FlashPic GetModel(int Id)
        {
            // Looks only in the cached list and returns null when no item has that ID.
            return GetAllIlist().Find(p => p.ID == Id);
        }

        /// <summary>
        /// 清除缓存
        /// </summary>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("FlashPic");
        }


        /// <summary>
        /// 删除类别项目
        /// </summary>
        /// <param name="Id"></param>
        public int Delete(int Id)
        {
            ClearCache();
            return DbSession.Default.Delete<FlashPic>(FlashPic._.ID == Id);
        }

        /// <summary>
        /// 批量删除类别项目
        /// </summary>
        /// <param name="Ids"></param>
        public int Delete(string Ids)
        {
            ClearCache();
            // Ids is comma-separated, for example "2,5"; the method returns the number of deleted
            // rows.
            string[] strArry = StringHelper.SplitString(Ids, ",");
            return DbSession.Default.Delete<FlashPic>(FlashPic._.ID.In(strArry));
        }

    }
}
