/*
 * Shows the detail lines of one order and lets an administrator set the order's state. Detail rows
 * are matched on OrderNum from the query string, while the order record itself is loaded by
 * OrderId, so both values must refer to the same order. On first load the state radio buttons
 * reflect OState; Button1_Click writes the chosen state and a sent time back to the order row.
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
using GALVATRA.Pager;
using GALVATRA.Common;
using GALVATRA.Caches;
using MySoft.Data;

public partial class Admin_zh_Products_AdminOrderManger : AdminPage
{
    protected string CMD = GALVATRAPage.GetString("CMD");

    protected int OrderId = UrlOper.GetInt("OrderId", 0);
    protected string OrderNum = GALVATRAPage.GetString("OrderNum");
    protected GALVATRA_OrderDetail bllOrderDetail = new GALVATRA_OrderDetail();
    protected GALVATRA.Model.OrderDetail modelOrderDetail = new GALVATRA.Model.OrderDetail();
    protected GALVATRA_OrderList bllOrderList = new GALVATRA_OrderList();
    protected GALVATRA.Model.OrderList modelOrderList = new GALVATRA.Model.OrderList();
    protected GALVATRA.Model.Products modelProducts = new GALVATRA.Model.Products();
    protected GALVATRA_Products bllProducts = new GALVATRA_Products();
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();


        // The login and rights check runs on every request, before the grid is bound or the save
        // handler runs.
        bllAdmin.CheckIsLogin("LJ0037", 16);
        if (!IsPostBack)
        {
            //初始化
            AspNetPager1.RecordCount = bllOrderDetail.Count(GALVATRA.Model.OrderDetail._.OrderNum == OrderNum);

            BindData();

            modelOrderList = bllOrderList.GetModel(GALVATRA.Model.OrderList._.ID == OrderId);
            if (modelOrderList != null)
            {
                // State 1 checks rd1, 2 checks rd2, and any other value, including 3, checks rd3.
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
    /// Looks up the product on each call and overwrites modelProducts. Index 1 returns ProNum, any
    /// other value returns ProShortName, and an unknown product ID gives an empty string.
    /// </summary>
    public string GetProMessage(int Product_id, int Index)
    {
        modelProducts = bllProducts.GetModel(Product_id);
        if (modelProducts != null)
        {
            if (Index == 1)
                return modelProducts.ProNum;
            else
                return modelProducts.ProShortName;
        }

        return string.Empty;
    }

    //绑定数据
    private void BindData()
    {
        int pageIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;

        // Binds every detail row of the order, newest ID first.
        GridView1.DataSource = DbSession.Default.From<GALVATRA.Model.OrderDetail>().Where(GALVATRA.Model.OrderDetail._.OrderNum == OrderNum).OrderBy(GALVATRA.Model.OrderDetail._.ID.Desc).ToList();

        GridView1.DataBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelOrderList = new GALVATRA.Model.OrderList();

        if (rd1.Checked)
            modelOrderList.OState = 1;
        else if (rd2.Checked)
            modelOrderList.OState = 2;
        else
            modelOrderList.OState = 3; 

        // The sent time is stamped on every save, whichever state was chosen.
        modelOrderList.OrderSentTime = GALVATRAPage.Now();

        // Attach and the assigned ID tie this new entity to the existing order OrderId, so Save
        // acts on that row with the state and sent time set above.
        modelOrderList.Attach();
        modelOrderList.ID = OrderId;

        if (DbSession.Default.Save(modelOrderList) > 0)
        {

            BasicPage.AdminMsg(1, "操作成功！@zh/Products/AdminOrderList.aspx|返回订单列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "操作失败！");
        }


    }



}
