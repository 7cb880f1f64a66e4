/*
 * Backs the admin form that adds a class to the other-information class tree, either at the top
 * level or under an existing class. On first load it adds a back button and, when OtherClassID
 * names a class, builds a linked breadcrumb from that class's comma-separated ClassPath and stores
 * its ID in HFClassID. On submit, Button1_Click uses HFClassID as the parent. It derives the new
 * class's path, depth and order from that parent, increments the parent's child count, saves the
 * row and clears the class cache.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.SqlClient;
using DataLayer.Components;
using DataLayer.WebControls;

using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;
using MySoft.Data;

public partial class Admin_zh_Others_AddOtherClass : PRINOFEN.Web.AdminPage
{
    protected GALVATRA_OtherClass bllOtherClass = new GALVATRA_OtherClass();
    protected OtherClass modelOtherClass = new OtherClass();
    /// <summary>
    /// Read from the query string, 0 when absent; a non-zero value names the class that new entries
    /// will be created under.
    /// </summary>
    protected int OtherClassID = UrlOper.GetInt("OtherClassID", 0);
    HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // Called on every request, postbacks included; the submit handler makes no permission
        // check of its own.
        bllAdmin.CheckIsLogin("LJ0016", (int)PopedomType.New);
        if (!Page.IsPostBack)
        {
            header2.ButtonUrl = "AdminOtherClass.aspx";
            header2.ButtonUrlType = UrlType.Href;
            header2.ButtonVisible = true;
            header2.ButtonName = "返回";
            header2.ButtonIcon = "../../images/ICON/back.gif";
            HeadMenuWebControls1.ButtonList.Add(header2);

            if (OtherClassID == 0)
            {
                CatListTitle.Text = "<a href='AdminOtherClass.aspx'>分类列表</a>";
                ClassParentName.Text = "其他信息分类列表";
            }
            else
            {
                string TempStr = string.Empty;
                // Accumulates the path prefix that identifies each ancestor, starting with the
                // leading comma that every ClassPath built by Button1_Click carries.
                string TempPath = ",";
                modelOtherClass = bllOtherClass.GetModel(OtherClassID);
                if (!(modelOtherClass == null))
                {
                    TempStr = "<a href='AdminOtherClass.aspx'>其他信息分类列表</a>>";
                    // Walks the segments from the root: for a path ",A,B," the lookups use ",A,"
                    // and then ",A,B,", so each ancestor and finally the class itself become
                    // links; empty entries are skipped.
                    string[] temppath = StringHelper.SplitString(modelOtherClass.ClassPath, ",");
                    for (int i = 0; i < temppath.Length; i++)
                    {
                        if (!(Utils.StrIsNullOrEmpty(temppath[i])))
                        {
                            TempPath = TempPath + temppath[i] + ",";
                            OtherClass modelOtherTempClass = bllOtherClass.GetModel(TempPath);
                            if (!(modelOtherTempClass == null))
                            {
                                TempStr = TempStr + "<a href='AddOtherClass.aspx?OtherClassID=" + modelOtherTempClass.ID + "'>" + HttpUtility.HtmlEncode(modelOtherTempClass.ClassName) + "</a>>";

                            }
                        }
                    }
                    if (modelOtherClass.ClassParentId == 0)
                    {
                        ClassParentName.Text = "其他信息分类列表";
                    }
                    // Every link ends with a '>' separator, so the last character is dropped to
                    // leave no trailing arrow.
                    CatListTitle.Text = TempStr.Remove(TempStr.Length - 1);

                    // The hidden field carries this class's ID into the postback, where it becomes
                    // the parent of the new class; the label ends up showing this class's name.
                    HFClassID.Value = modelOtherClass.ID.ToString();
                    ClassParentName.Text = modelOtherClass.ClassName;
                }
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        modelOtherClass = new OtherClass();

        //新增大类
        if (OtherClassID == 0)
        {
            // An empty hidden field means no parent was chosen, so the class is created at the top
            // level with depth 1.
            if (HFClassID.Value == "")
            {
                modelOtherClass.ClassParentId = 0;
                modelOtherClass.ClassLeaf = 1;
                // A top-level path is one segment wrapped in commas, built from the current date
                // and time parts; children append their own segment to it, so a path lists every
                // ancestor's segment from the root.
                modelOtherClass.ClassPath = "," + DateTime.Now.Year.ToString() +
                    IntParser.Add0(DateTime.Now.Month.ToString()) +
                    IntParser.Add0(DateTime.Now.Day.ToString()) +
                    IntParser.Add0(DateTime.Now.Hour.ToString()) +
                    IntParser.Add0(DateTime.Now.Minute.ToString()) +
                    IntParser.Add0(DateTime.Now.Second.ToString()) +
                    GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) +
                    GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
                // Top-level classes go after every existing class: with a current maximum
                // ClassOrder of 12, the new one gets 13.
                modelOtherClass.ClassOrder = DbSession.Default.Max<OtherClass, int>(OtherClass._.ClassOrder, WhereClip.All) + 1;
            }
            else
            {
                OtherClass modeltemp = bllOtherClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
                if (!(modeltemp == null))
                {
                    // Depth is one more than the parent's: under a parent with ClassLeaf 1 and
                    // path ",S1,", the child gets ClassLeaf 2 and path ",S1,S2,". If the parent is
                    // not found, depth and path stay unset.
                    modelOtherClass.ClassLeaf = modeltemp.ClassLeaf + 1;
                    modelOtherClass.ClassPath = modeltemp.ClassPath + DateTime.Now.Year.ToString() +
                        IntParser.Add0(DateTime.Now.Month.ToString()) +
                        IntParser.Add0(DateTime.Now.Day.ToString()) +
                        IntParser.Add0(DateTime.Now.Hour.ToString()) +
                        IntParser.Add0(DateTime.Now.Minute.ToString()) +
                        IntParser.Add0(DateTime.Now.Second.ToString()) +
                        GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) +
                        GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
                }
                modelOtherClass.ClassParentId = TypeCon.StrToInt(HFClassID.Value);
                // A child's order comes from GetClassOrder for the parent ID rather than from the
                // table-wide maximum.
                modelOtherClass.ClassOrder = bllOtherClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));
            }
            modelOtherClass.ClassChildCount = 0;
            modelOtherClass.ClassName = ClassName_Input.Text;
            modelOtherClass.ClassKey = ClassKey_Input.Text;
            modelOtherClass.ClassDescp = ClassDescp_Input.Text;

            // Increments ClassChildCount on the row whose ID equals the hidden field; this runs
            // before the save and does not depend on its result.
            DbSession.Default.Update<OtherClass>(OtherClass._.ClassChildCount, OtherClass._.ClassChildCount + 1, OtherClass._.ID == HFClassID.Value);
            if (DbSession.Default.Save(modelOtherClass) > 0)
            {
                bllOtherClass.ClearCache();
                AdminMsg(1, "添加成功！@zh/Others/AdminOtherClass.aspx|返回其他信息分类列表", 1);
            }
            else
            {
                AdminMsg(0, "添加失败！");
            }
        }
        else//新增子类
        {
            // Here the parent is the ID that Page_Load put into HFClassID from OtherClassID; the
            // remaining steps match the child case above.
            OtherClass modeltemp = bllOtherClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
            if (!(modeltemp == null))
            {
                modelOtherClass.ClassLeaf = modeltemp.ClassLeaf + 1;
                modelOtherClass.ClassPath = modeltemp.ClassPath + DateTime.Now.Year.ToString() +
                    IntParser.Add0(DateTime.Now.Month.ToString()) +
                    IntParser.Add0(DateTime.Now.Day.ToString()) +
                    IntParser.Add0(DateTime.Now.Hour.ToString()) +
                    IntParser.Add0(DateTime.Now.Minute.ToString()) +
                    IntParser.Add0(DateTime.Now.Second.ToString()) +
                    GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) +
                    GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
            }
            modelOtherClass.ClassParentId = TypeCon.StrToInt(HFClassID.Value);
            modelOtherClass.ClassOrder = bllOtherClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));
            modelOtherClass.ClassChildCount = 0;
            modelOtherClass.ClassName = ClassName_Input.Text;
            modelOtherClass.ClassKey = ClassKey_Input.Text;
            modelOtherClass.ClassDescp = ClassDescp_Input.Text;
            DbSession.Default.Update<OtherClass>(OtherClass._.ClassChildCount, OtherClass._.ClassChildCount + 1, OtherClass._.ID == HFClassID.Value);
            if (DbSession.Default.Save(modelOtherClass) > 0)
            {
                bllOtherClass.ClearCache();
                AdminMsg(1, "添加成功！@zh/Others/AdminOtherClass.aspx|返回其他信息分类列表", 1);
            }
            else
            {
                AdminMsg(0, "添加失败！");
            }
        }
    }

}
