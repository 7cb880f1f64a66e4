/*
 * Runs an admin page that creates, edits, shows and deletes one product record along with its
 * per-role prices. Page_Load fills the form only on the first request, choosing by the CMD value:
 * delete the product, fill defaults for a new one, or load the stored product for Edit and for the
 * read-only List view. Role checkboxes, per-role price inputs and attribute rows are built as raw
 * HTML strings in Literal controls. Button1_Click reads the posted form, including the plain HTML
 * fields named checkbox1, proAttN, proAttValueN and upricen, into a fresh Products model, inserts
 * or updates it, and writes RolesPrice rows. The two methods share these formats: roles as a
 * comma-wrapped id list, attributes as two parallel strings with "§" after each entry, and the
 * attribute row count in Num.
 */
using System;
using System.Collections.Generic;
using System.Web.Security;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using DataLayer.Components;
using DataLayer.WebControls;
using GALVATRA.Common;
using GALVATRA.Pager;
using PRINOFEN.Web;
using GALVATRA.Model;
using MySoft.Data;

/// <summary>
/// Page class on PRINOFEN.Web.AdminPage. The protected control fields below pair with controls of
/// the same ID in the page markup, and the business and model objects after them are created anew
/// for each request.
/// </summary>
public class Admin_zh_Products_AdminProManager : PRINOFEN.Web.AdminPage
{
    protected DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    /// <summary>
    /// Holds the selected class id that Button1_Click parses and uses to fetch ClassPath.
    /// ProClassId_Input only shows the name that ReturnClassName gives for that id.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField HFProClassId;
    protected System.Web.UI.WebControls.TextBox ProClassId_Input;
    protected System.Web.UI.WebControls.TextBox ProShortName_Input;
    protected System.Web.UI.WebControls.TextBox ProNum_Input;
    protected System.Web.UI.WebControls.TextBox ProGuChun_Input;
    protected System.Web.UI.WebControls.CheckBox ProIsUp_Input;
    protected System.Web.UI.WebControls.CheckBox ProIsRec_Input;
    protected System.Web.UI.WebControls.CheckBox ProIsNew_Input;
    protected System.Web.UI.WebControls.TextBox ProLookCount_Input;
    protected System.Web.UI.WebControls.TextBox ProSortOrder_Input;
    /// <summary>
    /// Receives raw checkbox HTML: the anonymous entry with value 0, then one box per role. All
    /// boxes share the name checkbox1, so the browser posts every checked value under that one
    /// name.
    /// </summary>
    protected System.Web.UI.WebControls.Literal LiProRole;
    /// <summary>
    /// Number of attribute rows written into aspLit. On save it decides how many proAttN and
    /// proAttValueN fields Button1_Click reads, so rows numbered above it are not stored.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox Num;
    /// <summary>
    /// Gets the attribute rows that the Edit and List branches build from ProAttName and
    /// ProAttValue.
    /// </summary>
    protected System.Web.UI.WebControls.Literal aspLit;
    protected System.Web.UI.WebControls.TextBox ProAddDate_Input;
    /// <summary>
    /// The FCKeditor controls carry the HTML fields ProJianJie, ProContent, ProFeatures and
    /// ProTechnical, read and written through their Value property.
    /// </summary>
    protected FredCK.FCKeditorV2.FCKeditor ProJianJie_Input;
    protected FredCK.FCKeditorV2.FCKeditor ProContent_Input;
    protected DataLayer.WebControls.TabOptionItem TabOptionItem1;
    protected System.Web.UI.WebControls.TextBox ProPrice_Input;
    protected System.Web.UI.WebControls.TextBox ProPPice_Input;
    /// <summary>
    /// Gets a table of text inputs named uprice plus the role id, one per role. Button1_Click reads
    /// these by the same names to store per-role prices.
    /// </summary>
    protected System.Web.UI.WebControls.Literal LiUR;
    protected DataLayer.WebControls.TabOptionItem TabOptionItem6;
    protected System.Web.UI.WebControls.TextBox ProBigPic_Value;
    protected System.Web.UI.HtmlControls.HtmlInputButton Buttonb;
    /// <summary>
    /// Carries ProZoomSPic as plain text, copied unchanged between the model and the form.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txtProAllOtherPhotoUrl;
    protected System.Web.UI.WebControls.TextBox ProIndexPic_Value;
    protected System.Web.UI.HtmlControls.HtmlInputButton Buttonbb;
    protected DataLayer.WebControls.TabOptionItem TabOptionItem2;
    protected System.Web.UI.WebControls.TextBox ProKey_Input;
    protected System.Web.UI.WebControls.TextBox ProDescp_Input;
    protected DataLayer.WebControls.TabOptionItem TabOptionItem5;
    protected FredCK.FCKeditorV2.FCKeditor ProFeatures_Input;
    protected FredCK.FCKeditorV2.FCKeditor ProTechnicalparameters_Input;
    protected DataLayer.WebControls.TabOptionItem TabOptionItem3;
    protected DataLayer.WebControls.TabOptionWebControls TabOptionWebControls1;
    protected System.Web.UI.WebControls.Button Button1;
    /// <summary>
    /// Table around the submit control. The List branch hides it, so that view offers no save.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlTable PostButton;

