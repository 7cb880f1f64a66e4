/*
 * Gives database access to ProColor rows through the default DbSession, with no caching. GetList
 * returns all rows for one ProId newest ID first, GetModel fetches a row by ID, Count takes any
 * WhereClip, and Delete removes the rows named in a comma-separated ID string.
 */
using System;
using System.Data;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;
using System.Xml.Xsl;
using System.Xml.XPath;
using MySoft.Data;

namespace PRINOFEN.Web
{
    public class GALVATRA_ProColor
    {

        /// <summary>
        /// 返回总数
        /// </summary>
        /// <returns></returns>
        public int Count(WhereClip clip)
        {
            return DbSession.Default.Count<ProColor>(clip);
        }

       

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public ProColor GetModel(Int32 Id)
        {
            return DbSession.Default.From<ProColor>().Where(ProColor._.ID == Id).ToSingle();
        }

        /// <summary>
        /// 批量删除类别项目
        /// </summary>
        /// <param name="Ids"></param>
        public int Delete(string Ids)
        {
            // Ids such as "10,11" are split on commas for the IN clause; the method returns the
            // number of deleted rows.
            string[] strArry = StringHelper.SplitString(Ids, ",");
            return DbSession.Default.Delete<ProColor>(ProColor._.ID.In(strArry));
        }


        /// <summary>
        /// 根据商品id得到列表
        /// </summary>
        /// <param name="ProId"></param>
        /// <returns></returns>
        public SourceList<ProColor> GetList(int ProId)
        {
            return DbSession.Default.From<ProColor>()
                   .Where(ProColor._.ProId == ProId).OrderBy(ProColor._.ID.Desc).ToList();
        }


    }
}
