/*
 * Reads, counts and deletes EnJobsAccept rows directly through the default DbSession, with no
 * caching. GetAllList returns rows highest ID first. Count applies a WhereClip built by the
 * caller, and GetModel fetches one row by ID.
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
    public class GALVATRA_EnJobsAccept
    {
        /// <summary>
        /// 得到全部数据
        /// </summary>
        /// <returns></returns>
        public SourceList<EnJobsAccept> GetAllList()
        {
            return DbSession.Default.From<EnJobsAccept>().OrderBy(EnJobsAccept._.ID.Desc).ToList();
        }

        /// <summary>
        /// 得到数据条数
        /// </summary>
        /// <returns></returns>
        public int Count(WhereClip clip)
        {
            return DbSession.Default.Count<EnJobsAccept>(clip);
        }

        /// <summary>
        /// 根据Id获得实体
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public EnJobsAccept GetModel(int Id)
        {
            return DbSession.Default.From<EnJobsAccept>().Where(EnJobsAccept._.ID == Id).ToSingle();
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="Ids"></param>
        /// <returns></returns>
        public int Delete(string Ids)
        {
            // Ids is a comma-separated list such as "4,9". It is split and matched with IN, so one
            // call deletes several rows and returns the delete's result.
            var iIds = StringHelper.SplitString(Ids, ",");
            return DbSession.Default.Delete<EnJobsAccept>(EnJobsAccept._.ID.In(iIds));
        }
    }
}