    /// <summary>
    /// Business objects and models. modelProducts is replaced in Page_Load and Button1_Click, and
    /// modelRolesPrice is overwritten once per role inside the role loops.
    /// </summary>
    protected PRINOFEN.Web.GALVATRA_ProClass bllProClass = new GALVATRA_ProClass();
    protected GALVATRA.Model.ProClass modelProClass = new GALVATRA.Model.ProClass();
    protected PRINOFEN.Web.GALVATRA_Products bllProducts = new GALVATRA_Products();
    protected GALVATRA.Model.Products modelProducts = new GALVATRA.Model.Products();
    protected GALVATRA.Model.Roles modelRoles = new GALVATRA.Model.Roles();
    protected PRINOFEN.Web.GALVATRA_Roles bllRoles = new GALVATRA_Roles();
    protected PRINOFEN.Web.GALVATRA_RolesPrice bllRolesPrice = new GALVATRA_RolesPrice();
    protected GALVATRA.Model.RolesPrice modelRolesPrice = new RolesPrice();
    /// <summary>
    /// Set once when the page object is built, on the first request and on postback alike.
    /// Page_Load acts on Delete, New, Edit and List, and Button1_Click acts on New and Edit. Any
    /// other value leaves the form unfilled and makes the button do nothing.
    /// </summary>
    protected string CMD = GALVATRA.Pager.GALVATRAPage.GetString("CMD");
    /// <summary>
    /// Product key used by Delete, Edit, List and the update save, with 0 passed as GetInt's
    /// default. After a successful New save it is replaced by the inserted row's ID so the result
    /// links point at the new product.
    /// </summary>
    protected int ProId = GALVATRA.Common.UrlOper.GetInt("ProId", 0);
    /// <summary>
    /// Toolbar button descriptions, added to HeadMenuWebControls1 only in the Edit and List
    /// branches.
    /// </summary>
    protected DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // The form is filled only on the first request. On postback the posted control values must
        // survive for Button1_Click; running this again would put stored data back over the user's
        // edits first.
        if (!Page.IsPostBack)
        {
            // Each branch calls CheckIsLogin("LJ0013", n) before doing any work, with n = 16 for
            // Delete, 4 for New, 8 for Edit and 2 for List. Button1_Click repeats 4 and 8 for its
            // matching saves.
            switch (CMD)
            {
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0013", 16);
                    // Delete takes the id as text, and a count above zero counts as success. The
                    // AdminMsg text puts a message before "@" and url|label link pairs after it.
                    if (bllProducts.Delete(ProId.ToString()) > 0)
                    {
                        PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@zh/Products/Pro.aspx|返回产品列表", 1);
                    }
                    else
                    {
                        PRINOFEN.Web.BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "New":
                    {
                        bllAdmin.CheckIsLogin("LJ0013", 4);
                        // The new product number is "P-", then the year, then month, day, hour,
                        // minute and second each passed through IntParser.Add0, then the last
                        // digit of the second again, then up to five leading characters of the
                        // millisecond. Millisecond runs from 0 to 999, so its text has at most
                        // three characters and is taken whole. The number depends only on the
                        // clock.
                        ProNum_Input.Text = "P-" + DateTime.Now.Year.ToString()
                            + GALVATRA.Common.IntParser.Add0(DateTime.Now.Month.ToString())
                            + GALVATRA.Common.IntParser.Add0(DateTime.Now.Day.ToString())
                            + GALVATRA.Common.IntParser.Add0(DateTime.Now.Hour.ToString())
                            + GALVATRA.Common.IntParser.Add0(DateTime.Now.Minute.ToString())
                            + GALVATRA.Common.IntParser.Add0(DateTime.Now.Second.ToString())
                            + GALVATRA.Pager.GALVATRAPage.Right(DateTime.Now.Second.ToString(), 1)
                            + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5);
                        // Defaults for a new product: ProIsUp and ProIsNew are checked, ProIsRec
                        // stays unchecked, and counters and sort order start at 0.
                        ProGuChun_Input.Text = "0";
                        ProIsUp_Input.Checked = true;
                        ProIsNew_Input.Checked = true;
                        ProLookCount_Input.Text = "0";
                        ProSortOrder_Input.Text = "0";
                        // The anonymous entry (value 0) starts checked. It is assigned with =, so
                        // the role boxes added in the loop come after it.
                        LiProRole.Text = "<input type='checkbox' name='checkbox1' id='checkbox1' value='0' checked />匿名用户";

                        // Opens the price table. Each role adds one row with 0.00, and the table
                        // is closed after the loop.
                        LiUR.Text += "<table>";
                        SourceList<GALVATRA.Model.Roles> userRoles = bllRoles.GetAllIlist();
                        foreach (GALVATRA.Model.Roles role in userRoles)
                        {
                            // For a new product every role box starts unchecked and every price
                            // input starts at 0.00.
                            LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + role.ID  + "' />" + role.RoleName; 
                            LiUR.Text += "<tr><td><input name=\"uprice" + role.ID + "\" id=\"uprice" + role.ID + "\"  value=\"0.00\"/>" + role.RoleName + "</td></tr>";
                           
                        }
                        // No attribute rows for a new product, so Button1_Click reads no proAtt
                        // fields unless Num is raised on the page.
                        Num.Text = "0"; 
                        // Uses the same FormatDate argument as the Edit and List branches.
                        // Button1_Click parses this text back with CDate.
                        ProAddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(DateTime.Now, 0);
                        ProPrice_Input.Text = "0.00";
                        ProPPice_Input.Text = "0.00";
                       
                        LiUR.Text += "</table>";
                        // Picture paths start empty. On save, ProSmallPic is derived from
                        // ProBigPic_Value.
                        ProBigPic_Value.Text = "";
                        ProIndexPic_Value.Text = "";
                    }
                    break;
                case "Edit":
                    {
                        bllAdmin.CheckIsLogin("LJ0013", 8);

                        // Edit toolbar: a Delete button that runs DelData on the client with this
                        // ProId's Delete URL, and a back link to the List view of the same
                        // product.
                        header1.ButtonPopedom = DataLayer.Components.PopedomType.Delete;
                        header1.ButtonUrl = "DelData('?CMD=Delete&ProId=" + ProId + "')";
                        header1.ButtonUrlType = DataLayer.Components.UrlType.OnClick;
                        header1.ButtonVisible = true;
                        header1.ButtonName = "产品";
                        HeadMenuWebControls1.ButtonList.Add(header1);
                        header2.ButtonUrl = "?CMD=List&ProId=" + ProId;
                        header2.ButtonUrlType = DataLayer.Components.UrlType.URLLink;
                        header2.ButtonVisible = true;
                        header2.ButtonName = "返回";
                        header2.ButtonIcon = "../../images/ICON/back.gif";
                        HeadMenuWebControls1.ButtonList.Add(header2);

                        // When GetModel returns null, the whole fill is skipped and the form stays
                        // empty with no message.
                        modelProducts = bllProducts.GetModel(ProId);
                        if (modelProducts != null)
                        {

                            HFProClassId.Value = modelProducts.ProClassId.ToString();
                            ProClassId_Input.Text = bllProClass.ReturnClassName(modelProducts.ProClassId);
                            ProShortName_Input.Text = modelProducts.ProShortName;
                            ProNum_Input.Text = modelProducts.ProNum;
                            ProGuChun_Input.Text = modelProducts.ProGuChun.ToString();
                            if (modelProducts.ProIsUp == 1) { ProIsUp_Input.Checked = true; }
                            else { ProIsUp_Input.Checked = false; }
                            if (modelProducts.ProIsRec == 1) { ProIsRec_Input.Checked = true; }
                            else { ProIsRec_Input.Checked = false; }
                            if (modelProducts.ProIsNew == 1) { ProIsNew_Input.Checked = true; }
                            else { ProIsNew_Input.Checked = false; }
                            ProLookCount_Input.Text = modelProducts.ProLookCount.ToString();
                            ProSortOrder_Input.Text = modelProducts.ProSortOrder.ToString();

                            // ProRole is stored wrapped in commas, for example ",0,3,5,".
                            // Searching for ",0," therefore matches id 0 only as a whole entry, so
                            // a stored ",10," does not match.
                            if (modelProducts.ProRole.IndexOf(",0,")!=-1)
                            {
                                LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0' checked />匿名用户";
                            }
                            else
                            {
                                LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0'/>匿名用户";
                            }

                           // Splits the role list. The loop below starts at k = 1 and so skips the
                           // first element, which in the comma-led format is whatever comes before
                           // the first comma.
                           string[] roleId = GALVATRA.Common.StringHelper.SplitString(modelProducts.ProRole, ",");
                            LiUR.Text += "<table>";
                            SourceList<GALVATRA.Model.Roles> userRoles = bllRoles.GetAllIlist();
                            foreach (GALVATRA.Model.Roles role in userRoles)
                            {
                                // i records whether this role was found in ProRole: 1 means a
                                // checked box was added, and 0 means an unchecked one is added
                                // after the loop. For example, ProRole ",0,3," with roles 3 and 4
                                // gives box 3 checked and box 4 unchecked.
                                int i=0;
                                for (int k = 1; k < roleId.Length; k++)
                                {
                                    if (role.ID.ToString() == roleId[k])
                                    {
                                        LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + role.ID + "' checked />" + role.RoleName; 
                                        i = 1;
                                        break;
                                    }
                                }
                                if (i == 0)
                                {
                                    LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + role.ID + "' />" + role.RoleName; 
                                }
                                // One lookup per role, passing 1, the same value Button1_Click
                                // writes as RolesPrice.Language. With no row the input shows 0.00;
                                // a found price is formatted with "f2", so 12.5 shows as 12.50.
                                modelRolesPrice = bllRolesPrice.GetModel(ProId, 1, role.ID);
                                if (modelRolesPrice != null) 
                                {
                                    LiUR.Text += "<tr><td><input name=\"uprice" + role.ID + "\" id=\"uprice" + role.ID + "\"  value=\"" + GALVATRA.Common.TypeCon.CDecimal(modelRolesPrice.Price).ToString("f2") + "\"/>" + role.RoleName + "</td></tr>";
                                }
                                else
                                {
                                    LiUR.Text += "<tr><td><input name=\"uprice" + role.ID + "\" id=\"uprice" + role.ID + "\"  value=\"0.00\"/>" + role.RoleName + "</td></tr>";
                                }

                            }
                            LiUR.Text += "</table>";
                            
                            // Names and values are stored as two strings with "§" after every
                            // entry, written together by Button1_Click. Entry i of one belongs to
                            // entry i of the other, which is why proArrAV is indexed with the same
                            // i.
                            StringBuilder strbAttr = new StringBuilder();
                            string proAttributeName = modelProducts.ProAttName; //标题
                            string proAttributeValue = modelProducts.ProAttValue;    //内容
                            string[] proArrAN = GALVATRA.Common.StringHelper.SplitString(proAttributeName, "§");
                            string[] proArrAV = GALVATRA.Common.StringHelper.SplitString(proAttributeValue, "§");
                            if (proArrAN.Length > 0)
                            {
                                // Num gets the number of split names so a later save reads back
                                // the same rows. Rows are numbered from 1 (proAtt1, proAttValue1)
                                // to match the loop in Button1_Click.
                                Num.Text = proArrAN.Length.ToString();
                                for (int i = 0; i < proArrAN.Length; i++)
                                {
                                    int j = i + 1;
                                    // Names and values are HTML-encoded before they go inside the
                                    // single-quoted value attributes.
                                    strbAttr.AppendLine("属性：<input type='text' id='proAtt" + j + "' name='proAtt" + j + "' value='" + HttpUtility.HtmlEncode(proArrAN[i]) + "'/>" + "值：<input type='text' id='proAttValue" + j + "' name='proAttValue" + j + "' value='" + HttpUtility.HtmlEncode(proArrAV[i]) + "'/>" + "<br/>");
                                }
                            }
                            aspLit.Text = strbAttr.ToString();
                            ProAddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(modelProducts.ProAddDate.Value, 0);
                            ProContent_Input.Value = modelProducts.ProContent;
                            ProFeatures_Input.Value = modelProducts.ProFeatures;
                            ProTechnicalparameters_Input.Value = modelProducts.ProTechnical;
                            ProJianJie_Input.Value = modelProducts.ProJianJie;
                            // Both prices go through CDecimal and are shown with two decimals.
                            ProPrice_Input.Text = GALVATRA.Common.TypeCon.CDecimal(modelProducts.ProPrice).ToString("f2");
                            ProPPice_Input.Text = GALVATRA.Common.TypeCon.CDecimal(modelProducts.ProPPice).ToString("f2");
                            ProBigPic_Value.Text = modelProducts.ProBigPic;
                            txtProAllOtherPhotoUrl.Text = modelProducts.ProZoomSPic;
                            ProIndexPic_Value.Text = modelProducts.ProIndexPic;
                            ProKey_Input.Text = modelProducts.ProKey;
                            ProDescp_Input.Text = modelProducts.ProDescp;
                        }
                    }
                    break;
                case "List":
                    {
                        bllAdmin.CheckIsLogin("LJ0013", 2);
                        // List is the read-only view: PostButton is hidden and the only toolbar
                        // entry links to Edit. The fill below repeats the Edit branch step for
                        // step, so a change to one needs the same change in the other.
                        PostButton.Visible = false;

                        header2.ButtonPopedom = DataLayer.Components.PopedomType.Modify;
                        header2.ButtonUrl = "?CMD=Edit&ProId=" + ProId;
                        header2.ButtonUrlType = DataLayer.Components.UrlType.URLLink;
                        header2.ButtonVisible = true;
                        header2.ButtonName = "产品";
                        HeadMenuWebControls1.ButtonList.Add(header2);
                        modelProducts = bllProducts.GetModel(ProId);
                        if (modelProducts != null)
                        {
                            HFProClassId.Value = modelProducts.ProClassId.ToString();
                            ProClassId_Input.Text = bllProClass.ReturnClassName(modelProducts.ProClassId);
                            ProShortName_Input.Text = modelProducts.ProShortName;
                            ProNum_Input.Text = modelProducts.ProNum;
                            ProGuChun_Input.Text = modelProducts.ProGuChun.ToString();
                            if (modelProducts.ProIsUp == 1) { ProIsUp_Input.Checked = true; }
                            else { ProIsUp_Input.Checked = false; }
                            if (modelProducts.ProIsRec == 1) { ProIsRec_Input.Checked = true; }
                            else { ProIsRec_Input.Checked = false; }
                            if (modelProducts.ProIsNew == 1) { ProIsNew_Input.Checked = true; }
                            else { ProIsNew_Input.Checked = false; }
                            ProLookCount_Input.Text = modelProducts.ProLookCount.ToString();
                            ProSortOrder_Input.Text = modelProducts.ProSortOrder.ToString();

                            if (modelProducts.ProRole.IndexOf(",0,") != -1)
                            {
                                LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0' checked />匿名用户";
                            }
                            else
                            {
                                LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0'/>匿名用户";
                            }
                            
                            string[] roleId = GALVATRA.Common.StringHelper.SplitString(modelProducts.ProRole, ",");
                            LiUR.Text += "<table>";
                            SourceList<GALVATRA.Model.Roles> userRoles = bllRoles.GetAllIlist();
                            foreach (GALVATRA.Model.Roles role in userRoles)
                            {
                                int i = 0;
                                for (int k = 1; k < roleId.Length; k++)
                                {
                                    if (role.ID.ToString() == roleId[k])
                                    {
                                        LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + role.ID + "' checked />" + role.RoleName; 
                                        i = 1;
                                        break;
                                    }
                                }
                                if (i == 0)
                                {
                                    LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + role.ID + "' />" + role.RoleName;
                                }
                                modelRolesPrice = bllRolesPrice.GetModel(ProId, 1, role.ID);
                                if (modelRolesPrice != null)
                                {
                                    LiUR.Text += "<tr><td><input name=\"uprice" + role.ID + "\" id=\"uprice" + role.ID + "\"  value=\"" + GALVATRA.Common.TypeCon.CDecimal(modelRolesPrice.Price).ToString("f2") + "\"/>" + role.RoleName + "</td></tr>";
                                }
                                else
                                {
                                    LiUR.Text += "<tr><td><input name=\"uprice" + role.ID + "\" id=\"uprice" + role.ID + "\"  value=\"0.00\"/>" + role.RoleName + "</td></tr>";
                                }
                            }
                            LiUR.Text += "</table>";

                            StringBuilder strbAttr = new StringBuilder();
                            string proAttributeName = modelProducts.ProAttName; //标题
                            string proAttributeValue = modelProducts.ProAttValue;    //内容
                            string[] proArrAN = GALVATRA.Common.StringHelper.SplitString(proAttributeName, "§");
                            string[] proArrAV = GALVATRA.Common.StringHelper.SplitString(proAttributeValue, "§");
                            if (proArrAN.Length > 0)
                            {
                                Num.Text = proArrAN.Length.ToString();
                                for (int i = 0; i < proArrAN.Length; i++)
                                {
                                    int j = i + 1;
                                    strbAttr.AppendLine("属性：<input type='text' id='proAtt" + j + "' name='proAtt" + j + "' value='" + HttpUtility.HtmlEncode(proArrAN[i]) + "'/>" + "值：<input type='text' id='proAttValue" + j + "' name='proAttValue" + j + "' value='" + HttpUtility.HtmlEncode(proArrAV[i]) + "'/>" + "<br/>");
                                }
                            }
                            aspLit.Text = strbAttr.ToString();
                            ProAddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(modelProducts.ProAddDate.Value, 0);
                            ProContent_Input.Value = modelProducts.ProContent;
                            ProFeatures_Input.Value = modelProducts.ProFeatures;
                            ProTechnicalparameters_Input.Value = modelProducts.ProTechnical;
                            ProJianJie_Input.Value = modelProducts.ProJianJie;
                            ProPrice_Input.Text = GALVATRA.Common.TypeCon.CDecimal(modelProducts.ProPrice).ToString("f2");
                            ProPPice_Input.Text = GALVATRA.Common.TypeCon.CDecimal(modelProducts.ProPPice).ToString("f2");
                            ProBigPic_Value.Text = modelProducts.ProBigPic;
                            txtProAllOtherPhotoUrl.Text = modelProducts.ProZoomSPic;
                            ProIndexPic_Value.Text = modelProducts.ProIndexPic;
                            ProKey_Input.Text = modelProducts.ProKey;
                            ProDescp_Input.Text = modelProducts.ProDescp;
                        }
                    }
                    break; 
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // A fresh model is built from the form on every click, so it holds only what this method
        // sets and not what is stored for the product.
        modelProducts = new GALVATRA.Model.Products();
        // CMD still comes from the request on postback, so the same page address chooses between
        // insert and update.
        switch (CMD)
        {
            case "New":
                {
                    bllAdmin.CheckIsLogin("LJ0013", 4);
                    // An empty class id shows a message. Nothing in this method returns after that
                    // call, so whether the next lines run depends on AdminMsg.
                    if (GALVATRA.Common.Utils.StrIsNullOrEmpty(HFProClassId.Value)) { PRINOFEN.Web.BasicPage.AdminMsg(0, "请选择分类！"); }
                    modelProducts.ProClassId = GALVATRA.Common.TypeCon.StrToInt(HFProClassId.Value);
                    // The product keeps its class path, copied from the class record, alongside
                    // the class id.
                    modelProducts.ProClassPath = bllProClass.GetModel(GALVATRA.Common.TypeCon.StrToInt(HFProClassId.Value)).ClassPath;
                    modelProducts.ProShortName = ProShortName_Input.Text;
                    modelProducts.ProNum = ProNum_Input.Text;
                    modelProducts.ProGuChun = GALVATRA.Common.TypeCon.StrToInt(ProGuChun_Input.Text);
                    if (ProIsUp_Input.Checked) { modelProducts.ProIsUp = 1; }
                    else { modelProducts.ProIsUp = 0; }
                    if (ProIsRec_Input.Checked) { modelProducts.ProIsRec = 1; }
                    else { modelProducts.ProIsRec = 0; }
                    if (ProIsNew_Input.Checked) { modelProducts.ProIsNew = 1; }
                    else { modelProducts.ProIsNew = 0; }
                    modelProducts.ProLookCount = GALVATRA.Common.TypeCon.StrToInt(ProLookCount_Input.Text);
                    modelProducts.ProSortOrder = GALVATRA.Common.TypeCon.StrToInt(ProSortOrder_Input.Text);

                    // The checked boxes share the name checkbox1, so their values arrive as one
                    // comma-separated value. Wrapping it in commas gives the ",0,3," form that the
                    // Edit and List branches search. If GetString returns empty text, the result
                    // is ",,".
                    modelProducts.ProRole = "," + GALVATRA.Pager.GALVATRAPage.GetString("checkbox1") + ",";
                   
                    string atts = "";
                    string attsValue = "";
                    // Reads rows 1 through Num inclusive. A row with an empty name is skipped
                    // together with its value, which keeps both lists in step. For example, Num 3
                    // with names Color, empty, Size and values Red, x, L gives "Color§Size§" and
                    // "Red§L§".
                    if (GALVATRA.Common.TypeCon.StrToInt(Num.Text) != 0)
                    {
                        for (int i = 1; i < GALVATRA.Common.TypeCon.StrToInt(Num.Text) + 1; i++)
                        {
                            string att = GALVATRA.Pager.GALVATRAPage.GetString("proAtt" + i.ToString());
                            string attValue = GALVATRA.Pager.GALVATRAPage.GetString("proAttValue" + i.ToString());
                            if (!GALVATRA.Common.Utils.StrIsNullOrEmpty(att))
                            {
                                atts += att + "§";
                                attsValue += attValue + "§";
                            }
                        }
                    }

                    modelProducts.ProAttName = atts;
                    modelProducts.ProAttValue = attsValue;
                    // Date and prices are parsed back from text with CDate and CDecimal, the
                    // reverse of the formatting Page_Load applies.
                    modelProducts.ProAddDate = GALVATRA.Common.TypeCon.CDate(ProAddDate_Input.Text);
                    modelProducts.ProContent = ProContent_Input.Value;
                    modelProducts.ProTechnical = ProTechnicalparameters_Input.Value;
                    modelProducts.ProFeatures = ProFeatures_Input.Value;
                    modelProducts.ProJianJie = ProJianJie_Input.Value;
                    modelProducts.ProPrice = GALVATRA.Common.TypeCon.CDecimal(ProPrice_Input.Text);
                    modelProducts.ProPPice = GALVATRA.Common.TypeCon.CDecimal(ProPPice_Input.Text);
                    modelProducts.ProBigPic = ProBigPic_Value.Text;
                    modelProducts.ProZoomSPic = txtProAllOtherPhotoUrl.Text;
                    // The small picture path comes from the big one: the part from GetFileUP, then
                    // "s/s_", then the file name. If GetFileUP gives "/up/" and GetFilename gives
                    // "a.jpg", the result is "/up/s/s_a.jpg".
                    modelProducts.ProSmallPic = GALVATRA.Common.Utils.GetFileUP(ProBigPic_Value.Text) + "s/s_" + GALVATRA.Common.Utils.GetFilename(ProBigPic_Value.Text);

                    modelProducts.ProIndexPic = ProIndexPic_Value.Text;
                    modelProducts.ProKey = ProKey_Input.Text;
                    modelProducts.ProDescp = ProDescp_Input.Text;

                    // A Save result above zero counts as an insert. The code then uses
                    // modelProducts.ID as the new product's key for the price rows and the result
                    // links.
                    if (DbSession.Default.Save(modelProducts) > 0)
                    {
                        ProId = modelProducts.ID;
                        // Writes one RolesPrice row per role, with Language 1 and the price parsed
                        // from the posted uprice field for that role id. The anonymous entry 0
                        // gets no price row.
                        SourceList<GALVATRA.Model.Roles> userRoles = bllRoles.GetAllIlist();
                        foreach (GALVATRA.Model.Roles role in userRoles)
                        {
                            modelRolesPrice = new GALVATRA.Model.RolesPrice();
                            modelRolesPrice.ProId = modelProducts.ID;
                            modelRolesPrice.RoleId = role.ID;
                            modelRolesPrice.Price = GALVATRA.Common.TypeCon.CDecimal(GALVATRA.Pager.GALVATRAPage.GetString("uprice" + role.ID.ToString()));
                            modelRolesPrice.Language = 1;
                            DbSession.Default.Save(modelRolesPrice);
                        }
                    }
                    // Shown after the save attempt whatever its result. ProId holds the new ID
                    // only when the insert succeeded; otherwise it keeps the request value.
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "添加成功！@zh/Products/Pro.aspx?Classid=" + modelProducts.ProClassId + "|返回商品列表页|zh/Products/AdminProManager.aspx?CMD=New|继续添加产品|zh/Products/AdminProManager.aspx?CMD=Edit&ProId=" + ProId + "|修改该产品", 1);
                }
                break;
            case "Edit":
                {
                    // Uses the same field mapping as the New branch, so a change to one mapping
                    // needs the same change in the other.
                    bllAdmin.CheckIsLogin("LJ0013", 8);
                    if (GALVATRA.Common.Utils.StrIsNullOrEmpty(HFProClassId.Value)) { PRINOFEN.Web.BasicPage.AdminMsg(0, "请选择分类！"); }
                    modelProducts.ProClassId = GALVATRA.Common.TypeCon.StrToInt(HFProClassId.Value);
                    modelProducts.ProClassPath = bllProClass.GetModel(GALVATRA.Common.TypeCon.StrToInt(HFProClassId.Value)).ClassPath;
                    modelProducts.ProShortName = ProShortName_Input.Text;
                    modelProducts.ProNum = ProNum_Input.Text;
                    modelProducts.ProGuChun = GALVATRA.Common.TypeCon.StrToInt(ProGuChun_Input.Text);
                    if (ProIsUp_Input.Checked) { modelProducts.ProIsUp = 1; }
                    else { modelProducts.ProIsUp = 0; }
                    if (ProIsRec_Input.Checked) { modelProducts.ProIsRec = 1; }
                    else { modelProducts.ProIsRec = 0; }
                    if (ProIsNew_Input.Checked) { modelProducts.ProIsNew = 1; }
                    else { modelProducts.ProIsNew = 0; }
                    modelProducts.ProLookCount = GALVATRA.Common.TypeCon.StrToInt(ProLookCount_Input.Text);
                    modelProducts.ProSortOrder = GALVATRA.Common.TypeCon.StrToInt(ProSortOrder_Input.Text);
                    modelProducts.ProRole = "," + GALVATRA.Pager.GALVATRAPage.GetString("checkbox1") + ",";
                   
                    string atts = "";
                    string attsValue = "";
                    if (GALVATRA.Common.TypeCon.StrToInt(Num.Text) != 0)
                    {
                        for (int i = 1; i < GALVATRA.Common.TypeCon.StrToInt(Num.Text) + 1; i++)
                        {
                            string att = GALVATRA.Pager.GALVATRAPage.GetString("proAtt" + i.ToString());
                            string attValue = GALVATRA.Pager.GALVATRAPage.GetString("proAttValue" + i.ToString());
                            if (!GALVATRA.Common.Utils.StrIsNullOrEmpty(att))
                            {
                                atts += att + "§";
                                attsValue += attValue + "§";
                            }
                        }
                    }

                    modelProducts.ProAttName = atts;
                    modelProducts.ProAttValue = attsValue;
                    modelProducts.ProAddDate = GALVATRA.Common.TypeCon.CDate(ProAddDate_Input.Text);
                    modelProducts.ProContent = ProContent_Input.Value;
                    modelProducts.ProTechnical = ProTechnicalparameters_Input.Value;
                    modelProducts.ProFeatures = ProFeatures_Input.Value;
                    modelProducts.ProJianJie = ProJianJie_Input.Value;
                    modelProducts.ProPrice = GALVATRA.Common.TypeCon.CDecimal(ProPrice_Input.Text);
                    modelProducts.ProPPice = GALVATRA.Common.TypeCon.CDecimal(ProPPice_Input.Text);
                    modelProducts.ProBigPic = ProBigPic_Value.Text;
                    modelProducts.ProZoomSPic = txtProAllOtherPhotoUrl.Text;
                    modelProducts.ProSmallPic = GALVATRA.Common.Utils.GetFileUP(ProBigPic_Value.Text) + "s/s_" + GALVATRA.Common.Utils.GetFilename(ProBigPic_Value.Text);

                    modelProducts.ProIndexPic = ProIndexPic_Value.Text;
                    modelProducts.ProKey = ProKey_Input.Text;
                    modelProducts.ProDescp = ProDescp_Input.Text;

                    // The model is attached and given the ProId from the request before saving.
                    // The row written is therefore the one named in the request address, not one
                    // chosen on the form.
                    modelProducts.Attach();
                    modelProducts.ID = ProId;

                    if (DbSession.Default.Save(modelProducts) > 0)
                    {
                        SourceList<GALVATRA.Model.Roles> userRoles = bllRoles.GetAllIlist();
                        foreach (GALVATRA.Model.Roles role in userRoles)
                        {
                            // Per-role prices are changed with an UPDATE on ProId, RoleId and
                            // Language. This changes only rows that already exist. A role with no
                            // price row for this product still has none after the save.
                            DbSession.Default.Update<RolesPrice>(RolesPrice._.Price, GALVATRA.Common.TypeCon.CDecimal(GALVATRA.Pager.GALVATRAPage.GetString("uprice" + role.ID.ToString())), RolesPrice._.ProId == ProId && RolesPrice._.RoleId == role.ID && RolesPrice._.Language == 1);
                        }
                    }
                    // Same message and link format as the New branch, with ProId taken from the
                    // request.
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "修改成功！@zh/Products/Pro.aspx?Classid=" + modelProducts.ProClassId + "|返回商品列表页|zh/Products/AdminProManager.aspx?CMD=New|继续添加产品|zh/Products/AdminProManager.aspx?CMD=Edit&ProId=" + ProId + "|修改该产品", 1);
                }
                break;
        }
    }
}
