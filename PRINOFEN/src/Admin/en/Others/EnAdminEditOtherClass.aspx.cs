/*
 * Edits or deletes one English "other information" category chosen by EnOtherClassID, with the
 * action picked on first load by the CMD query value. Delete removes the category and the rows
 * matched by its path segment, along with their info records. It then lowers the parent's child
 * count and shifts the order numbers of later rows. Any other CMD value shows delete and back
 * buttons and a breadcrumb built from the path, and fills the form. Button1_Click then writes only
 * the name, key and description back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using PRINOFEN.Web;
using System.Text;
using DataLayer.Components;
using DataLayer.WebControls;
using MySoft.Data;

public partial class Admin_en_Others_EnAdminEditOtherClass :PRINOFEN.Web.AdminPage
{
    protected GALVATRA_EnOtherInfo bllEnOtherInfo = new GALVATRA_EnOtherInfo();
    protected EnOtherInfo modelEnOtherInfo = new EnOtherInfo();
    protected GALVATRA_EnOtherClass bllEnOtherClass =new GALVATRA_EnOtherClass();
    protected EnOtherClass modelEnOtherClass = new EnOtherClass();
    /// <summary>
    /// Taken from GALVATRAPage.GetString; only "Delete" has its own branch, and every other value
    /// falls to the edit view.
    /// </summary>
    protected string CMD =GALVATRAPage.GetString("CMD");
    protected int EnOtherClassID = UrlOper.GetInt("EnOtherClassID", 0);
    private HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    private HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin=new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Admin_CSSOrJS();        
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "Delete":
                    {
                        // Deleting checks a different permission number from editing (16 here
                        // against 8).
                        bllAdmin.CheckIsLogin("LJ0017", 16); 
                        int nums = 0; 
                        modelEnOtherClass = bllEnOtherClass.GetModel(EnOtherClassID);
                        if (modelEnOtherClass != null) 
                        {
                            string[] ClassIDArr = StringHelper.SplitString(modelEnOtherClass.EnClassPath, ",");
                            // EnClassLeaf is used as the index into the split path to pick the
                            // segment that GetLikeList and Delete match against.
                            string ClassIDStr = ClassIDArr[(int)(modelEnOtherClass.EnClassLeaf)];
                            // The matching rows are read before the delete so that their IDs can
                            // still drive the removal of their info records afterwards.
                            SourceList<EnOtherClass> list = bllEnOtherClass.GetLikeList(ClassIDStr); 
                            int count = 0;
                            count = list.Count;
                            bllEnOtherClass.Delete(ClassIDStr);
                            foreach (EnOtherClass lst in list) 
                            {
                                bllEnOtherInfo.Delete(lst.ID);
                            }
                            // Top-level categories have no parent row to update.
                            if (modelEnOtherClass.EnClassParentId > 0) 
                            {
                                DbSession.Default.Update<EnOtherClass>(EnOtherClass._.EnClassChildCount, EnOtherClass._.EnClassChildCount - 1, EnOtherClass._.ID == modelEnOtherClass.EnClassParentId);
                            }

                            nums += count;
                            // Because nums starts at 0 and equals count here, the filter reduces
                            // to EnClassOrder >= the deleted category's order; for count 3 and
                            // order 10, rows at order 10 or above move down by 3.
                            DbSession.Default.Update<EnOtherClass>(EnOtherClass._.EnClassOrder, EnOtherClass._.EnClassOrder - count, EnOtherClass._.EnClassOrder >= modelEnOtherClass.EnClassOrder - nums + count); 
                        }
                        // The cache is cleared and the success message shown even when no category
                        // was found.
                        bllEnOtherClass.ClearCache(); 
                        AdminMsg(1, "删除成功！@en/Others/EnAdminOtherClass.aspx|返回其他信息分类列表", 1);
                        break; 
                    }
                default:
                    {
                        bllAdmin.CheckIsLogin("LJ0017", 8); 

                        this.header1.ButtonPopedom = PopedomType.Delete;
            // The delete button calls the client-side DelData with this page's own URL plus
            // CMD=Delete and the current ID.
            this.header1.ButtonUrl = "DelData('?CMD=Delete&EnOtherClassID=" + EnOtherClassID + "')";
            this.header1.ButtonUrlType = UrlType.Js;
            this.header1.ButtonVisible = true;
            this.header1.ButtonName = "分类";
            this.HeadMenuWebControls1.ButtonList.Add(this.header1);
            header2.ButtonUrl = "EnAdminOtherClass.aspx";
            header2.ButtonUrlType = UrlType.Goto;
            header2.ButtonVisible = true;
            header2.ButtonName = "返回";
            header2.ButtonIcon = "../../images/ICON/back.gif";
            this.HeadMenuWebControls1.ButtonList.Add(this.header2);

                        string temptop = string.Empty; 
                        string loc = ","; 
                        modelEnOtherClass = bllEnOtherClass.GetModel(EnOtherClassID); 
                        if (modelEnOtherClass != null) 
                        {
                            temptop = "<a href='EnAdminOtherClass.aspx'>其他信息分类列表</a>>"; 
                            string[] pathname = StringHelper.SplitString(modelEnOtherClass.EnClassPath, ","); 
                            for (int i = 0; i < pathname.Length; i++) 
                            {
                                if (!Utils.StrIsNullOrEmpty(pathname[i])) 
                                {
                                    loc += pathname[i] + ",";
                                    EnOtherClass listmodel = bllEnOtherClass.GetModel(loc); 
                                    if (listmodel != null) 
                                    {

                                        temptop = temptop + "<a href='EnAddOtherClass.aspx?EnOtherClassID=" + listmodel.ID + "'>" + HttpUtility.HtmlEncode(listmodel.EnClassName) + "</a>>";
                                        // The entry at GALVATRAPage.UBound(pathname) - 3 supplies
                                        // the parent name shown in ClassParentName.
                                        if (i == GALVATRAPage.UBound(pathname) - 3) ClassParentName.Text = HttpUtility.HtmlEncode(listmodel.EnClassName); 
                                    }
                                }
                            }
                            // A top-level category shows the list title as its parent instead.
                            if (modelEnOtherClass.EnClassParentId == 0) 
                            {
                                ClassParentName.Text = "其他信息分类列表";
                            }
                            // Removes the trailing '>' after the last link.
                            CatListTitle.Text = temptop.Remove(temptop.Length - 1);
                            ClassName_Input.Text = modelEnOtherClass.EnClassName;
                            ClassKey_Input.Text = modelEnOtherClass.EnClassKey; 
                            ClassDescp_Input.Text = modelEnOtherClass.EnClassDescp;
                        }
                        break; 
                    }
            }
        }	
     }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Permission is checked again on submit, because postbacks skip the Page_Load switch.
        bllAdmin.CheckIsLogin("LJ0017", 8);
        modelEnOtherClass = new EnOtherClass();
            modelEnOtherClass.EnClassName = ClassName_Input.Text;modelEnOtherClass.EnClassKey = ClassKey_Input.Text;modelEnOtherClass.EnClassDescp = ClassDescp_Input.Text;
        // Attach is called on the fresh object before ID is set, and Save is then used with the
        // existing row's ID; only the three text fields are assigned, so path, parent, order and
        // counts get no values here.
        modelEnOtherClass.Attach(); modelEnOtherClass.ID = EnOtherClassID;
       
        if (DbSession.Default.Save<EnOtherClass>(modelEnOtherClass) > 0)
        {
            bllEnOtherClass.ClearCache();
            AdminMsg(1, "更新成功!@en/Others/EnAdminOtherClass.aspx|返回其他信息分类列表", 1);
        }
        else
        {
            AdminMsg(0, "更新失败！");
        }
    }
}
