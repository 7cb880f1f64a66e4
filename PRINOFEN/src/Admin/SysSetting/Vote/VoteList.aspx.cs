/*
 * Shows vote classes in a paged grid and deletes the selected ones. Page_Load checks view
 * permission and, on the first request only, sets the pager's total from the full list and binds.
 * Page changes rebind, and BindData cuts the current page out of the full list each time.
 * Button2_Click checks delete permission and passes the value posted under "CheckBox" to Delete.
 */
using System;
using GALVATRA.Pager;
using GALVATRA.Common;
using System.Data;
using PRINOFEN.Web;
using GALVATRA.Model;
using System.Data.Common;
using DataLayer.Components;
using System.Text;
using MySoft.Data;

public partial class Admin_SysSetting_Vote_VoteList : AdminPage
{
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    GALVATRA_VoteClass bllVoteClass = new GALVATRA_VoteClass(); 
    VoteClass modelVoteClass = new VoteClass(); 

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0034", (int)PopedomType.View); //操作权限验证

         base.Admin_CSSOrJS();
        if (!this.Page.IsPostBack)
        {
            Button2.Visible = true;
            // The total is set only on the first request; BindData does not refresh it.
            AspNetPager1.RecordCount = bllVoteClass.GetAllIlist().Count;
            BindData();
        }
    }
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0034", (int)PopedomType.Delete); //操作权限验证
        string CheckBoxValue = GALVATRAPage.GetString("CheckBox");

        if(bllVoteClass.Delete(CheckBoxValue)>0)
        {
          BasicPage.AdminMsg(1, "删除成功！@SysSetting/Vote/VoteList.aspx", 1);
         }
         else
         {
          BasicPage.AdminMsg(0, "删除失败！");
         }

    }
   
    void BindData()
    {
        //由于是自定义分页 必须先获取当前页码和每页显示条数
        int CurrentPageIndex = AspNetPager1.CurrentPageIndex;
        int Len = AspNetPager1.PageSize;

        //绑定到数据控件 需要截取 在控件中绑定DataKeyNames="ID"
        SourceList<VoteClass> collVoteClass = bllVoteClass.GetAllIlist();
        // Start is a zero-based offset. Page 3 with PageSize 10 gives Start 20, and with 25
        // records the slice takes Math.Min(10, 5) = 5 items.
        int Start = (CurrentPageIndex - 1) * Len;
        GridView1.DataSource = collVoteClass.GetRange(Start, Math.Min(Len, collVoteClass.Count - Start));
        GridView1.DataBind();
    }
}
