/*
 * Lists the colors of one product, chosen by the ProId query value, in a paged grid with the
 * newest IDs first. It also offers an add link and a bulk delete of the checked rows. The pager's
 * record count is set once on the first load, using the same ProId filter as the grid query, and
 * each page change re-runs that query for just the current page. The two Return helpers format
 * grid values during data binding.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Model;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Pager;
using DataLayer;
using DataLayer.WebControls;
using MySoft.Data;

public partial class Admin_zh_Products_AdminProColor : PRINOFEN.Web.AdminPage
{
    #region  变量定义
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    protected PRINOFEN.Web.GALVATRA_ProColor bllProColor = new PRINOFEN.Web.GALVATRA_ProColor();
    protected GALVATRA.Model.ProColor modelProColor = new GALVATRA.Model.ProColor();

    /// <summary>
    /// 0 when the query value is missing; it is carried into the add link, the delete return link
    /// and the default link.
    /// </summary>
    protected int ProId = UrlOper.GetInt("ProId", 0);

    private HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    #endregion

    #region 页面加载
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0011", 16);

        if (!Page.IsPostBack)
        {
            header2.ButtonPopedom = DataLayer.Components.PopedomType.Add;
            header2.ButtonUrl = "AdminProColorManager.aspx?CMD=New&ProId=" + ProId;
            header2.ButtonUrlType = DataLayer.Components.UrlType.HrefAttrib;
            header2.ButtonVisible = true;
            header2.ButtonName = "产品颜色";
            HeadMenuWebControls1.ButtonList.Add(header2);

            Button2.Visible = true;

            // Counted with the same ProId filter BindData applies, so the pager's page total
            // matches the grid rows.
            AspNetPager1.RecordCount = bllProColor.Count(ProColor._.ProId == ProId);
            BindData();
        }
    }
    #endregion

    #region  删除事件
    protected void Button2_Click(object sender, EventArgs e)
    {
        // The checked boxes share the name "CheckBox", so their values arrive as one
        // comma-separated list of IDs.
        string selids = GALVATRAPage.GetString("CheckBox");
        if (bllProColor.Delete(selids) > 0)
        {
            BasicPage.AdminMsg(1, "删除成功！@zh/Products/AdminProColor.aspx?ProId=" + ProId + "|返回产品颜色列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "删除失败！");
        }
    }
    #endregion

    #region  AspNetPager1控件的PageChanged事件
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }
    #endregion

    #region BindData数据绑定
    protected void BindData() 
    {
        //处理分页页数与条数
        int pageIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;
        // ToListPage fetches only the requested page, e.g. page 3 at size 10 covers the 21st to
        // 30th rows in descending ID order.
        GridView1.DataSource = DbSession.Default.From<ProColor>().Where(ProColor._.ProId == ProId).OrderBy(ProColor._.ID.Desc).ToListPage(pageSize, pageIndex).DataSource;
        GridView1.DataBind();
    }
    #endregion

    /// <summary>
    /// Returns the value only when it is non-empty and does not start with "http"; e.g.
    /// "/upload/red.jpg" comes back unchanged, while a value starting with "http" or an empty value
    /// gives an empty string.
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
    /// Uses Eval, so it works only while a grid row is being data-bound; it returns a red label for
    /// the default color and otherwise a link carrying this product's ProId and the row's Id.
    /// </summary>
    public string ReturnIsDefault(string IsDefault)
    {
        if (TypeCon.StrToBool(IsDefault))
        {
            return "<span style='color:red;'>默认</span>";
        }
        else
        {
            return "<a href='IsDefault.aspx?ProId=" + ProId + "&ColId=" + Eval("Id").ToString() + "'>申请默认</a>";
        }
    }
}
