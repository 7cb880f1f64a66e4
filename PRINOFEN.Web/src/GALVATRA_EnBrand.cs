/*
 * Reads, counts and deletes EnBrand rows through the default DbSession, always querying the
 * database with no cache. Listing methods sort by ID descending, so the highest IDs come first.
 * Deletion works in two layers. Delete by class ID collects that class's brands and passes each ID
 * to Delete by ID string. That method first removes the related BrandComment rows, then the brands
 * themselves.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using GALVATRA.Model;
using MySoft.Data;
using GALVATRA.Pager;
using GALVATRA.Common;

namespace PRINOFEN.Web
{
    public class GALVATRA_EnBrand
    {
        /// <summary>
        /// 得到全部数据
        /// </summary>
        /// <returns></returns>
        public SourceList<EnBrand> GetAllList()
        {
            return DbSession.Default.From<EnBrand>().OrderBy(EnBrand._.ID.Desc).ToList();
        }

        /// <summary>
        /// 得到数据条数
        /// </summary>
        /// <returns></returns>
        public int Count(WhereClip clip)
        {
            // The caller builds the whole filter, and the count covers every EnBrand row the
            // WhereClip selects.
            return DbSession.Default.Count<EnBrand>(clip);
        }

        /// <summary>
        /// 根据Id获得实体
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public EnBrand GetModel(int Id)
        {
            return DbSession.Default.From<EnBrand>().Where(EnBrand._.ID == Id).ToSingle();
        }

        /// <summary>
        /// 根据栏目Id获得记录
        /// </summary>
        /// <param name="ClassId"></param>
        /// <returns></returns>
        public SourceList<EnBrand> GetList(int ClassId)
        {
            return DbSession.Default.From<EnBrand>().OrderBy(EnBrand._.ID.Desc).Where(EnBrand._.BClassID == ClassId).ToList();
        }

        /// <summary>
        /// 根据栏目Id删除数据
        /// </summary>
        /// <param name="ClassId"></param>
        public void Delete(int ClassId)
        {
            SourceList<EnBrand> model = GetList(ClassId);
            foreach (EnBrand mod in model)
            {
                // Each brand gets its own call, so its comments are removed along with it. A class
                // with no brands makes no delete calls.
                Delete(mod.ID.ToString());
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="Ids"></param>
        /// <returns></returns>
        public int Delete(string Ids)
        {
            var iIds = StringHelper.SplitString(Ids, ",");
            // Comments go first, and only those with BLanguage 0. For Ids "3,7", comments for
            // brands 3 and 7 are deleted, then both brands, and the result is the brand delete's
            // value alone.
            DbSession.Default.Delete<BrandComment>(BrandComment._.BID.In(iIds) && BrandComment._.BLanguage == 0);
            return DbSession.Default.Delete<EnBrand>(EnBrand._.ID.In(iIds));
        }

        protected GALVATRA_BrandComment bllBrandComment = new GALVATRA_BrandComment();
        protected GALVATRA.Model.BrandComment modelBrandComment = new GALVATRA.Model.BrandComment();
    }
}
