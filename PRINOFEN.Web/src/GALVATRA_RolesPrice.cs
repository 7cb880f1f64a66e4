/*
 * Stores RolesPrice rows, each identified by ProId, Language and RoleId, through the default
 * DbSession. Insert saves a model, GetModel fetches the row that matches all three, and Delete
 * removes the prices for a set of products in one language.
 */
using System.Data;
using GALVATRA.Model;
using GALVATRA.Common;
using System.Xml.XPath;
using System.Xml.Xsl;
using MySoft.Data;

namespace PRINOFEN.Web
{
    public class GALVATRA_RolesPrice
    {

        /// <summary>
        /// 批量删除制定商品id和制定语言的制定会员价格
        /// </summary>
        /// <param name="Ids"></param>
        public int Delete(string Ids, int Language)
        {
            // Ids holds comma-separated product IDs such as "6,9", matched against ProId rather
            // than a row ID.
            string[] strArry = StringHelper.SplitString(Ids, ",");
            return DbSession.Default.Delete<RolesPrice>(RolesPrice._.ProId.In(strArry) && RolesPrice._.Language == Language);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="ProId"></param>
        /// <returns></returns>
        public RolesPrice GetModel(int ProId, int Language, int RoleId)
        {
            return DbSession.Default.From<RolesPrice>().Where(RolesPrice._.ProId == ProId && RolesPrice._.Language == Language && RolesPrice._.RoleId == RoleId).ToSingle();
        }

        /// <summary>
        /// 添加一条会员价格
        /// </summary>
        public int Insert(RolesPrice model)
        {
            return DbSession.Default.Save(model);
        }


    }
}
