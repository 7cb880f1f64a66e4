/*
 * An admin page for contact entries kept in one table and told apart by CType. Type 1 rows are
 * shown in a paged grid and can be deleted in bulk, while the fields of the type 2 and type 3
 * entries are edited through two sets of text boxes. Each handler first repeats the login check
 * with its own numeric argument. Saves write straight through DbSession and clear the
 * business-layer cache on success.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MySoft.Data;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Pager;
using GALVATRA.Model;

public partial class Admin_SysSetting_QQ_QQList : AdminPage
{
    #region 属性与方法

    private GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    private GALVATRA_QQContact bllQQContact = new GALVATRA_QQContact();
    private QQContact modelQQContact = new QQContact();

    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // Every request is checked here, postbacks included; the update and delete handlers repeat
        // the check with 8 and 16.
        bllAdmin.CheckIsLogin("lj0032", 2);
        Admin_CSSOrJS();
        if (!IsPostBack)
        {
            Button2.Visible = true;
            BindData();
            // Only type 1 rows are counted, so the pager total matches what BindData pages over.
            // If several type 2 or type 3 rows exist, the last one read fills the form.
            int i=0;
            foreach (var item in bllQQContact.GetAllIlist())
            {
                if(item.CType==1)
                    i++;
                if (item.CType==2)
                {
                    Num_Input.Text = item.Num;
                    AsName_Input.Text = item.AsName;
                    OnLine_Input.Text = item.OnLine;
                    UnLine_Input.Text = item.UnLine;
                }
                if (item.CType == 3)
                {
                    WWNum_Input.Text = item.Num;
                    WWAsName_Input.Text = item.AsName;
                    WWOnLine_Input.Text = item.OnLine;
                    WWUnLine_Input.Text = item.UnLine;
                }
            }
            AspNetPager1.RecordCount = i;
        }
    }

    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }

    #region 绑定数据
    private void BindData()
    {
        int CurrentPageIndex = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;
        var ContactList = bllQQContact.GetList(1);
        // Example: page 3, size 10, 25 rows gives Start = min(20, 25) = 20 and a range length of
        // min(10, 5) = 5. A page past the end clamps Start to Count, so the grid binds empty.
        int Start = Math.Min((CurrentPageIndex - 1) * PageSize, ContactList.Count);
        GridView1.DataSource = ContactList.GetRange(Start, Math.Min(PageSize, ContactList.Count - Start));
        GridView1.DataBind();
    }
    #endregion

    protected void button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0032", 8);
        Field[] str = { QQContact._.Num, QQContact._.AsName, QQContact._.OnLine, QQContact._.UnLine };
        object[] strValues = { Num_Input.Text, AsName_Input.Text, OnLine_Input.Text, UnLine_Input.Text };
        // This updates every row with CType 2. A zero row count, such as when no such row exists,
        // shows the failure message.
        if (DbSession.Default.Update<QQContact>(str, strValues, QQContact._.CType == 2) > 0)
        {
            bllQQContact.ClearCache();
            AdminMsg(1, "更新成功！@SysSetting/QQ/QQList.aspx|返回列表", 1);
        }
        else
            AdminMsg(0, "更新失败！");
    }

    protected void button3_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0032", 8);
        Field[] str = { QQContact._.Num, QQContact._.AsName, QQContact._.OnLine, QQContact._.UnLine };
        object[] strValues = { WWNum_Input.Text, WWAsName_Input.Text, WWOnLine_Input.Text, WWUnLine_Input.Text };
        // Same as button1_Click, but for the CType 3 row and the WW-prefixed inputs.
        if (DbSession.Default.Update<QQContact>(str, strValues, QQContact._.CType == 3) > 0)
        {
            bllQQContact.ClearCache();
            AdminMsg(1, "更新成功！@SysSetting/QQ/QQList.aspx|返回列表", 1);
        }
        else
            AdminMsg(0, "更新失败！");
    }

    /// <summary>
    /// 批量删除
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0032", 16);
        // The raw value of the posted "CheckBox" field is passed to Delete as is.
        string Ids = GALVATRAPage.GetString("CheckBox");
        if (bllQQContact.Delete(Ids) > 0)
            AdminMsg(1, "删除成功！@SysSetting/QQ/QQList.aspx|返回列表", 1);
        else
            AdminMsg(0, "删除失败！");
    }
}
