/*
 * Sets the display order of all English products. Page_Load fills a list box with every product by
 * short name. The button runs a client script on the list before posting. Button2_Click writes
 * each posted ID's position as its sort order.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Pager;
using GALVATRA.Common;
using MySoft.Data;

namespace PRINOFEN.Web
{
    public partial class Admin_en_Products_EnProSort : AdminPage
    {
        public string OrderByListItems_UniqueID = string.Empty;
        protected GALVATRA_EnProducts bllEnProducts = new GALVATRA_EnProducts();
        protected GALVATRA.Model.EnProducts modelEnProducts = new GALVATRA.Model.EnProducts();

        protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            Admin_CSSOrJS();
            bllAdmin.CheckIsLogin("LJ0014", Popedom.Sort);

            // Set on every request so selectAll runs on the list before posting; only selected
            // options are posted.
            Button2.OnClientClick = string.Format("selectAll({0})", OrderByListItems.ClientID);

            if (!Page.IsPostBack)
            {
                OrderByListItems_UniqueID = OrderByListItems.UniqueID;
                SourceList<GALVATRA.Model.EnProducts> modelList = bllEnProducts.GetAllList();

                OrderByListItems.DataSource = modelList;
                OrderByListItems.DataTextField = "EnProShortName";
                OrderByListItems.DataValueField = "Id";
                OrderByListItems.DataBind();
                // From four items up, the list is 20 pixels tall per item.
                if (modelList.Count >= 4)
                    OrderByListItems.Height = Unit.Pixel(modelList.Count * 20);
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            string[] Ids = StringHelper.SplitString(GALVATRAPage.GetString(OrderByListItems.UniqueID), ",");

            // Each posted ID gets its zero-based position as EnProSortOrder, so the first listed
            // product gets 0 and the second 1.
            for (int i = 0; i < Ids.Length; i++)
            {
                DbSession.Default.Update<GALVATRA.Model.EnProducts>(GALVATRA.Model.EnProducts._.EnProSortOrder, i, GALVATRA.Model.EnProducts._.ID == Ids[i]);

            }
            BasicPage.AdminMsg(1, "更新成功！@en/Products/EnPro.aspx|返回产品列表", 1);
        }
    }
}
