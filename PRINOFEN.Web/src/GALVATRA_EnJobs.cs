/*
 * Gives database access to EnJobs postings through the default DbSession, with no caching. Lists
 * are ordered newest ID first. GetLike matches JobPosition by substring, Count takes any
 * WhereClip, and Delete removes the rows named in a comma-separated ID string.
 */
using System;
using GALVATRA.Model;
using System.Data;
using GALVATRA.Common;
using System.Xml.XPath;
using System.Xml.Xsl;
using MySoft.Data;

namespace PRINOFEN.Web
{
    public class GALVATRA_EnJobs
    {
        /// <summary>
        /// 得到所有列表
        /// </summary>
        /// <returns></returns>
        public SourceList<EnJobs> GetAllList()
        {
            return DbSession.Default.From<EnJobs>().OrderBy(EnJobs._.ID.Desc).ToList();
        }

        /// <summary>
        /// 模糊查询职位列表
        /// </summary>
        /// <param name="JobName">职位名称</param>
        /// <returns></returns>
        public SourceList<EnJobs> GetLike(string JobName)
        {
            return DbSession.Default.From<EnJobs>()
                   .Where(EnJobs._.JobPosition.Contains(JobName)).OrderBy(EnJobs._.ID.Desc).ToList();
        }

        public int Count(WhereClip clip)
        {
            return DbSession.Default.Count<EnJobs>(clip);
        }

        public EnJobs GetModel(Int32 Id)
        {
            return DbSession.Default.From<EnJobs>().Where(EnJobs._.ID == Id).ToSingle();
        }

        public int Delete(string Ids)
        {
            // Ids such as "4,12" are split on commas into the IN list; the method returns the
            // number of rows removed.
            string[] strArry = StringHelper.SplitString(Ids, ",");
            return DbSession.Default.Delete<EnJobs>(EnJobs._.ID.In(strArry));
        }

    }
}
