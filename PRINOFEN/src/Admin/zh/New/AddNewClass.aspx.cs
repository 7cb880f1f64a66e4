/*
 * Admin page for creating a news class, either at top level or under an existing class. On first
 * load, Page_Load reads NewClassID from the query string and adds a back button. When an ID is
 * given, it also builds a breadcrumb from that class's comma-delimited ClassPath and stores the
 * class's ID in the HFClassID hidden field. Button1_Click reads HFClassID to decide the parent and
 * builds the new ClassPath by appending a time-based segment to the parent's path. It then picks a
 * ClassOrder, increments the parent's ClassChildCount in the database, saves the new row and
 * clears the class cache.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Data.SqlClient;

using DataLayer.WebControls;
using DataLayer.Components;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using PRINOFEN.Web;
public partial class Admin_zh_New_AddNewClass : AdminPage
{
    protected GALVATRA_NewClass bllNewClass = new GALVATRA_NewClass();
    protected NewClass modelNewClass = new NewClass();
    /// <summary>
    /// Read once per request from the query string; 0 means no class was named, and Button1_Click
    /// relies on this value to choose between its two branches.
    /// </summary>
    protected int NewClassID = UrlOper.GetInt("NewClassID", 0);
    private HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        // Requires a logged-in admin holding ROLEType.增加 under code LJ0001 before anything else on
        // the page runs.
        bllAdmin.CheckIsLogin("LJ0001", (int)ROLEType.增加);

        if (!Page.IsPostBack)
        {
            header2.ButtonUrl = "AdminNewClass.aspx";
            header2.ButtonUrlType = UrlType.ParentDir;
            header2.ButtonVisible = true;
            header2.ButtonName = "返回";
            header2.ButtonIcon = "../../images/ICON/back.gif";
            HeadMenuWebControls1.ButtonList.Add(header2);
            // With no NewClassID the page only shows a plain link back to the class list and
            // leaves HFClassID empty, which Button1_Click treats as a request for a top-level
            // class.
            if (NewClassID == 0)
            {
                CatListTitle.Text = "<a href='AdminNewClass.aspx'>分类列表</a>";
                ClassParentName.Text = "新闻分类列表";
            }
            else
            {
                string ClassList = string.Empty;
                string ClassListTemp = ",";
                modelNewClass = bllNewClass.GetModel(NewClassID);
                if (modelNewClass != null)
                {
                    ClassList = "<a href='AdminNewClass.aspx'>新闻分类列表</a>>";
                    // ClassPath holds comma-wrapped segments, one per level, e.g. ",A,B," for
                    // class B under A; splitting it yields empty entries at both ends, which the
                    // check below skips.
                    string[] cpath = StringHelper.SplitString(modelNewClass.ClassPath, ",");
                    for (int i = 0; i < cpath.Length; i++)
                    {
                        if (!Utils.StrIsNullOrEmpty(cpath[i]))
                        {
                            // Prefixes are accumulated so each lookup hits one ancestor: for
                            // ",A,B," the loop queries ",A," and then ",A,B,", adding one link per
                            // class found, the last being the current class itself.
                            ClassListTemp = ClassListTemp + cpath[i] + ",";
                            NewClass modelNewClassTemp = bllNewClass.GetModel(ClassListTemp);
                            if (modelNewClassTemp != null)
                            {
                                ClassList = ClassList + "<a href='AddNewClass.aspx?NewClassId=" + modelNewClassTemp.ID + "'>" + HttpUtility.HtmlEncode(modelNewClassTemp.ClassName) + "</a>>";
                            }
                        }
                    }
                    if (modelNewClass.ClassParentId == 0)
                    {
                        ClassParentName.Text = "新闻分类列表";
                    }
                    // Drops the trailing ">" left after the last appended link.
                    CatListTitle.Text = ClassList.Remove(ClassList.Length - 1);
                    // The hidden field carries the selected class's ID across the postback into
                    // Button1_Click, where it becomes the new class's parent.
                    HFClassID.Value = modelNewClass.ID.ToString();
                    ClassParentName.Text = HttpUtility.HtmlEncode(modelNewClass.ClassName);
                }
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelNewClass = new NewClass();
        NewClass NewClassModelTemp = null;
        if (NewClassID == 0) //添加父栏目
        {
            // An empty hidden field means no parent was chosen, so the class is created at level 1
            // with parent 0.
            if (HFClassID.Value == "")
            {
                modelNewClass.ClassParentId = 0;
                modelNewClass.ClassLeaf = 1;//栏目层次
                // The new segment is the current year followed by month, day, hour, minute and
                // second, each passed through IntParser.Add0, then Left slices of the seconds and
                // milliseconds; a root path is that segment wrapped in commas.
                string classPath =  ","+ System.DateTime.Now.Year
                    + IntParser.Add0(System.DateTime.Now.Month.ToString())
                    + IntParser.Add0(System.DateTime.Now.Day.ToString()) 
                    + IntParser.Add0(System.DateTime.Now.Hour.ToString())
                    + IntParser.Add0(System.DateTime.Now.Minute.ToString()) 
                    + IntParser.Add0(System.DateTime.Now.Second.ToString())
                    + GALVATRAPage.Left(System.DateTime.Now.Second.ToString(), 1) 
                    + GALVATRAPage.Left(System.DateTime.Now.Millisecond.ToString(),5)+",";

                modelNewClass.ClassPath = classPath;
                //当前栏目排序
                modelNewClass.ClassOrder = DbSession.Default.Max<NewClass, int>(NewClass._.ClassOrder, WhereClip.All) + 1;
            }
            else
            {
                // A non-empty hidden field names the parent: its level plus one becomes the new
                // ClassLeaf and its path is extended with the new segment, so a parent at ",A,"
                // yields ",A,X,".
                NewClassModelTemp = bllNewClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
                if (NewClassModelTemp != null)
                {
                    modelNewClass.ClassLeaf = NewClassModelTemp.ClassLeaf + 1;//栏目层次
                    string classPath =NewClassModelTemp.ClassPath +System.DateTime.Now.Year
                        + IntParser.Add0(System.DateTime.Now.Month.ToString())
                        + IntParser.Add0(System.DateTime.Now.Day.ToString()) 
                        + IntParser.Add0(System.DateTime.Now.Hour.ToString())
                        + IntParser.Add0(System.DateTime.Now.Minute.ToString()) 
                        + IntParser.Add0(System.DateTime.Now.Second.ToString())
                        + GALVATRAPage.Left(System.DateTime.Now.Second.ToString(), 1) 
                        + GALVATRAPage.Left(System.DateTime.Now.Millisecond.ToString(), 5) + ",";

                    modelNewClass.ClassPath = classPath;
                }
                modelNewClass.ClassParentId = TypeCon.StrToInt(HFClassID.Value);
                // The position among siblings comes from GetClassOrder, computed from the parent
                // ID.
                modelNewClass.ClassOrder = bllNewClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));

            }
            // A new class starts with no children; its ClassChildCount only rises when another
            // class is later added beneath it.
            modelNewClass.ClassChildCount = 0;//子栏目个数
            modelNewClass.ClassName = ClassName_Input.Text;
            modelNewClass.ClassKey = ClassKey_Input.Text;
            modelNewClass.ClassDescp = ClassDescp_Input.Text;

            //添加子栏目后更新父栏目的子栏目个数
            DbSession.Default.Update<NewClass>(NewClass._.ClassChildCount, NewClass._.ClassChildCount + 1, NewClass._.ID == HFClassID.Value);
            //添加新栏目
            if (DbSession.Default.Save(modelNewClass) > 0)
            {
                // The cache is cleared only after a successful save, so later GetModel and list
                // calls see the new class.
                bllNewClass.ClearCache();
                BasicPage.AdminMsg(MsgType.Succeed, "添加成功！@zh/New/AdminNewClass.aspx|返回新闻分类列表", 1);
            }
            else
            {
                BasicPage.AdminMsg(MsgType.Error, "添加失败！");
            }
        }
        else//添加子栏目
        {
            // With a NewClassID in the URL, HFClassID was set to that class's ID on first load, so
            // the new class becomes its child; the steps mirror the parent-chosen case of the
            // other branch.
            NewClassModelTemp = bllNewClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
            if (NewClassModelTemp != null)
            {
                modelNewClass.ClassLeaf = NewClassModelTemp.ClassLeaf + 1;//栏目层次
                string classPath = NewClassModelTemp.ClassPath + System.DateTime.Now.Year
                    + IntParser.Add0(System.DateTime.Now.Month.ToString())
                    + IntParser.Add0(System.DateTime.Now.Day.ToString()) 
                    + IntParser.Add0(System.DateTime.Now.Hour.ToString())
                    + IntParser.Add0(System.DateTime.Now.Minute.ToString()) 
                    + IntParser.Add0(System.DateTime.Now.Second.ToString())
                    + GALVATRAPage.Left(System.DateTime.Now.Second.ToString(), 1) 
                    + GALVATRAPage.Left(System.DateTime.Now.Millisecond.ToString(), 5) + ",";

                modelNewClass.ClassPath = classPath;
            }
            modelNewClass.ClassParentId = TypeCon.StrToInt(HFClassID.Value);
            modelNewClass.ClassOrder = bllNewClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));

            modelNewClass.ClassChildCount = 0;//子栏目个数
            modelNewClass.ClassName = ClassName_Input.Text;
            modelNewClass.ClassKey = ClassKey_Input.Text;
            modelNewClass.ClassDescp = ClassDescp_Input.Text;
            //添加子栏目后更新父栏目的子栏目个数
            DbSession.Default.Update<NewClass>(NewClass._.ClassChildCount, NewClass._.ClassChildCount + 1, NewClass._.ID == HFClassID.Value);
            //添加新栏目
            if (DbSession.Default.Save(modelNewClass) > 0)
            {
                bllNewClass.ClearCache();
                BasicPage.AdminMsg(MsgType.Succeed, "添加成功！@zh/New/AdminNewClass.aspx|返回新闻分类列表", 1);

            }
            else
            {
                BasicPage.AdminMsg(MsgType.Error, "添加失败！");
            }
        }


    }
}
