/*
 * Adds a video class to a tree in which each class's position is kept in a comma-delimited
 * ClassPath string. On first load, Page_Load checks access and adds a back button. When a
 * VideoClassID is given, it also builds a breadcrumb of that class's ancestors and stores the
 * class's ID in the hidden HFClassID field. Button1_Click then inserts a new class, either
 * top-level or as a child of the class in HFClassID, and raises that parent's ClassChildCount.
 * After a successful save the class cache is cleared and a message links back to the class list.
 */
using System;
using System.Collections.Generic;
using GALVATRA.Common;
using PRINOFEN.Web;

public partial class Admin_en_Video_EnAddVideoClass : AdminPage
{
    protected GALVATRA_EnVideoClass bllEnVideoClass = new GALVATRA_EnVideoClass();
    protected GALVATRA.Model.EnVideoClass modelEnVideoClass = new GALVATRA.Model.EnVideoClass();
    /// <summary>
    /// Read from the query string with 0 as the default; 0 means no class was chosen, and both
    /// Page_Load and Button1_Click branch on it.
    /// </summary>
    protected int VideoClassID = UrlOper.GetInt("VideoClassID", 0);
    DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Admin_CSSOrJS();
        // The check runs on every request, postbacks included, so Button1_Click is covered by the
        // same Add permission for code LJ0040.
        bllAdmin.CheckIsLogin("LJ0040", (int)DataLayer.Components.PopedomType.Add);
        if (!Page.IsPostBack)
        {
            header2.ButtonUrl = "EnAdminVideoClass.aspx";
            header2.ButtonUrlType = DataLayer.Components.UrlType.CommonRedirect;
            header2.ButtonVisible = true;
            header2.ButtonName = "返回";
            header2.ButtonIcon = "../../images/ICON/back.gif";
            HeadMenuWebControls1.ButtonList.Add(header2);
            if (VideoClassID == 0)
            {
                this.CatListTitle.Text = "<a href='EnAdminVideoClass.aspx'>分类列表</a>";
                ClassParentName.Text ="视频分类列表";                
            }
            else
            { 
                string sPp = string.Empty;
                string webUrl = ",";
                modelEnVideoClass = bllEnVideoClass.GetModel(VideoClassID);
                if (modelEnVideoClass != null)
                {
                    sPp = "<a href='EnAdminVideoClass.aspx'>视频分类列表</a>>";
                    // ClassPath holds one segment per level between commas, so rebuilding longer
                    // and longer prefixes finds each level. For ",A,B," the loop looks up ",A,"
                    // and then ",A,B,", linking every class it finds, the chosen class included;
                    // empty pieces from the outer commas are skipped.
                    string[] purlJS = StringHelper.SplitString(modelEnVideoClass.ClassPath, ",");
                    for (int i = 0; i < purlJS.Length; i++)
                    {
                        if (!Utils.StrIsNullOrEmpty(purlJS[i]))
                        {
                            webUrl = webUrl + purlJS[i] + ",";
                            GALVATRA.Model.EnVideoClass xtm = bllEnVideoClass.GetModel(webUrl);
                            if (xtm != null)
                            {
                                sPp = sPp + "<a href='EnAddVideoClass.aspx?VideoClassID=" + xtm.ID + "'>" + System.Web.HttpUtility.HtmlEncode(xtm.ClassName) + "</a>>";
                            }                            
                        }

                    }                        
                    if (modelEnVideoClass.ClassParentId == 0)
                    {
                        this.ClassParentName.Text = "视频分类列表";
                    }                                             
                    // Each link is followed by '>', so the last character is removed to drop the
                    // trailing separator.
                    this.CatListTitle.Text = sPp.Remove(sPp.Length - 1);
                    // Storing the ID here makes the chosen class the parent of the class added on
                    // submit.
                    HFClassID.Value = modelEnVideoClass.ID.ToString();
                    ClassParentName.Text = modelEnVideoClass.ClassName;
                }
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {          
        // A fresh model is built for every submit, so nothing loaded in Page_Load carries over;
        // both branches below insert a new row.
        modelEnVideoClass = new GALVATRA.Model.EnVideoClass();
        string flag;
        if (VideoClassID == 0)
        {
            // An empty HFClassID together with VideoClassID 0 makes a top-level class; otherwise
            // the class in HFClassID becomes the parent.
            if (HFClassID.Value == "")
            {
                modelEnVideoClass.ClassParentId = 0;
                modelEnVideoClass.ClassLeaf=1;
                // A top-level path is one new segment between commas, built from the current year,
                // month, day, hour, minute and second, followed by leading pieces of the second
                // and millisecond values. Children later append their own segments after it.
                modelEnVideoClass.ClassPath = "," + DateTime.Now.Year.ToString() + IntParser.Add0(DateTime.Now.Month.ToString()) + IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) + IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
                // Top-level classes go after all existing ones, taking the largest ClassOrder in
                // the table plus one, e.g. 7 when the largest is 6.
                modelEnVideoClass.ClassOrder = MySoft.Data.DbSession.Default.Max<GALVATRA.Model.EnVideoClass, int>(GALVATRA.Model.EnVideoClass.@_.ClassOrder, MySoft.Data.WhereClip.All) + 1;
            }
            else
            {
                GALVATRA.Model.EnVideoClass mod = bllEnVideoClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
                if (mod != null)
                {
                    // The child is one level deeper than its parent, and its path is the parent's
                    // path plus a new time-based segment. The parent path is therefore a prefix of
                    // the child's, which the breadcrumb lookup in Page_Load relies on.
                    modelEnVideoClass.ClassLeaf = mod.ClassLeaf + 1;
                    modelEnVideoClass.ClassPath = mod.ClassPath + DateTime.Now.Year.ToString() + IntParser.Add0(DateTime.Now.Month.ToString()) + IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) + IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
                }
                modelEnVideoClass.ClassParentId = TypeCon.StrToInt(HFClassID.Value);
                modelEnVideoClass.ClassOrder = bllEnVideoClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));
            }
            modelEnVideoClass.ClassChildCount = 0;
            modelEnVideoClass.ClassName = ClassName_Input.Text;
            modelEnVideoClass.ClassKey = ClassKey_Input.Text;
            modelEnVideoClass.ClassDescp = ClassDescp_Input.Text;
            modelEnVideoClass.PhotoUrl = VideoClassBigPic_Value.Text;
            // The parent's ClassChildCount goes up by one through a direct update matched on the
            // ID in HFClassID; this runs before, and separately from, the Save below.
            MySoft.Data.DbSession.Default.Update<GALVATRA.Model.EnVideoClass>(GALVATRA.Model.EnVideoClass.@_.ClassChildCount, GALVATRA.Model.EnVideoClass.@_.ClassChildCount + 1, GALVATRA.Model.EnVideoClass.@_.ID == HFClassID.Value);
            flag = MySoft.Data.DbSession.Default.Save<GALVATRA.Model.EnVideoClass>(modelEnVideoClass) > 0 ? "True" : "False";
            if (flag == "True")
            {
                // Clearing the cache after a successful save lets later class lookups see the new
                // row.
                bllEnVideoClass.ClearCache();
                PRINOFEN.Web.BasicPage.AdminMsg(1, "添加成功！@en/Video/EnAdminVideoClass.aspx|返回视频分类列表", 1);
            }
            else
            {
                PRINOFEN.Web.BasicPage.AdminMsg(0, "添加失败！");
            }
        }
        else
        {

            // With a VideoClassID set, the same child insert runs, under the class that Page_Load
            // stored in HFClassID.
            GALVATRA.Model.EnVideoClass mod = bllEnVideoClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
            if (mod != null)
            {
                modelEnVideoClass.ClassLeaf = mod.ClassLeaf + 1;
                modelEnVideoClass.ClassPath = mod.ClassPath + DateTime.Now.Year.ToString() + IntParser.Add0(DateTime.Now.Month.ToString()) + IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) + IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
            }
            modelEnVideoClass.ClassParentId = TypeCon.StrToInt(HFClassID.Value);
            modelEnVideoClass.ClassOrder = bllEnVideoClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));
            modelEnVideoClass.ClassChildCount = 0;
            modelEnVideoClass.ClassName = ClassName_Input.Text;
            modelEnVideoClass.ClassKey = ClassKey_Input.Text;
            modelEnVideoClass.ClassDescp = ClassDescp_Input.Text;
            modelEnVideoClass.PhotoUrl = VideoClassBigPic_Value.Text;
            MySoft.Data.DbSession.Default.Update<GALVATRA.Model.EnVideoClass>(GALVATRA.Model.EnVideoClass.@_.ClassChildCount, GALVATRA.Model.EnVideoClass.@_.ClassChildCount + 1, GALVATRA.Model.EnVideoClass.@_.ID == HFClassID.Value);
            flag = MySoft.Data.DbSession.Default.Save<GALVATRA.Model.EnVideoClass>(modelEnVideoClass) > 0 ? "True" : "False";
            if (flag == "True")
            {
                bllEnVideoClass.ClearCache();
                PRINOFEN.Web.BasicPage.AdminMsg(1, "添加成功！@en/Video/EnAdminVideoClass.aspx|返回视频分类列表", 1);
            }
            else
            {
                PRINOFEN.Web.BasicPage.AdminMsg(0, "添加失败！");
            }
        }
    }

}
