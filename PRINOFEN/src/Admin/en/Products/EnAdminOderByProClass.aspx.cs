/*
 * Reorders the direct children of one English product class, including their subclasses. Page_Load
 * builds a breadcrumb from the class path and fills a list box with the children. Before posting,
 * a client script is run on the list. Button2_Click reads the posted IDs in list order, starts
 * from the lowest existing order among them and numbers each child and its subtree in sequence. It
 * then clears the class cache.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Pager;
using MySoft.Data;
using System.Text;


namespace PRINOFEN.Web
{
    public partial class Admin_en_Products_EnAdminOderByProClass : AdminPage
    {
        public string OrderByListItems_UniqueID = string.Empty;
        protected GALVATRA_EnProClass bllEnProClass = new GALVATRA_EnProClass();
        protected GALVATRA.Model.EnProClass modelEnProClass = new GALVATRA.Model.EnProClass();
        /// <summary>
        /// Class whose direct children are reordered; 0 selects the top-level classes.
        /// </summary>
        protected int ProClassID = UrlOper.GetInt("ProClassID", 0);
        protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            Admin_CSSOrJS();
            bllAdmin.CheckIsLogin("LJ0012", Popedom.Edit);

            // Set on every request so the button runs selectAll on the list before posting. A list
            // box posts only its selected options, which Button2_Click reads in list order.
            Button2.OnClientClick = string.Format("selectAll({0})", OrderByListItems.ClientID);

            if (!Page.IsPostBack)
            {
                string CatList = string.Empty;

                string strPath = ",";

                OrderByListItems_UniqueID = OrderByListItems.UniqueID;

                modelEnProClass = bllEnProClass.GetModel(ProClassID);
                if (modelEnProClass != null)
                {
                    CatList = "<a href='EnAdminProClass.aspx'>产品分类列表</a>>";

                    // Same breadcrumb walk as the add page: each comma-delimited path prefix is
                    // passed to GetModel, and any class returned becomes a link.
                    string[] EnClassPaths = StringHelper.SplitString(modelEnProClass.EnClassPath, ",");
                    for (int i = 0; i < EnClassPaths.Length; i++)
                    {
                        if (!Utils.StrIsNullOrEmpty(EnClassPaths[i]))
                        {
                            strPath = strPath + EnClassPaths[i] + ",";
                            GALVATRA.Model.EnProClass pm = bllEnProClass.GetModel(strPath);
                            if (pm != null)
                                CatList = CatList + "<a href='AdminOderByEnProClass.aspx?ProClassID=" + pm.ID + "'>" + HttpUtility.HtmlEncode(pm.EnClassName) + "</a>>";

                        }
                    }
                }
                //去掉最后一个">"号  

                if (CatList.Length > 0)
                    CatListTitle.Text = CatList.Remove(CatList.Length - 1);

                // Filters the full class list in memory down to classes whose parent ID is
                // ProClassID.
                SourceList<GALVATRA.Model.EnProClass> modelList = bllEnProClass.GetAllIlist().FindAll(p => p.EnClassParentId == ProClassID);

                OrderByListItems.DataSource = modelList;
                OrderByListItems.DataTextField = "EnClassName";
                OrderByListItems.DataValueField = "id";
                OrderByListItems.DataBind();
                // From four items up, the list is 20 pixels tall per item, so six children give
                // 120 pixels.
                if (modelList.Count >= 4)
                {
                    OrderByListItems.Height = Unit.Pixel(modelList.Count * 20);
                }
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            int TreeLeaf = 0;
            string strPath = string.Empty;
            // The posted list values are split on commas into class IDs in their new order.
            string[] Ids = StringHelper.SplitString(GALVATRAPage.GetString(OrderByListItems.UniqueID), ",");

            modelEnProClass = bllEnProClass.GetModel(ProClassID);
            if (modelEnProClass != null)
            {
                // TreeLeaf holds the stored child count of the parent; zero shows a message.
                TreeLeaf = modelEnProClass.EnClassChildCount.Value;
                if (TreeLeaf == 0) BasicPage.AdminMsg(0, "没有子栏目!");
            }

            // The children reuse their existing lowest order value as a base, each followed by its
            // subcategories. For example, leaf orders 5, 8 and 6 posted in a new sequence become
            // 5, 6 and 7.
            int columnOrder = DbSession.Default.Min<GALVATRA.Model.EnProClass, int>(GALVATRA.Model.EnProClass._.EnClassOrder, GALVATRA.Model.EnProClass._.ID.In(Ids));


            for (int i = 0; i < Ids.Length; i++)
            {

                // For each posted ID in turn, that class's path is passed to GetLikeList, and each
                // class it returns gets the next order number. The counter keeps running from one
                // child to the next.
                foreach (GALVATRA.Model.EnProClass tmp in bllEnProClass.GetLikeList(bllEnProClass.GetModel(TypeCon.StrToInt(Ids[i])).EnClassPath))
                {
                    DbSession.Default.Update<GALVATRA.Model.EnProClass>(GALVATRA.Model.EnProClass._.EnClassOrder, columnOrder, GALVATRA.Model.EnProClass._.ID == tmp.ID);
                    columnOrder++;
                }
            }
            // The cache is cleared once, after all order updates are written.
            bllEnProClass.ClearCache();
            BasicPage.AdminMsg(1, "更新成功！@en/Products/EnAdminProClass.aspx|返回产品分类列表", 1);
        }
    }
}
