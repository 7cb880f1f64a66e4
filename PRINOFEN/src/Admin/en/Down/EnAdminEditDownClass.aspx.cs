/*
 * Shows the form for editing one English download category, named by the EnDownClassID query
 * value, or deletes that category when CMD is Delete. Both values are read from the request when
 * the page object is built, so they are ready in Page_Load. On a first load with no Delete
 * command, the header buttons are built and the breadcrumb and form fields are filled from the
 * stored category and the categories along its path. Button1_Click writes the edited text back by
 * ID and clears the category cache.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Collections.Generic;
using PRINOFEN.Web;
using GALVATRA.Model;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Pager;
using DataLayer.WebControls;
using DataLayer.Components;

/// <summary>
///Admin_Admin_EditDownClass 的摘要说明
/// </summary>
public class Admin_en_Down_EnAdminEditDownClass : AdminPage
{
	public Admin_en_Down_EnAdminEditDownClass()
	{
	}
	protected GALVATRA_EnDownClass bllEnDownClass = new GALVATRA_EnDownClass();
	protected EnDownClass modelEnDownClass = new EnDownClass();
	protected GALVATRA_EnDowns bllEnDowns = new GALVATRA_EnDowns();
	protected EnDowns modelEnDowns = new EnDowns();

	/// <summary>
	/// Any value other than "Delete", including an empty one, falls to the edit branch.
	/// </summary>
	protected string CMD = GALVATRAPage.GetString("CMD");
	/// <summary>
	/// Defaults to 0 when the query value is missing or not a number.
	/// </summary>
	protected int EnDownClassID = UrlOper.GetInt("EnDownClassID", 0);
	private HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    protected HeadMenuWebControls HeadMenuWebControls1;
    private HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected Label CatListTitle;
    protected HtmlTableRow Tr1;
    protected Label ClassParentName;
    protected HtmlTableRow TopTr;
    protected TextBox ClassName_Input;
    protected HtmlTableRow Tr2;
    protected TextBox ClassKey_Input;
    protected HtmlTableRow Tr4;
    protected TextBox ClassDescp_Input;
    protected HtmlTableRow Tr5;
    protected Button Button1;
    protected HtmlTableRow SubmitTr;
    protected TabOptionItem TabOptionItem1;
    protected TabOptionWebControls TabOptionWebControls1;

	protected void Page_Load(object sender, System.EventArgs e)
	{
        Admin_CSSOrJS();

		if(!Page.IsPostBack)
		{
			switch(CMD)
			{
				case "Delete":
                    // The delete permission is checked only in this branch, so viewing the form
                    // needs only update rights.
                    bllAdmin.CheckIsLogin("LJ0007", (int)PopedomType.Deletee);
					int deli = 0;
                    modelEnDownClass = bllEnDownClass.GetModel(EnDownClassID);
					if (modelEnDownClass != null)
					{
                        // Works like the list page's delete, but for one category.
                        string[] Deletepath = StringHelper.SplitString(modelEnDownClass.EnClassPath, ",");
                        int Deleteleaf = modelEnDownClass.EnClassLeaf.Value;
						string s1 = Deletepath[Deleteleaf];
                        SourceList<EnDownClass> list = bllEnDownClass.GetLikeList(s1);
						int delint=0;
						delint = list.Count;
                        bllEnDownClass.Delete(s1);
                        foreach (EnDownClass m in list)
                        {
                            bllEnDowns.Delete(m.ID);
                        }

						if(modelEnDownClass.EnClassParentId>0){
							DbSession.Default.Update<EnDownClass>(EnDownClass._.EnClassChildCount,
								                                   EnDownClass._.EnClassChildCount-1,
                                                                 EnDownClass._.ID == modelEnDownClass.EnClassParentId);
						}
						// deli is 0 before this add, so the threshold below comes out as the
						// stored order. Example: order 8 and 3 rows removed, so every row at order
						// 8 or above drops by 3.
						deli+=delint;
						//更新排序
                        DbSession.Default.Update<EnDownClass>(EnDownClass._.EnClassOrder, EnDownClass._.EnClassOrder - delint, EnDownClass._.EnClassOrder >= modelEnDownClass.EnClassOrder - deli + delint);
					}
					// The cache is cleared and the success message shown even when no category
					// matched the ID.
					bllEnDownClass.ClearCache();
                    BasicPage.AdminMsg(Result.Succeed, "删除成功！@en/Down/EnAdminDownClass.aspx|返回下载分类列表", PageType.Redirect);
					break;
				default:
                    bllAdmin.CheckIsLogin("LJ0007", (int)PopedomType.Update);
					header1.ButtonPopedom=PopedomType.Deletee;
                    // DelData is called in the browser with this page's Delete URL, so the delete
                    // runs as a fresh GET handled by the branch above.
                    header1.ButtonUrl = "DelData('?CMD=Delete&EnDownClassID=" + EnDownClassID + "')";
					header1.ButtonUrlType=UrlType.Url;
					header1.ButtonVisible=true;
					header1.ButtonName="分类";
					HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "EnAdminDownClass.aspx";
                    header2.ButtonUrlType = UrlType.Href;
					header2.ButtonVisible = true;
					header2.ButtonName="返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
					HeadMenuWebControls1.ButtonList.Add(header2);
				
					string CatListStr=string.Empty;
                    // Starts with a leading comma so each step builds a partial path such as ",1,"
                    // then ",1,5,", which GetModel looks up as a path.
                    string CatListUrl=",";
                    modelEnDownClass = bllEnDownClass.GetModel(EnDownClassID);
                    if (modelEnDownClass != null)
                    {
                        CatListStr = "<a href='EnAdminDownClass.aspx'>下载分类列表</a>>";
                        string[] path = StringHelper.SplitString( modelEnDownClass.EnClassPath,",");
						for(int i=0;i<path.Length;i++){
							if(!Utils.StrIsNullOrEmpty(path[i]))
							{
							    CatListUrl=CatListUrl+path[i]+",";
								EnDownClass catm=bllEnDownClass.GetModel(CatListUrl);
								if(catm!=null)
								{
								    CatListStr=CatListStr+"<a href='EnAddDownClass.aspx?EnDownClassId="+catm.ID+"'>"+HttpUtility.HtmlEncode(catm.EnClassName)+"</a>>";
								    // UBound (the length) minus 3 skips the trailing empty entry and the
								    // category itself, so the entry matched here is the direct
								    // parent.
								    if(i==(GALVATRAPage.UBound(path)-3))
								        ClassParentName.Text=HttpUtility.HtmlEncode(catm.EnClassName);
								}
							}
						}
                        // A top-level category has no parent entry, so its parent label is the
                        // list name.
                        if (modelEnDownClass.EnClassParentId == 0)
                        {
                            ClassParentName.Text="下载分类列表";
                        }

                        // Drops the trailing ">" separator; CatListStr is never empty here because
                        // it was set above.
                        CatListTitle.Text = CatListStr.Remove(CatListStr.Length - 1);
                        ClassName_Input.Text = modelEnDownClass.EnClassName;
                        ClassKey_Input.Text = modelEnDownClass.EnClassKey;
                        ClassDescp_Input.Text = modelEnDownClass.EnClassDescp;
                    }
					break;
			}
		}
	}

	/// <summary>
	/// The update permission is checked again on postback because Page_Load's branch runs only on
	/// the first load.
	/// </summary>
	protected void Button1_Click(object sender, EventArgs e)
	{	
        bllAdmin.CheckIsLogin("LJ0007", (int)PopedomType.Update);
		// Only name, key and description come from the form; Attach is called, then the ID from
		// the query is assigned before Save.
		modelEnDownClass = new EnDownClass();
	    modelEnDownClass.EnClassName = ClassName_Input.Text;
        modelEnDownClass.EnClassKey = ClassKey_Input.Text;
        modelEnDownClass.EnClassDescp = ClassDescp_Input.Text;
        modelEnDownClass.Attach();
        modelEnDownClass.ID = EnDownClassID;
        // A return above zero counts as success; otherwise the failure message is shown and the
        // cache is left alone.
        if (DbSession.Default.Save(modelEnDownClass) > 0)
        {
            bllEnDownClass.ClearCache();
            BasicPage.AdminMsg(Result.Succeed, "更新成功!@en/Down/EnAdminDownClass.aspx|返回下载分类列表", PageType.Redirect);
        }
        else
        {
            BasicPage.AdminMsg(Result.Failed, "更新失败！");
        }
    }
}
