/*
 * Admin page for reordering the direct child classes of one news class. Page_Load shows a
 * breadcrumb and fills the OrderByListItems list with classes whose ClassParentId equals
 * NewClassID. A client script selects every item before Button2 posts, so the posted values arrive
 * in on-screen order. Button2_Click then rewrites ClassOrder for each posted class and its
 * descendants as consecutive numbers, starting from the smallest existing order among them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Text;
using System.Data.SqlClient;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Pager;
using GALVATRA.Model;
using PRINOFEN.Web;
public partial class Admin_zh_New_AdminOderByNewClass : AdminPage
{
    /// <summary>
    /// Set to the list box's UniqueID on first load only; on postbacks it stays empty.
    /// </summary>
    public string OrderByListItems_UniqueID = string.Empty;
    protected GALVATRA_NewClass bllNewClass = new GALVATRA_NewClass();
    protected NewClass modelNewClass = new NewClass();
    protected int NewClassID = UrlOper.GetInt("NewClassID", 0);
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        bllAdmin.CheckIsLogin("LJ0001", (int)ROLEType.删除); 

        // selectAll marks every list item as selected, so all IDs are submitted rather than just
        // the one the user highlighted.
        Button2.OnClientClick = string.Format("selectAll({0})",OrderByListItems.ClientID);
        if (!Page.IsPostBack)
        {

            string ClassList = string.Empty;
            string ClassListTemp = ",";

            OrderByListItems_UniqueID = OrderByListItems.UniqueID;

            modelNewClass = bllNewClass.GetModel(NewClassID);
            if (modelNewClass != null)
            {
                ClassList = "<a href='AdminNewClass.aspx'>新闻分类列表</a>>";
                string[] cpath = StringHelper.SplitString(modelNewClass.ClassPath, ",");
                for (int i = 0; i < cpath.Length; i++)
                {
                    if (!Utils.StrIsNullOrEmpty(cpath[i]))
                    {
                        ClassListTemp = ClassListTemp + cpath[i] + ",";
                        NewClass modelNewClassTemp = bllNewClass.GetModel(ClassListTemp);
                        if (modelNewClassTemp != null)
                        {
                            ClassList = ClassList + "<a href='AdminOderByNewClass.aspx?NewClassId=" + modelNewClassTemp.ID + "'>" + HttpUtility.HtmlEncode(modelNewClassTemp.ClassName) + "</a>>";
                        }
                    }
                }
            }
            // When NewClassID names no class the breadcrumb stays empty, so the trailing ">" is
            // only removed from a non-empty string.
            CatListTitle.Text = ClassList.Length > 0 ? ClassList.Remove(ClassList.Length - 1) : ClassList;
            SourceList<NewClass> childClasses = bllNewClass.GetAllIlist().FindAll(p => p.ClassParentId == NewClassID);
            OrderByListItems.DataSource = childClasses;
            OrderByListItems.DataTextField = "ClassName";
            OrderByListItems.DataValueField = "id";
            OrderByListItems.DataBind();
            // Grows the list box by 20 pixels per item once it holds more than three classes; for
            // example, 5 classes give a height of 100.
            if (childClasses.Count >3)
            {
                OrderByListItems.Height = childClasses.Count * 20;
            }
        }
    }

	protected void Button2_Click(object sender, EventArgs e)
    {
        int ClassCount = 0;
        string PopedomSetListItemsSelect = string.Empty;
        // Reads the posted list values straight from the request by the control's UniqueID; they
        // form a comma-separated ID list in the order shown.
        string[] ClassOrderArr = StringHelper.SplitString(GALVATRAPage.GetString(OrderByListItems.UniqueID), ",");
        modelNewClass = bllNewClass.GetModel(NewClassID);
        if (modelNewClass != null)
        {
            ClassCount = modelNewClass.ClassChildCount.Value;
            if (ClassCount == 0)
                BasicPage.AdminMsg(MsgType.Error, "没有子栏目!");
        }
        // The reorder reuses the block of order numbers the chosen classes already occupy,
        // starting at their minimum.
        int OrderBy = DbSession.Default.Min<NewClass, int>(NewClass._.ClassOrder, NewClass._.ID.In(ClassOrderArr));
        for (int i = 0; i < ClassOrderArr.Length; i++)
        {
            // 子栏目跟随父栏目一起移动
            foreach (NewClass tmp in bllNewClass.GetLikeList(bllNewClass.GetModel(TypeCon.StrToInt(ClassOrderArr[i])).ClassPath))
            {
                // Each class, and every row GetLikeList returns for its ClassPath, takes the next
                // number in turn; with a minimum of 5, a first class with one descendant takes 5
                // and 6, and the next class starts at 7.
                DbSession.Default.Update<NewClass>(NewClass._.ClassOrder, OrderBy, NewClass._.ID == tmp.ID);
                OrderBy += 1;
            }
        }
        bllNewClass.ClearCache();
        BasicPage.AdminMsg(MsgType.Succeed, "更新成功！@zh/New/AdminNewClass.aspx|返回新闻分类列表", 1);
    }
}
