/*
 * Admin list page for about entries. On first load it sets the pager's record count, binds one
 * page of the grid sorted by the column and direction kept in ViewState, and fills a list box that
 * lists every entry by title. Sorting and page changes both go back through BindData with those
 * stored values. Each button handler checks a permission code first. It then deletes the checked
 * rows, rebuilds static HTML files from templates, or rewrites the order field from the list box
 * sequence. Delete and reorder clear the entity cache afterwards.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using GALVATRA.Common;
using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.TemplateAction;
using System.Collections.Generic;
using System.Threading;
using MySoft.Data;
using DataLayer.Components;

public partial class Admin_zh_Abouts_AdminAbouts : AdminPage
{
    #region Propertys
    /// <summary>
    /// Plain field, so it holds the list box UniqueID only during the first-load request; on
    /// postbacks it keeps its empty default.
    /// </summary>
    public string OrderByListItems_UniqueID = string.Empty;
    //读取页面特定的传值字段
    public SortDirection GridViewSortDirection
    {
        get
        {
            // Ascending is written back on first read, so the cast below never sees null.
            if (ViewState["sortDirection"] == null) ViewState["sortDirection"] = SortDirection.Ascending;
            return (SortDirection)ViewState["sortDirection"];
        }
        set
        {
            ViewState["sortDirection"] = value;
        }
    }

    public string SortOrder
    {
        get
        {
            if (ViewState["SortOrder"] == null)
            {
                // Default sort column is AOrder, the manual order field that Button1 rewrites.
                ViewState["SortOrder"] = "AOrder";
            }
            return ViewState["SortOrder"].ToString();
        }
        set
        {
            ViewState["SortOrder"] = value;
        }
    }
    #endregion

    protected GALVATRA_Abouts bllAbouts = new GALVATRA_Abouts();
    protected Abouts modelAbouts = new Abouts();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();//权限管理

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0020", (int)PopedomType.List);

        // Button1 runs the client script selectAll with the list box's client id before it posts
        // back.
        Button1.OnClientClick = string.Format("selectAll({0})", OrderByListItems.ClientID);

        if (!this.IsPostBack)
        {
            OrderByListItems_UniqueID = OrderByListItems.UniqueID;

            #region 子标签操作
            Button2.Visible = true;

            #endregion


            #region 分页字段
            // The pager's record count is set before BindData so it can work out the number of
            // pages.
            AspNetPager1.RecordCount = bllAbouts.GetAllIlist().Count;
            if (GridViewSortDirection == SortDirection.Descending)
            {
                BindData(SortOrder, "desc");
            }
            else
            {
                BindData(SortOrder, "asc");
            }
            #endregion

            #region 文章排序

            OrderByListItems.DataSource = bllAbouts.GetAllIlist();
            OrderByListItems.DataTextField = "Title";
            OrderByListItems.DataValueField = "id";
            OrderByListItems.DataBind();
            // Height grows by 20 px per entry only past four entries; six entries give 120 px.
            if (bllAbouts.GetAllIlist().Count > 4)
                OrderByListItems.Height = Unit.Pixel(bllAbouts.GetAllIlist().Count * 20);

            #endregion
        }
    }

    //子标签操作
    protected void Button2_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0020", (int)PopedomType.Delete);
        string CBID = GALVATRA.Pager.GALVATRAPage.GetString("CheckBox");
        // The posted CheckBox value is a comma-separated ID list, all deleted in one statement;
        // success is reported only when at least one row was removed.
        if (DbSession.Default.Delete<Abouts>(Abouts._.ID.In(StringHelper.SplitString(CBID, ","))) > 0)
        {
            #region 删除缓存
            // The cache is cleared only after a successful delete.
            bllAbouts.ClearCache();
            #endregion
            BasicPage.AdminMsg(1, "删除成功！@zh/Abouts/AdminAbouts.aspx|返回企业简介列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "删除失败！");
        }

    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0020", (int)PopedomType.Modify);
        string CBID = GALVATRA.Pager.GALVATRAPage.GetString("CheckBox");
        string[] CBIDArr = StringHelper.SplitString(CBID, ",");
        SourceList<Abouts> modelList = bllAbouts.GetList(CBIDArr);
        foreach (Abouts model in modelList)
        {
            // Each selected entry adds a 100 ms pause, so ten entries take at least one second.
            Thread.Sleep(100);
            int IDX = model.ID;
            //计算服务器路径
            string path = model.FileName;
            // A relative FileName gets a leading slash before MapPath; "about.html" becomes
            // "/about.html".
            if (!path.StartsWith("/")) path = "/" + path;
            path = HttpContext.Current.Server.MapPath(path);

            //模板路径
            string tPath = "zh/" + model.TemPlate;


            //包含路径的目录
            if (FileSystemObject.IsExist(path, FsoMethod.File))
            {
                FileSystemObject.Delete(path, FsoMethod.File);
            }

            //修改Label记录编号
            LabelParse.Id = IDX;
            string content = string.Empty;
            // The template is rendered while LabelParse.Id holds this entry's ID, and the ID is
            // reset to 0 once the file is written.
            Common.GALVATRA_PageContent(ref content, tPath);
            FileSystemObject.WriteFile(path, content);
            LabelParse.Id = 0;
        }
        //处理完操作，转向列表页面
        BasicPage.AdminMsg(1, "静态页面生成成功!@zh/Abouts/AdminAbouts.aspx|返回企业简介列表", 1);
    }

    //排序操作
    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0020", (int)PopedomType.Modify);
        // The list box's posted value, read by its UniqueID, is a comma-separated ID sequence;
        // position i gets AOrder i+1, so "7,3,5" gives ID 7 order 1, ID 3 order 2 and ID 5 order
        // 3.
        string[] CBXArr = StringHelper.SplitString(GALVATRA.Pager.GALVATRAPage.GetString(OrderByListItems.UniqueID), ",");
        for (int i = 0; i < CBXArr.Length; i++)
        {
            DbSession.Default.Update<Abouts>(Abouts._.AOrder, i + 1, Abouts._.ID == CBXArr[i]);
        }
        #region 删除缓存
        bllAbouts.ClearCache();
        #endregion
        BasicPage.AdminMsg(1, "更新成功!@zh/Abouts/AdminAbouts.aspx|返回企业简介列表", 1);
    }

    //排序
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortOrder = e.SortExpression;
        // Arrows are stripped from every header first, so only the clicked column shows one
        // afterwards.
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }
        int SortIndex = 0;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                SortIndex = i;
                // One direction is shared by all columns, so clicking a new column flips the
                // previous direction instead of starting from ascending.
                if (GridViewSortDirection == SortDirection.Ascending)
                {
                    GridViewSortDirection = SortDirection.Descending;
                    ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + "▼";
                    BindData(SortOrder, "desc");
                }
                else
                {
                    GridViewSortDirection = SortDirection.Ascending;
                    ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + "▲";
                    BindData(SortOrder, "asc");
                }
            }
        }
    }

    //点击分页改变操作（原页面的分页必须删掉）
    protected void AspNetPager1_PageChanged1(object sender, EventArgs e)
    {
        // A page change re-binds with the stored column and direction so the sort survives paging.
        if (GridViewSortDirection == SortDirection.Descending)
        {
            BindData(SortOrder, "desc");
        }
        else
        {
            BindData(SortOrder, "asc");
        }
    }

    //绑定数据方法
    protected void BindData(string SortOrder, string OrderDire)
    {
        int PageIndex = AspNetPager1.CurrentPageIndex;//表示当前第几页
        int PageSize = AspNetPager1.PageSize;// 表示每一页的记录数 
        // The order clause is built by joining the sort expression and direction, for example
        // "AOrder asc"; only the current page's rows are fetched.
        GridView1.DataSource = DbSession.Default.From<Abouts>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).ToListPage(PageSize, PageIndex).DataSource;
        GridView1.DataBind();
    }
}
