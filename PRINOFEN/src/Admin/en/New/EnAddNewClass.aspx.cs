/*
 * Adds an English news class, either at the top level or below an existing class. The query value
 * EnNewClassID picks the case. When it names a class, the first load shows a breadcrumb for that
 * class and stores its ID in the hidden field HFClassID, which Button1_Click later reads as the
 * parent. Saving builds a new model whose depth, path and order come from the parent, raises the
 * parent's child count, saves the row, then clears the class cache. A path is a comma-wrapped list
 * of segments, one per level, each built from the current time.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRINOFEN.Web;
using GALVATRA.Common;

public partial class Admin_en_New_EnAddNewClass : PRINOFEN.Web.AdminPage
{
    protected GALVATRA_EnNewClass bllNewClass = new GALVATRA_EnNewClass();
    protected global::GALVATRA.Model.EnNewClass modelNewClass = new global::GALVATRA.Model.EnNewClass();
    /// <summary>
    /// Back button added to the header menu on the first load, pointing to the class list.
    /// </summary>
    DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    /// <summary>
    /// Read from the query string when the page object is built; defaults to 0.
    /// </summary>
    protected int EnNewClassID = UrlOper.GetInt("EnNewClassID", 0);
    protected  global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    protected  global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0002", (int)EnumAdminChannel.Admin_Channel);


        if (!Page.IsPostBack)
        {
            header2.ButtonUrl = "EnAdminNewClass.aspx";
            header2.ButtonUrlType = DataLayer.Components.UrlType.Redirect;
            header2.ButtonVisible = true;
            header2.ButtonName = "返回";
            header2.ButtonIcon = "../../images/ICON/back.gif";
            HeadMenuWebControls1.ButtonList.Add(header2);

            // With no class given, HFClassID stays empty, so Button1_Click adds a top-level class.
            if (EnNewClassID == 0)
            {
                CatListTitle.Text = "<a href='EnAdminNewClass.aspx'>分类列表</a>";
                ClassParentName.Text = "新闻分类列表";
            }
            else
            {
                string path = string.Empty;
                // path2 grows one segment at a time, so each GetModel call looks up an ancestor by
                // its full path prefix. For EnClassPath ",A,B," the lookups are ",A," and then
                // ",A,B,"; the second is the class itself, giving one link per level.
                string path2 = ",";
                modelNewClass = bllNewClass.GetModel(EnNewClassID);
                if (modelNewClass != null)
                {

                    path = "<a href='EnAdminNewClass.aspx'>新闻分类列表</a>>";
                    string[] paths = StringHelper.SplitString(modelNewClass.EnClassPath, ",");
                    for (int i = 0; i < paths.Length; i++)
                    {
                        // Empty entries from the leading and trailing commas are skipped.
                        if (!Utils.StrIsNullOrEmpty(paths[i]))
                        {
                            path2 = path2 + paths[i] + ",";
                            global::GALVATRA.Model.EnNewClass model = bllNewClass.GetModel(path2);
                            if (model != null)
                            {
                                // Each link ends with ">" as a separator; the last one is trimmed
                                // below.
                                path += "<a href='EnAddNewClass.aspx?EnNewClassId=" + model.ID + "'>" + HttpUtility.HtmlEncode(model.EnClassName) + "</a>>";
                            }
                        }
                    }

                    if (modelNewClass.EnClassParentId == 0)
                    {
                        ClassParentName.Text = "新闻分类列表";
                    }
                    // Drops the final ">" so the breadcrumb ends on the current class name.
                    CatListTitle.Text = path.Remove(path.Length - 1);
                    // This ID becomes the parent of the class added on submit.
                    HFClassID.Value = modelNewClass.ID.ToString();
                    ClassParentName.Text = HttpUtility.HtmlEncode(modelNewClass.EnClassName);
                }
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        modelNewClass = new global::GALVATRA.Model.EnNewClass();
        //顶级分类
        if (EnNewClassID == 0)
        {
            // An empty HFClassID means no parent: depth 1, parent 0, and a path holding only the
            // new segment, such as ",S,".
            if (HFClassID.Value == "")
            {
                modelNewClass.EnClassParentId = 0;
                modelNewClass.EnClassLeaf = 1;
                // The segment is built from the current date and time parts written one after
                // another, followed by the comma that closes this level.
                modelNewClass.EnClassPath = "," + DateTime.Now.Year.ToString() + IntParser.Add0(DateTime.Now.Month.ToString()) + IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) + IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
                // Top-level classes go after every existing class, subclasses included, in the
                // ordering. With a maximum of 7, the new order is 8.
                modelNewClass.EnClassOrder = MySoft.Data.DbSession.Default.Max<global::GALVATRA.Model.EnNewClass, int>(GALVATRA.Model.EnNewClass._.EnClassOrder, MySoft.Data.WhereClip.All) + 1;
            }
            else
            {
                // A parent from HFClassID makes the new class one level deeper, with the parent's
                // path plus a new segment, so its path starts with every ancestor's path.
                global::GALVATRA.Model.EnNewClass parentModel = bllNewClass.GetModel(GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value));
                if (parentModel != null)
                {
                    modelNewClass.EnClassLeaf = parentModel.EnClassLeaf + 1;
                    modelNewClass.EnClassPath = parentModel.EnClassPath + DateTime.Now.Year.ToString() + IntParser.Add0(DateTime.Now.Month.ToString()) + IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) + IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
                }
                modelNewClass.EnClassParentId = GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value);
                // The order comes from GetClassOrder for the parent, not from the table maximum
                // used for top-level classes.
                modelNewClass.EnClassOrder = bllNewClass.GetClassOrder(GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value));
            }
            modelNewClass.EnClassChildCount = 0;
            modelNewClass.EnClassName = ClassName_Input.Text;
            modelNewClass.EnClassKey = ClassKey_Input.Text;
            modelNewClass.EnClassDescp = ClassDescp_Input.Text;
            // In the database, the row whose ID equals HFClassID has its child count raised by one
            // before the new class is saved.
            MySoft.Data.DbSession.Default.Update<global::GALVATRA.Model.EnNewClass>(GALVATRA.Model.EnNewClass._.EnClassChildCount, GALVATRA.Model.EnNewClass._.EnClassChildCount + 1, GALVATRA.Model.EnNewClass._.ID == HFClassID.Value);
            // Save returns the affected row count; a positive count clears the class cache, so
            // lists reread it, and shows the success dialog.
            if (MySoft.Data.DbSession.Default.Save<global::GALVATRA.Model.EnNewClass>(modelNewClass) > 0)
            {
                bllNewClass.ClearCache();
                BasicPage.AdminMsg(GALVATRA.Common.EnumDialogStyle.Success, "添加成功！@en/New/EnAdminNewClass.aspx|返回新闻分类列表", (int)GALVATRA.Common.EnumDialogTimeout.OneSecond);
            }
            else
            {
                BasicPage.AdminMsg(GALVATRA.Common.EnumDialogStyle.Failured, "添加失败！");
            }

        }
        //子分类
        else
        {
            // With EnNewClassID set, the parent is read from HFClassID, which the first load
            // filled with that class's ID; the steps below repeat the subclass case above.
            global::GALVATRA.Model.EnNewClass parentModel = bllNewClass.GetModel(GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value));
            if (parentModel != null)
            {
                modelNewClass.EnClassLeaf = parentModel.EnClassLeaf + 1;
                modelNewClass.EnClassPath = parentModel.EnClassPath + DateTime.Now.Year.ToString() + IntParser.Add0(DateTime.Now.Month.ToString()) + IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) + IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
            }
            modelNewClass.EnClassParentId = GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value);
            modelNewClass.EnClassOrder = bllNewClass.GetClassOrder(GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value)); ;
            modelNewClass.EnClassChildCount = 0;
            modelNewClass.EnClassName = ClassName_Input.Text;
            modelNewClass.EnClassKey = ClassKey_Input.Text;
            modelNewClass.EnClassDescp = ClassDescp_Input.Text;
            MySoft.Data.DbSession.Default.Update<global::GALVATRA.Model.EnNewClass>(GALVATRA.Model.EnNewClass._.EnClassChildCount, GALVATRA.Model.EnNewClass._.EnClassChildCount + 1, GALVATRA.Model.EnNewClass._.ID == HFClassID.Value);
            if (MySoft.Data.DbSession.Default.Save<global::GALVATRA.Model.EnNewClass>(modelNewClass) > 0)
            {
                bllNewClass.ClearCache();
                BasicPage.AdminMsg(GALVATRA.Common.EnumDialogStyle.Success, "添加成功！@en/New/EnAdminNewClass.aspx|返回新闻分类列表", (int)GALVATRA.Common.EnumDialogTimeout.OneSecond);
            }
            else
            {
                BasicPage.AdminMsg(GALVATRA.Common.EnumDialogStyle.Failured, "添加失败！");
            }

        }
    }
}
