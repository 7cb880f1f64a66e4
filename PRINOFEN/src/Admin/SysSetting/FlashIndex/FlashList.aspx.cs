/*
 * Lists flash pictures in a paged grid and deletes the ones ticked in it. Viewing checks level 2
 * on lj0031. The delete button checks level 16 again on its own postback before removing the
 * posted IDs.
 */
using System;
using System.Data;
using GALVATRA.Model;
using MySoft.Data;

public partial class Admin_SysSetting_FlashIndex_FlashList : PRINOFEN.Web.AdminPage
{
    PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();

    PRINOFEN.Web.GALVATRA_FlashPic bllFlashPic = new PRINOFEN.Web.GALVATRA_FlashPic();
    GALVATRA.Model.FlashPic modelFlashPic = new GALVATRA.Model.FlashPic();


    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0031", 2);
        Admin_CSSOrJS();

        if (!this.Page.IsPostBack)
        {
            AspNetPager1.RecordCount = bllFlashPic.GetAllIlist().Count;
            BindData();
            Button2.Visible = true;
        }
    }
    private void BindData()
    {
        int index = AspNetPager1.CurrentPageIndex;
        int size = AspNetPager1.PageSize;
        var list = bllFlashPic.GetAllIlist();
        // This is the same in-memory slice as the other lists, so page 2 of size 8 starts at item
        // 8.
        int start = (index - 1) * size;
        GridView1.DataSource = list.GetRange(start, Math.Min(size, list.Count - start));
        GridView1.DataBind();
    }
    public string ReturnImgSrc(string str)
    {
        // Adds a leading slash when the first character is not one, so "pic/a.jpg" becomes
        // "/pic/a.jpg" and "/pic/a.jpg" is left as it is.
        if (GALVATRA.Pager.GALVATRAPage.Left(str, 1) != "/")
            return "/" + str;
        else
            return str;
    }
   
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0031", 16);
        // The ticked IDs arrive as one string under the form name CheckBox and go to Delete
        // without being split.
        string IdList = GALVATRA.Pager.GALVATRAPage.GetString("CheckBox");
        if (bllFlashPic.Delete(IdList) > 0)
        {

            PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@SysSetting/FlashIndex/FlashList.aspx|返回列表", 1);
        }
        else
        {
            PRINOFEN.Web.BasicPage.AdminMsg(0, "删除失败！");
        }
    }
}
