/*
 * Shows the detail rows of one order and lets the admin set the order's state. Page_Load binds the
 * rows that match the OrderNum query value and checks the radio button for the state of the order
 * with the OrderId row ID. Button1_Click maps the chosen radio button back to a state and saves it
 * with the current time as the sent time. GetProMessage looks up a product's number or short name
 * by ID.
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
    public partial class Admin_en_Products_EnAdminOrderManger : AdminPage
    {

        protected string CMD = GALVATRAPage.GetString("CMD");
        /// <summary>
        /// Row ID of the order whose state is shown and saved.
        /// </summary>
        protected int OrderId = UrlOper.GetInt("OrderId", 0);
        /// <summary>
        /// Order number whose detail rows are listed.
        /// </summary>
        protected string OrderNum = GALVATRAPage.GetString("OrderNum");

        protected GALVATRA_OrderDetail bllOrderDetail = new GALVATRA_OrderDetail();
        protected GALVATRA.Model.OrderDetail modelOrderDetail = new GALVATRA.Model.OrderDetail();

        protected GALVATRA_OrderList bllOrderList = new GALVATRA_OrderList();
        protected GALVATRA.Model.OrderList modelOrderList = new GALVATRA.Model.OrderList();

        protected GALVATRA.Model.EnProducts modelEnProducts = new GALVATRA.Model.EnProducts();
        protected GALVATRA_EnProducts bllEnProducts = new GALVATRA_EnProducts();
        private GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            Admin_CSSOrJS();
            bllAdmin.CheckIsLogin("LJ0038", Popedom.Edit);

            if (!Page.IsPostBack)
            {
                // The pager's record count is the number of detail rows with this order number.
                AspNetPager1.RecordCount = bllOrderDetail.Count(GALVATRA.Model.OrderDetail._.OrderNum == OrderNum);

                BindData();

                modelOrderList = bllOrderList.GetModel(GALVATRA.Model.OrderList._.ID == OrderId);
                if (modelOrderList != null)
                {
                    // States 1 and 2 check the first two radio buttons; any other value checks the
                    // third.
                    if (modelOrderList.OState == 1)
                        rd1.Checked = true;
                    else if (modelOrderList.OState == 2)
                        rd2.Checked = true;
                    else
                        rd3.Checked = true;
                }
            }
        }

        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData();
        }
        /// <summary>
        /// Returns the product's number when Index is 1 and its short name for any other Index; an
        /// unknown product gives an empty string.
        /// </summary>
        public string GetProMessage(int Product_id, int Index)
        {
            modelEnProducts = bllEnProducts.GetModel(Product_id);
            if (modelEnProducts != null)
            {
                if (Index == 1)
                    return modelEnProducts.EnProNum;
                else
                    return modelEnProducts.EnProShortName;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData()
        {
            int pageIndex = AspNetPager1.CurrentPageIndex;
            int pageSize = AspNetPager1.PageSize;
            // Binds the detail rows of this order number, newest ID first.
            GridView1.DataSource = DbSession.Default.From<GALVATRA.Model.OrderDetail>().Where(GALVATRA.Model.OrderDetail._.OrderNum == OrderNum).OrderBy(GALVATRA.Model.OrderDetail._.ID.Desc).ToList();
            GridView1.DataBind();
        }


        protected void Button1_Click(object sender, EventArgs e)
        {
            // The radio buttons map back to states 1, 2 and 3 in the same way Page_Load maps them,
            // with the third as the fallback.
            modelOrderList = new GALVATRA.Model.OrderList();


            if (rd1.Checked)
                modelOrderList.OState = 1;
            else if (rd2.Checked)
                modelOrderList.OState = 2;
            else
                modelOrderList.OState = 3;

            // The sent time is set to now, whatever state is chosen.
            modelOrderList.OrderSentTime = GALVATRAPage.Now();
            // Only state, sent time and ID are filled on this fresh model before Save; a result
            // above zero counts as success.
            modelOrderList.Attach();
            modelOrderList.ID = OrderId;
            if (DbSession.Default.Save(modelOrderList) > 0)
            {
                BasicPage.AdminMsg(1, "操作成功！@en/Products/EnAdminOrderList.aspx|返回订单列表", 1);
            }
            else
            {
                BasicPage.AdminMsg(0, "操作失败！");
            }
        }
    }
}
