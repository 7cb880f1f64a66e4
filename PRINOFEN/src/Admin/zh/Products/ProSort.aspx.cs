/*
 * Lets an admin reorder products, after a login check for the LJ0013 modify permission. The list
 * box shows every product by short name, with Id as the value. On save, the posted values are
 * taken in their submitted order, and each product's ProSortOrder is set to its position, counting
 * from 0. A success message then links back to the product list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.Pager;
using GALVATRA.Common;
using MySoft.Data;

public partial class Admin_zh_Products_ProSort : AdminPage
{
    public string OrderByListItems_UniqueID = string.Empty;

    protected GALVATRA_Products bllProducts = new GALVATRA_Products();
    protected Products modelProducts = new Products();

    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0013", Convert.ToInt32((int)LimitCode.修改));

        // selectAll runs on the client before the postback, so the whole list is posted and not
        // just the items the user clicked.
        Button2.OnClientClick = string.Format("selectAll({0})", OrderByListItems.ClientID);
        if (!IsPostBack)
        {
            this.OrderByListItems_UniqueID = this.OrderByListItems.UniqueID;

            SourceList<Products> listlist = bllProducts.GetAllList();
            OrderByListItems.DataSource = listlist;
            OrderByListItems.DataTextField = "ProShortName";
            OrderByListItems.DataValueField = "Id";
            OrderByListItems.DataBind();
            // With 4 or more items, the box grows 20 per item, so 10 products give a height of
            // 200. Shorter lists keep the default height.
            if (listlist.Count >= 4)
                OrderByListItems.Height = listlist.Count * 20;
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string[] OrderByListItems_SelectValue = StringHelper.SplitString(GALVATRAPage.GetString(OrderByListItems.UniqueID), ",");
        for (int i = 0; i < OrderByListItems_SelectValue.Length; ++i)
        {
            // Position is the sort key. For example, a posted value of "7,3" gives product 7 order
            // 0 and product 3 order 1.
            DbSession.Default.Update<Products>(Products._.ProSortOrder, i, Products._.ID == OrderByListItems_SelectValue[i]);
        }
        AdminMsg(1, "更新成功！@zh/Products/Pro.aspx|返回产品列表", 1);
    }
}
