/*
 * Lists the colors of one English product, given by EnProId, in a paged grid. It also offers a
 * header button for adding a color and a delete button for the checked rows. Each row shows either
 * a red default marker or a link to IsDefault.aspx that makes it the default. ReturnImgSrc and
 * ReturnIsDefault format cell values for the grid.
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
    public partial class Admin_en_Products_EnAdminProColor : AdminPage
    {
        protected GALVATRA_EnProColor bllEnProColor = new GALVATRA_EnProColor();
        protected GALVATRA.Model.EnProColor modelEnProColor = new GALVATRA.Model.EnProColor();

        /// <summary>
        /// Product whose colors are listed; it is carried into the header link, the default links
        /// and the return address after a delete.
        /// </summary>
        protected int EnProId = UrlOper.GetInt("EnProId", 0);

        protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

        private DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
        protected void Page_Load(object sender, EventArgs e)
        {
            Admin_CSSOrJS();
            bllAdmin.CheckIsLogin("LJ0011", Popedom.Edit);

            if (!Page.IsPostBack)
            {
                //标题按钮
                header2.ButtonPopedom = DataLayer.Components.PopedomType.Add;
                // Header button for adding a color to this product, tied to the Add right.
                header2.ButtonUrl = "AdminProColorManager.aspx?CMD=New&EnProId=" + EnProId;
                header2.ButtonUrlType = DataLayer.Components.UrlType.Relative;
                header2.ButtonVisible = true;
                header2.ButtonName = "产品颜色";
                HeadMenuWebControls1.ButtonList.Add(header2);
                Button2.Visible = true;

                // The pager's record count is the number of colors belonging to this product.
                AspNetPager1.RecordCount = bllEnProColor.Count(GALVATRA.Model.EnProColor._.ProId == EnProId);
                BindData();
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Deleting needs the separate delete right, checked on the postback.
            bllAdmin.CheckIsLogin("LJ0011", Popedom.EnableDel);
            // The posted CheckBox value is passed as is to Delete; a result of zero or less shows
            // the failure message.
            string CheckBox = GALVATRAPage.GetString("CheckBox");

            if (bllEnProColor.Delete(CheckBox) > 0)
            {
                BasicPage.AdminMsg(1, "删除成功！@en/Products/EnAdminProColor.aspx?EnProId=" + EnProId + "|返回产品颜色列表", 1);   
            }
            else
            {
                BasicPage.AdminMsg(0, "删除失败！");
            }
        }
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData();
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        protected void BindData()
        {
            int pageIndex = AspNetPager1.CurrentPageIndex;
            int pageSize = AspNetPager1.PageSize;

            // Loads one page of this product's colors, newest ID first, using the pager's current
            // index and size.
            GridView1.DataSource = DbSession.Default.From<GALVATRA.Model.EnProColor>().Where(GALVATRA.Model.EnProColor._.ProId == EnProId).OrderBy(GALVATRA.Model.EnProColor._.ID.Desc).ToListPage(pageSize, pageIndex).DataSource;
            GridView1.DataBind();
        }
        /// <summary>
        /// Returns the value only when it is non-empty and does not begin with "http"; an empty
        /// value, or one starting with "http", yields an empty string.
        /// </summary>
        public string ReturnImgSrc(string str)
        {
            if (!Utils.StrIsNullOrEmpty(str))
            {
                if (GALVATRAPage.Left(str, 4) != "http")
                {
                    return str;
                }
            }
            return string.Empty;
        }


        /// <summary>
        /// The default color gets a red marker; any other row gets a link carrying the product ID
        /// and this row's Id. Eval needs a row being data-bound, so this only works from the grid's
        /// binding.
        /// </summary>
        public string ReturnIsDefault(string IsDefault)
        {
            if (TypeCon.StrToBool(IsDefault))
            {
                return "<span style='color:red;'>默认</span>";
            }
            else
            {
                return "<a href='IsDefault.aspx?EnProId=" + EnProId + "&ColId=" + Eval("Id").ToString() + "'>申请默认</a>";
            }
        }
    }
}
