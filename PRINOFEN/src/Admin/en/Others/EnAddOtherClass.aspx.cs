/*
 * Adds an English "other information" category to a tree whose rows store their ancestry in
 * EnClassPath as comma-wrapped segments. The new category is either top-level or placed under an
 * existing one. Page_Load checks permission and adds a back button. When EnOtherClassID names a
 * category, it also renders a breadcrumb of that category's ancestors and stores its ID in
 * HFClassID, which the submit handler then treats as the parent. Button1_Click builds the new row,
 * raises the parent's child count, saves the row and clears the category cache.
 */
using System;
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
using DataLayer.Components;
using DataLayer.WebControls;
using MySoft.Data;

public partial class Admin_en_Others_EnAddOtherClass : PRINOFEN.Web.AdminPage
{
    protected GALVATRA_EnOtherClass bllEnOtherClass = new GALVATRA_EnOtherClass();
    protected EnOtherClass modelEnOtherClass = new EnOtherClass();
    /// <summary>
    /// Read from the query string and 0 when absent; both Page_Load and Button1_Click branch on
    /// whether it is 0.
    /// </summary>
    protected int EnOtherClassID = UrlOper.GetInt("EnOtherClassID", 0);
    private HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin=new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Admin_CSSOrJS();  
        // The permission check runs on every request, postbacks included, before anything is
        // rendered or saved.
        bllAdmin.CheckIsLogin("LJ0017", 4); 
        if (!Page.IsPostBack)
        {
        header2.ButtonUrl = "EnAdminOtherClass.aspx";
        header2.ButtonUrlType = UrlType.Goto;
        header2.ButtonVisible = true;
        header2.ButtonName = "返回";
        header2.ButtonIcon = "../../images/ICON/back.gif";
        this.HeadMenuWebControls1.ButtonList.Add(this.header2);

        // With no category selected, the breadcrumb is only a link back to the list and HFClassID
        // stays empty, which Button1_Click reads as a request for a top-level category.
        if (EnOtherClassID == 0)
        {
            CatListTitle.Text = "<a href='EnAdminOtherClass.aspx'>分类列表</a>";
            ClassParentName.Text = "其他信息分类列表"; 
        }
        else
        {
            string temptop = string.Empty;
            // loc starts as a lone comma so that each appended segment rebuilds a path prefix in
            // the same ',A,B,' form EnClassPath uses; for a path ',A,B,' the loop looks up ',A,'
            // and then ',A,B,' and links each match.
            string loc = ","; 
            modelEnOtherClass = bllEnOtherClass.GetModel(EnOtherClassID); 
            if (modelEnOtherClass != null) 
            {
                temptop = "<a href='EnAdminOtherClass.aspx'>其他信息分类列表</a>>"; 
                string[] pathname = StringHelper.SplitString(modelEnOtherClass.EnClassPath, ",");
                for (int i = 0; i < pathname.Length; i++) 
                {
                    // Empty entries produced by the leading and trailing commas are skipped.
                    if (!Utils.StrIsNullOrEmpty(pathname[i]))
                    {
                        loc += pathname[i] + ","; 
                        EnOtherClass listmodel = bllEnOtherClass.GetModel(loc); 
                        if (listmodel != null) 
                        {
                            temptop = temptop + "<a href='EnAddOtherClass.aspx?EnOtherClassID=" + listmodel.ID + "'>" + HttpUtility.HtmlEncode(listmodel.EnClassName) + "</a>>"; 
                        }
                    }
                }
                if (modelEnOtherClass.EnClassParentId == 0)
                {
                    ClassParentName.Text = "其他信息分类列表";
                }
                // Drops the trailing '>' left after the last appended link.
                CatListTitle.Text = temptop.Remove(temptop.Length - 1); 
                // The selected category becomes the parent of the row added on submit.
                HFClassID.Value = modelEnOtherClass.ID.ToString();
                ClassParentName.Text = HttpUtility.HtmlEncode(modelEnOtherClass.EnClassName);
            }
        }	
        }

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        modelEnOtherClass = new EnOtherClass();
        if (EnOtherClassID == 0)
        {
            if (HFClassID.Value == "")//添加其他信息大类
            {
                modelEnOtherClass.EnClassParentId = 0;
                modelEnOtherClass.EnClassLeaf = 1;
                // A top-level path is a single segment built from the current time: year, then
                // month, day, hour, minute and second each passed through IntParser.Add0, then
                // GALVATRAPage.Left of the seconds with 1 and of the milliseconds with 5, wrapped
                // in commas.
                modelEnOtherClass.EnClassPath = "," + DateTime.Now.Year.ToString() + IntParser.Add0(DateTime.Now.Month.ToString()) +
                IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) +
                IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
                // Top-level categories are ordered after all existing ones: the largest
                // EnClassOrder in the table plus one.
                modelEnOtherClass.EnClassOrder = DbSession.Default.Max<EnOtherClass, int>(EnOtherClass._.EnClassOrder, WhereClip.All) + 1;
            }
            else//添加一般小类
            {
                EnOtherClass tempmodel = bllEnOtherClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
                if (tempmodel != null)//添加子类，自动生成类目录  
                {
                    // A child sits one level below its parent and extends the parent's path with a
                    // new time-stamped segment and a closing comma, so descendants share the
                    // parent's path as a prefix.
                    modelEnOtherClass.EnClassLeaf = tempmodel.EnClassLeaf + 1;    
                    modelEnOtherClass.EnClassPath = tempmodel.EnClassPath + DateTime.Now.Year.ToString() + IntParser.Add0(DateTime.Now.Month.ToString()) +
                IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) +
                IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
                }
                modelEnOtherClass.EnClassParentId = TypeCon.StrToInt(HFClassID.Value);
                // A child's position comes from GetClassOrder for the parent rather than from the
                // table maximum.
                modelEnOtherClass.EnClassOrder = bllEnOtherClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));      
            }
            modelEnOtherClass.EnClassChildCount = 0;
            modelEnOtherClass.EnClassName = ClassName_Input.Text;modelEnOtherClass.EnClassKey = ClassKey_Input.Text;modelEnOtherClass.EnClassDescp = ClassDescp_Input.Text;
            // Raises EnClassChildCount by one on the row whose ID equals HFClassID.Value, the
            // chosen parent; this runs before Save.
            DbSession.Default.Update<EnOtherClass>(EnOtherClass._.EnClassChildCount, EnOtherClass._.EnClassChildCount + 1, EnOtherClass._.ID == HFClassID.Value);
            // A positive return from Save counts as success, and the cache is cleared so later
            // GetModel lookups see the new row.
            if (DbSession.Default.Save<EnOtherClass>(modelEnOtherClass) > 0)
            {
                bllEnOtherClass.ClearCache();
                AdminMsg(1, "添加成功！@en/Others/EnAdminOtherClass.aspx|返回其他信息分类列表",1);
            }
            else
            {
                AdminMsg(0, "添加失败！");
            }
        }
        else
        {
            // With EnOtherClassID set, HFClassID was filled from it on first load, so the new row
            // goes in as a child of the category held in HFClassID, using the same steps as the
            // child branch above.
            EnOtherClass tempmodel = bllEnOtherClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
            if (tempmodel != null)//添加子类，自动生成类目录  
            {
                modelEnOtherClass.EnClassLeaf = tempmodel.EnClassLeaf + 1;
                modelEnOtherClass.EnClassPath = tempmodel.EnClassPath + DateTime.Now.Year.ToString() + IntParser.Add0(DateTime.Now.Month.ToString()) +
                IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) +
                IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
            }
            modelEnOtherClass.EnClassParentId = TypeCon.StrToInt(HFClassID.Value);
            modelEnOtherClass.EnClassOrder = bllEnOtherClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));
            modelEnOtherClass.EnClassChildCount = 0;
            modelEnOtherClass.EnClassName = ClassName_Input.Text;modelEnOtherClass.EnClassKey = ClassKey_Input.Text;modelEnOtherClass.EnClassDescp = ClassDescp_Input.Text;
            DbSession.Default.Update<EnOtherClass>(EnOtherClass._.EnClassChildCount, EnOtherClass._.EnClassChildCount + 1, EnOtherClass._.ID == HFClassID.Value);
            if (DbSession.Default.Save<EnOtherClass>(modelEnOtherClass) > 0)
            {
                bllEnOtherClass.ClearCache();
                AdminMsg(1, "添加成功！@en/Others/EnAdminOtherClass.aspx|返回其他信息分类列表", 1);
            }
            else
            {
                AdminMsg(0, "添加失败！");
            }
        }
    }

}
