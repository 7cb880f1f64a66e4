/*
 * Lets an administrator view and edit one role's per-page permissions. The page list comes from
 * the XML returned by GetPageConfig: each child element of its root is one page, its trimmed,
 * lowercased inner text is the page code and its name attribute is the label. The CMD and RoleId
 * query values pick the mode and the role. Page_Load builds the header buttons and role name, and
 * GetPageName renders one table row per page, as read-only icons in List mode or as checkboxes in
 * Edit mode. Button1_Click reads those checkboxes back and writes one AdminPremission row per
 * page, storing its rights in PValue as a sum of the flags 2, 4, 8 and 16.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using GALVATRA.Model;
using PRINOFEN.Web;
using GALVATRA.Common;
using System.Text;
using DataLayer.WebControls;
using System.Collections.Generic;
using DataLayer.Components;
using GALVATRA.Pager;
using MySoft.Data;


public partial class Admin_SysSetting_AdminUser_AdminPremissionManger : PRINOFEN.Web.AdminPage
{
    /// <summary>
    /// Business-layer and model objects are created per page instance; modelAdminRoles and
    /// modelAdminPremission are overwritten by Page_Load and Button1_Click rather than carried
    /// between them.
    /// </summary>
    GALVATRA_AdminRoles bllAdminRoles = new GALVATRA_AdminRoles();
    AdminRoles modelAdminRoles = new AdminRoles();
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    AdminPremission modelAdminPremission = new AdminPremission();
    GALVATRA_AdminPremission bllAdminPremission = new GALVATRA_AdminPremission();
    /// <summary>
    /// The two header button objects are filled differently per mode in Page_Load and then added to
    /// HeadMenuWebControls1.
    /// </summary>
    HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    /// <summary>
    /// CMD and RoleId are read in field initializers, so they are taken again on every request,
    /// postbacks included; Button1_Click and GetPageName rely on them matching the request that
    /// rendered the form.
    /// </summary>
    string CMD = GALVATRAPage.GetString("CMD");
    /// <summary>
    /// RoleId comes through TypeCon.StrToInt, and every query, update and insert below is keyed on
    /// it.
    /// </summary>
    int RoleId = TypeCon.StrToInt(GALVATRAPage.GetString("RoleId"));


    protected void Page_Load(object sender, EventArgs e)
    {
        // Stylesheet and script setup and the login and rights check run on every request, before
        // any mode-specific work.
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("lj0025", 8);
        // Header buttons and the role name are set only on the first request; on postback
        // Button1_Click does the work and ends with the result message.
        if (!Page.IsPostBack)
        {
            SourceList<AdminRoles> Role = bllAdminRoles.GetAllIlist();
            // Only "Edit" and "List" configure the page; any other CMD leaves the header empty and
            // the role name unset.
            switch (CMD)
            {
                case "Edit":
                    // Only Edit mode makes ButtonTr_End visible here; in List mode it keeps the
                    // visibility declared in markup.
                    ButtonTr_End.Visible = true;
                    header1.ButtonPopedom = PopedomType.List;
                    header1.ButtonUrl = "AdminRoleList.aspx";
                    header1.ButtonUrlType = UrlType.Href;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "角色资料";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    // In Edit mode the second button links back to List mode for the same role and
                    // carries no ButtonPopedom.
                    header2.ButtonUrl = "?CMD=List&RoleId=" + RoleId;
                    header2.ButtonUrlType = UrlType.Href;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    // A RoleId with no matching role leaves the label text unchanged instead of
                    // failing.
                    modelAdminRoles = bllAdminRoles.GetModel(RoleId);
                    if (modelAdminRoles != null)
                        RoleName_Txt.Text = modelAdminRoles.RoleName;
                    break;
                case "List":
                    header1.ButtonPopedom = PopedomType.List;
                    header1.ButtonUrl = "AdminRoleList.aspx";
                    header1.ButtonUrlType = UrlType.Href;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "角色资料";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    // In List mode the second button switches to Edit mode for the same role and
                    // is tagged with PopedomType.Edit.
                    header2.ButtonPopedom = PopedomType.Edit;
                    header2.ButtonUrl = "?CMD=Edit&RoleId=" + RoleId;
                    header2.ButtonUrlType = UrlType.Href;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "角色权限";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    modelAdminRoles = bllAdminRoles.GetModel(RoleId);
                    if (modelAdminRoles != null)
                        RoleName_Txt.Text = modelAdminRoles.RoleName;
                   break;
            }
        }
    }
    /// <summary>
    /// Saves the submitted checkboxes for every configured page. The role's existing rows are
    /// loaded once, before the loop, and searched for each page code; a match is updated in place,
    /// otherwise a new row is inserted.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // i records, per page, whether a matching row was found: 0 none, 1 updated, 2 the update
        // changed no rows. It is reset to 0 after each matched page so the next page starts clean.
        int i = 0;
        SourceList<AdminPremission> Premission = bllAdminPremission.GetList(RoleId);
        XmlDocument xmlDoc = bllAdminPremission.GetPageConfig();
        XmlNodeList XmlDocNode = xmlDoc.DocumentElement.ChildNodes;
        if (XmlDocNode.Count > 0)
        {
            foreach (XmlElement subNode in XmlDocNode)
            {
                string CodeValue = string.Empty;
                // All four checkboxes of a page share the name PageCode plus the code, so the
                // ticked values arrive together; they are split on commas and added up. Example:
                // ticking 2 and 8 gives "2,8", so PValue becomes 10. Nothing ticked leaves PValue
                // at 0, and that 0 is still saved.
                CodeValue = GALVATRAPage.GetString("PageCode" + subNode.InnerXml.Trim().ToLower());
                int PValue = 0;
                if (!Utils.StrIsNullOrEmpty(CodeValue))
                {
                    foreach (string SValue in StringHelper.SplitString(CodeValue, ","))
                    {
                        PValue = PValue + TypeCon.StrToInt(SValue);
                    }
                }
                // With no existing rows for the role, the else branch inserts every page directly
                // and skips the search.
                if (Premission.Count > 0)  //if premission page existing
                {
                    foreach (AdminPremission q in Premission)
                    {
                        // Codes are compared lowercased on both sides, and the break below means
                        // the first matching row is the one handled.
                        if (subNode.InnerXml.Trim().ToLower() == q.PageCode.ToLower())  //if premission page existing and page'code' is right 修改记录
                        {

                            // Only PValue is updated, filtered by role and by the lowercased
                            // config code; the cache is cleared only when at least one row
                            // changed.
                            if (DbSession.Default.Update<AdminPremission>(AdminPremission._.PValue, PValue, AdminPremission._.RoleID == RoleId & AdminPremission._.PageCode == subNode.InnerXml.Trim().ToLower()) > 0)
                            {
                                bllAdminPremission.ClearCache();
                                i = 1;
                            }
                            else
                            {
                                i = 2;   //fail
                            }
                            break;
                        }
                    }
                    // Both 1 and 2 mean a matching row existed, so only a page with no match gets
                    // a new row; here the cache is cleared without checking the save result.
                    if (i == 0)   //添加记录
                    {
                        modelAdminPremission = new AdminPremission();
                        modelAdminPremission.PValue = PValue;
                        modelAdminPremission.RoleID = RoleId;
                        modelAdminPremission.PageCode = subNode.InnerXml.Trim().ToLower();
                        DbSession.Default.Save<AdminPremission>(modelAdminPremission);
                        bllAdminPremission.ClearCache();
                    }
                    else
                    {
                        i = 0;
                    }

                }
                else
                {  //add
                    modelAdminPremission = new AdminPremission();
                    modelAdminPremission.PValue = PValue;
                    modelAdminPremission.RoleID = RoleId;
                    modelAdminPremission.PageCode = subNode.InnerXml.Trim().ToLower();
                    // In this branch the cache is cleared only when Save reports more than zero
                    // rows.
                    if (DbSession.Default.Save<AdminPremission>(modelAdminPremission) > 0)
                    {
                        bllAdminPremission.ClearCache();
                    }
                }
            }
        }
        // After the loop the admin message is shown, linking back to List mode for the same role.
        BasicPage.AdminMsg(1, "更新成功！@SysSetting/AdminUser/AdminPremissionManger.aspx?RoleID=" + RoleId + "&CMD=List|返回权限管理列表", 1);
    }

    /// <summary>
    /// Builds the permission table rows for the current RoleId from its stored AdminPremission
    /// rows.
    /// </summary>
    public string CreateTable()
    {
        return GetPageName(bllAdminPremission.GetList(RoleId));
    }
    /// <summary>
    /// Emits one row per configured page: a label cell, then in Edit or List mode four cells for
    /// the flags 2, 4, 8 and 16 in that order. Every child of the config root must be an element
    /// with a name attribute, since the foreach casts each node to XmlElement and the label reads
    /// the attribute's Value directly.
    /// </summary>
    public string GetPageName(SourceList<AdminPremission> list)
    {
        StringBuilder str = new StringBuilder();
        XmlDocument xmlDoc = bllAdminPremission.GetPageConfig();
        XmlNodeList XmlDocNode = xmlDoc.DocumentElement.ChildNodes;
        if (XmlDocNode.Count > 0)
        {
            foreach (XmlElement subNode in XmlDocNode)
            {
                str.AppendLine("<tr class=\"table_none\" align=\"center\">");
                str.AppendLine("<td align=\"left\">");
                str.AppendLine(subNode.Attributes["name"].Value + "</td>");
                // For any CMD other than Edit or List, only the label cell is written.
                switch (CMD)
                {
                    case "Edit":
                        if (list.Count > 0)
                        {
                            // i marks whether any stored row matched this page, so the four blank
                            // checkboxes are written only when none did.
                            int i = 0;
                            foreach (AdminPremission m in list)
                            {

                                if (subNode.InnerXml.Trim().ToLower() == m.PageCode.ToLower())
                                {
                                    i = 1;
                                    // Matched rows name their checkboxes from the stored PageCode,
                                    // while unmatched pages use the lowercased config code;
                                    // Button1_Click reads them back under the lowercased config
                                    // code.
                                    str.AppendLine("<td>");
                                    // Each list holds exactly the values from 2 to 30 that include
                                    // this flag, so the four tests read PValue as a sum of 2, 4, 8
                                    // and 16. Example: PValue 10 checks boxes 2 and 8 and leaves 4
                                    // and 16 clear; 0, odd values and anything above 30 check
                                    // none.
                                    if (m.PValue == 2 || m.PValue == 6 || m.PValue == 10 || m.PValue == 14 || m.PValue == 18 || m.PValue == 22 || m.PValue == 26 || m.PValue == 30)
                                    { str.AppendLine("<input type=checkbox id='PageCode" + m.PageCode + "' name='PageCode" + m.PageCode + "' value=2 checked >"); }
                                    else
                                    { str.AppendLine("<input type=checkbox id='PageCode" + m.PageCode + "' name='PageCode" + m.PageCode + "' value=2  >"); }
                                    str.AppendLine("</td>");
                                    str.AppendLine("<td>");
                                    if (m.PValue == 4 || m.PValue == 6 || m.PValue == 12 || m.PValue == 14 || m.PValue == 20 || m.PValue == 22 || m.PValue == 28 || m.PValue == 30)
                                    { str.AppendLine("<input type=checkbox id='PageCode" + m.PageCode + "' name='PageCode" + m.PageCode + "' value=4 checked >"); }
                                    else
                                    { str.AppendLine("<input type=checkbox id='PageCode" + m.PageCode + "' name='PageCode" + m.PageCode + "' value=4  >"); }
                                    str.AppendLine("</td>");
                                    str.AppendLine("<td>");
                                    if (m.PValue == 8 || m.PValue == 10 || m.PValue == 12 || m.PValue == 14 || m.PValue == 24 || m.PValue == 26 || m.PValue == 28 || m.PValue == 30)
                                    { str.AppendLine("<input type=checkbox id='PageCode" + m.PageCode + "' name='PageCode" + m.PageCode + "' value=8 checked >"); }
                                    else
                                    { str.AppendLine("<input type=checkbox id='PageCode" + m.PageCode + "' name='PageCode" + m.PageCode + "' value=8  >"); }
                                    str.AppendLine("</td>");
                                    str.AppendLine("<td>");
                                    if (m.PValue == 16 || m.PValue == 18 || m.PValue == 20 || m.PValue == 22 || m.PValue == 24 || m.PValue == 26 || m.PValue == 28 || m.PValue == 30)
                                    { str.AppendLine("<input type=checkbox id='PageCode" + m.PageCode + "' name='PageCode" + m.PageCode + "' value=16 checked >"); }
                                    else
                                    { str.AppendLine("<input type=checkbox id='PageCode" + m.PageCode + "' name='PageCode" + m.PageCode + "' value=16  >"); }
                                    str.AppendLine("</td>");
                                }
                            }
                            // After a match i is reset; otherwise four unticked boxes are written
                            // so the row still gets its four cells.
                            if (i == 1)
                            {
                                i = 0;
                            }
                            else
                            {
                                str.AppendLine("<td>");
                                str.AppendLine("<input type=checkbox id='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' name='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' value=2  >");
                                str.AppendLine("</td>");
                                str.AppendLine("<td>");
                                str.AppendLine("<input type=checkbox id='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' name='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' value=4  >");
                                str.AppendLine("</td>");
                                str.AppendLine("<td>");
                                str.AppendLine("<input type=checkbox id='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' name='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' value=8  >");
                                str.AppendLine("</td>");
                                str.AppendLine("<td>");
                                str.AppendLine("<input type=checkbox id='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' name='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' value=16  >");
                                str.AppendLine("</td>");
                            }
                        }
                        else
                        {
                            // With no stored rows at all for the role, every page gets four
                            // unticked boxes.
                            str.AppendLine("<td>");
                            str.AppendLine("<input type=checkbox id='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' name='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' value=2  >");
                            str.AppendLine("</td>");
                            str.AppendLine("<td>");
                            str.AppendLine("<input type=checkbox id='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' name='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' value=4  >");
                            str.AppendLine("</td>");
                            str.AppendLine("<td>");
                            str.AppendLine("<input type=checkbox id='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' name='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' value=8  >");
                            str.AppendLine("</td>");
                            str.AppendLine("<td>");
                            str.AppendLine("<input type=checkbox id='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' name='PageCode" + GALVATRAPage.Trim(subNode.InnerXml).ToLower() + "' value=16  >");
                            str.AppendLine("</td>");
                        }
                        break;
                    case "List":
                       
                        // List mode follows the same matching as Edit mode but shows ok.gif for a
                        // set flag and wrong.gif otherwise, with no form fields.
                        if (list.Count > 0)
                        {
                            int i = 0;
                            foreach (AdminPremission m in list)
                            {

                                if (subNode.InnerXml.Trim().ToLower() == m.PageCode.ToLower())
                                {
                                    i = 1;
                                    str.AppendLine("<td>");
                                    // These are the same flag lists as in Edit mode; a change to
                                    // the flag set has to be made in both switch cases and in the
                                    // checkbox values.
                                    if (m.PValue == 2 || m.PValue == 6 || m.PValue == 10 || m.PValue == 14 || m.PValue == 18 || m.PValue == 22 || m.PValue == 26 || m.PValue == 30)
                                    { str.AppendLine("<img src='../../images/ok.gif'>"); }
                                    else
                                    { str.AppendLine("<img src='../../images/wrong.gif'>"); }
                                    str.AppendLine("</td>");
                                    str.AppendLine("<td>");
                                    if (m.PValue == 4 || m.PValue == 6 || m.PValue == 12 || m.PValue == 14 || m.PValue == 20 || m.PValue == 22 || m.PValue == 28 || m.PValue == 30)
                                    { str.AppendLine("<img src='../../images/ok.gif'>"); }
                                    else
                                    { str.AppendLine("<img src='../../images/wrong.gif'>"); }
                                    str.AppendLine("</td>");
                                    str.AppendLine("<td>");
                                    if (m.PValue == 8 || m.PValue == 10 || m.PValue == 12 || m.PValue == 14 || m.PValue == 24 || m.PValue == 26 || m.PValue == 28 || m.PValue == 30)
                                    { str.AppendLine("<img src='../../images/ok.gif'>"); }
                                    else
                                    { str.AppendLine("<img src='../../images/wrong.gif'>"); }
                                    str.AppendLine("</td>");
                                    str.AppendLine("<td>");
                                    if (m.PValue == 16 || m.PValue == 18 || m.PValue == 20 || m.PValue == 22 || m.PValue == 24 || m.PValue == 26 || m.PValue == 28 || m.PValue == 30)
                                    { str.AppendLine("<img src='../../images/ok.gif'>"); }
                                    else
                                    { str.AppendLine("<img src='../../images/wrong.gif'>"); }
                                    str.AppendLine("</td>");
                                }
                            }
                            if (i == 1)
                            {
                                i = 0;
                                
                            }
                            else
                            {
                                // A page with no stored row shows all four flags as not granted.
                                str.AppendLine("<td>");
                                str.AppendLine("<img src='../../images/wrong.gif'>");
                                str.AppendLine("</td>");
                                str.AppendLine("<td>");
                                str.AppendLine("<img src='../../images/wrong.gif'>");
                                str.AppendLine("</td>");
                                str.AppendLine("<td>");
                                str.AppendLine("<img src='../../images/wrong.gif'>");
                                str.AppendLine("</td>");
                                str.AppendLine("<td>");
                                str.AppendLine("<img src='../../images/wrong.gif'>");
                                str.AppendLine("</td>");
                               
                            }
                        }
                        else
                        {
                            // With no rows for the role, every flag on every page shows as not
                            // granted.
                            str.AppendLine("<td>");
                            str.AppendLine("<img src='../../images/wrong.gif'>");
                            str.AppendLine("</td>");
                            str.AppendLine("<td>");
                            str.AppendLine("<img src='../../images/wrong.gif'>");
                            str.AppendLine("</td>");
                            str.AppendLine("<td>");
                            str.AppendLine("<img src='../../images/wrong.gif'>");
                            str.AppendLine("</td>");
                            str.AppendLine("<td>");
                            str.AppendLine("<img src='../../images/wrong.gif'>");
                            str.AppendLine("</td>");
                        }
                        break;
                    default:
                        break;
                   
                }
               
               
            }
            
        }
        // An empty config root yields an empty string.
        return str.ToString();
    }

}
