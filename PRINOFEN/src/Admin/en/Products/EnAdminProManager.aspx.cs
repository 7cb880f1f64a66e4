/*
 * Runs the back-office page for creating, editing, viewing and deleting English-section products.
 * On the first request, Page_Load reads the CMD query value and checks the admin permission for
 * that action. It then deletes the product, fills the form with defaults, or fills it from the
 * stored record, adding role checkboxes, per-role price inputs and numbered attribute rows. On
 * postback, Button1_Click reads the same CMD, builds a new product model from the server controls
 * and the raw posted fields, inserts or saves it, and then writes one price per role. Both methods
 * share the CMD and EnProId fields and the encodings one writes and the other parses: a
 * comma-wrapped role list and §-terminated attribute lists.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataLayer.WebControls;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using GALVATRA.TemplateAction;
using System.Web.SessionState;
using System.Collections.Generic;
using System.Text;
using MySoft.Data;

public partial class Admin_en_Products_EnAdminProManager : AdminPage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Data-access and model objects for product classes, products, roles and role prices; the
    /// model fields are reassigned inside the handlers, so their initial instances are mostly
    /// placeholders.
    /// </summary>
    protected PRINOFEN.Web.GALVATRA_EnProClass bllEnProClass = new PRINOFEN.Web.GALVATRA_EnProClass();
    protected GALVATRA.Model.EnProClass modelEnProClass = new GALVATRA.Model.EnProClass();
    protected PRINOFEN.Web.GALVATRA_EnProducts bllEnProducts = new PRINOFEN.Web.GALVATRA_EnProducts();
    protected GALVATRA.Model.EnProducts modelEnProducts = new GALVATRA.Model.EnProducts();
    protected GALVATRA.Model.Roles modelRoles = new GALVATRA.Model.Roles();
    protected PRINOFEN.Web.GALVATRA_Roles bllRoles = new PRINOFEN.Web.GALVATRA_Roles();
    protected PRINOFEN.Web.GALVATRA_RolesPrice bllRolesPrice = new PRINOFEN.Web.GALVATRA_RolesPrice();
    protected GALVATRA.Model.RolesPrice modelRolesPrice = new GALVATRA.Model.RolesPrice();


    /// <summary>
    /// Read from the request when the page object is built; it picks the branch in both Page_Load
    /// and Button1_Click, so the postback must reach the same URL with the same CMD.
    /// </summary>
    protected string CMD = GALVATRA.Pager.GALVATRAPage.GetString("CMD");
    /// <summary>
    /// Product id from the query string, with 0 as the default passed to UrlOper.GetInt when it is
    /// missing.
    /// </summary>
    protected int EnProId = UrlOper.GetInt("EnProId", 0);
    /// <summary>
    /// Header buttons are configured and added to HeadMenuWebControls1 only in the Edit and List
    /// branches.
    /// </summary>
    protected HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Called on every request, before the postback test, so its setup also applies when
        // Button1_Click runs.
        base.Admin_CSSOrJS();
        // The form is filled only on the first request; on postback the controls keep their posted
        // values, which Button1_Click then reads.
        if (!this.Page.IsPostBack)
        {
            // A CMD other than the four handled here leaves the form empty and performs no
            // permission check.
            switch (CMD)
            {
                case "Delete":   //删除
                   
                    // The delete permission is checked before anything is removed; each branch
                    // checks the permission that matches its own action under the same code.
                    bllAdmin.CheckIsLogin("LJ0014", GALVATRA.Common.PopedomCon.Delete);
                    // Delete takes the id as a string and counts as successful only when it
                    // returns more than zero. The message text puts the target page and its link
                    // label after "@", separated by "|".
                    if (bllEnProducts.Delete(EnProId.ToString()) > 0)
                    {
                        BasicPage.AdminMsg(1, "删除成功！@en/Products/EnPro.aspx|返回产品列表", 1);
                    }
                    else
                    {
                        BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "New":

                    // The New branch only prepares defaults; nothing is stored until Button1_Click
                    // runs with CMD=New.
                    bllAdmin.CheckIsLogin("LJ0014", GALVATRA.Common.PopedomCon.Add);
                    // The product number is built as "P-" followed by the year, then month, day,
                    // hour, minute and second each passed through IntParser.Add0, then what Right
                    // returns for one character of the second, then what Left returns for up to
                    // five characters of the millisecond.
                    this.ProNum_Input.Text = "P-" + DateTime.Now.Year.ToString() + GALVATRA.Common.IntParser.Add0(DateTime.Now.Month.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Day.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Hour.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Minute.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRAPage.Right(DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5);
                    this.ProGuChun_Input.Text = "0";
                    this.ProIsUp_Input.Checked = true;
                    this.ProIsNew_Input.Checked = true;
                    this.ProLookCount_Input.Text = "0";
                    this.ProSortOrder_Input.Text = "0";
                    // The anonymous role has value 0 and is checked by default. Every role
                    // checkbox shares the name checkbox1, so the browser posts all checked values
                    // under that one name.
                    LiProRole.Text = "<input type='checkbox' name='checkbox1' id='checkbox1' value='0' checked />匿名用户";
                    // LiUR collects a table of price inputs named "uprice" plus the role ID;
                    // Button1_Click reads these exact names back for each role.
                    LiUR.Text += "<table>";
                    //LiProRole
                    SourceList<GALVATRA.Model.Roles> allRolesList = bllRoles.GetAllIlist();
                    foreach (GALVATRA.Model.Roles modelRoles in allRolesList)
                    {
                        LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + modelRoles.ID + "' />" + modelRoles.RoleName;
                        LiUR.Text += "<tr><td><input name=\"uprice" + modelRoles.ID + "\" id=\"uprice" + modelRoles.ID + "\"  value=\"0.00\"/>" + modelRoles.RoleName + "</td></tr>";
                    }
                    // A count of 0 renders no attribute rows, and Button1_Click skips its
                    // attribute loop when Num is 0.
                    Num.Text = "0";
                    // Format code 0 is the same one used when loading a stored date, so new and
                    // edited products show dates alike.
                    this.ProAddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(DateTime.Now, 0);
                    this.ProPrice_Input.Text = "0.00";
                    this.ProPPice_Input.Text = "0.00";
                    LiUR.Text += "</table>";
                    // Picture paths start empty; on submit the small-picture path is derived from
                    // ProBigPic_Value.
                    ProBigPic_Value.Text = "";
                    ProIndexPic_Value.Text = "";

                    break;
                case "Edit":       //修改
                    bllAdmin.CheckIsLogin("LJ0014", GALVATRA.Common.PopedomCon.Modify);
                    // The delete button needs the delete permission type and calls the DelData
                    // script with this product's delete URL.
                    this.header1.ButtonPopedom = (DataLayer.Components.PopedomType)GALVATRA.Common.PopedomCon.Delete;
                    this.header1.ButtonUrl = "DelData('?CMD=Delete&EnProId=" + EnProId + "')";
                    this.header1.ButtonUrlType = DataLayer.Components.UrlType.JavaScript;
                    this.header1.ButtonVisible = true;
                    this.header1.ButtonName = "产品";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    // The back button opens the read-only List view of the same product.
                    header2.ButtonUrl = "?CMD=List&EnProId=" + EnProId;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Source;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    // If no product has this id, GetModel returns null and the form stays blank,
                    // although the header buttons are still added.
                    modelEnProducts = bllEnProducts.GetModel(EnProId);
                    if (modelEnProducts != null)
                    {

                        // The hidden field holds the class id that Button1_Click reads; the text
                        // box only shows the class name.
                        this.HFProClassId.Value = modelEnProducts.EnProClassId.ToString();
                        this.ProClassId_Input.Text = bllEnProClass.ReturnClassName(modelEnProducts.EnProClassId);
                        this.ProShortName_Input.Text = modelEnProducts.EnProShortName;
                        this.ProNum_Input.Text = modelEnProducts.EnProNum;
                        this.ProGuChun_Input.Text = modelEnProducts.EnProGuChun.ToString();
                        // Flags are stored as integers, and any value other than 1 leaves the box
                        // unchecked.
                        if (modelEnProducts.EnProIsUp == 1)
                            this.ProIsUp_Input.Checked = true;
                        else
                            this.ProIsUp_Input.Checked = false;
                        if (modelEnProducts.EnProIsRec == 1)
                            this.ProIsRec_Input.Checked = true;
                        else
                            this.ProIsRec_Input.Checked = false;
                        if (modelEnProducts.EnProIsNew == 1)
                            this.ProIsNew_Input.Checked = true;
                        else
                            this.ProIsNew_Input.Checked = false;

                        this.ProLookCount_Input.Text = modelEnProducts.EnProLookCount.ToString();
                        this.ProSortOrder_Input.Text = modelEnProducts.EnProSortOrder.ToString();
                        //LiProRole
                        if (modelEnProducts.EnProRole.IndexOf(",0,") != -1)
                        {
                            // The stored role list is wrapped in commas, so searching for ",0,"
                            // finds the anonymous role only as a whole item: ",0,3," matches, but
                            // ",10," does not.
                            LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0' checked />匿名用户";
                        }
                        else
                        {
                            LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0'/>匿名用户";
                        }
                        // With a plain split, ",3,5," would give "", "3", "5", "", which is why
                        // the loop below starts at index 1.
                        string[] proRolesList = GALVATRA.Common.StringHelper.SplitString(modelEnProducts.EnProRole, ",");
                        LiUR.Text += "<table>";
                        SourceList<GALVATRA.Model.Roles> rolesList = bllRoles.GetAllIlist();
                        foreach (GALVATRA.Model.Roles modelRoles in rolesList)
                        {
                            // i records whether this role appears in the stored list, so each role
                            // emits exactly one checkbox, checked or unchecked.
                            int i = 0;
                            // Index 0 is skipped because the leading comma puts it before the
                            // first stored role id.
                            for (int r = 1; r < proRolesList.Length; r++)
                            {
                                if (modelRoles.ID.ToString() == proRolesList[r])
                                {
                                    LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + modelRoles.ID + "' checked />" + modelRoles.RoleName;
                                    i = 1;
                                    break;
                                }
                            }
                            if (i == 0)
                            {
                                LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + modelRoles.ID + "' />" + modelRoles.RoleName;
                            }
                            // The price row is looked up by product, language 0 and role; a role
                            // without a row shows 0.00.
                            modelRolesPrice = bllRolesPrice.GetModel(EnProId, 0, modelRoles.ID);
                            if (modelRolesPrice != null)
                            {
                                LiUR.Text += "<tr><td><input name=\"uprice" + modelRoles.ID + "\" id=\"uprice" + modelRoles.ID + "\"  value=\"" + modelRolesPrice.Price + "\"/>" + modelRoles.RoleName + "</td></tr>";
                            }
                            else
                            {
                                LiUR.Text += "<tr><td><input name=\"uprice" + modelRoles.ID + "\" id=\"uprice" + modelRoles.ID + "\"  value=\"0.00\"/>" + modelRoles.RoleName + "</td></tr>";
                            }
                        }
                        LiUR.Text += "</table>";
                        StringBuilder strAtt = new StringBuilder();
                        string EnProAttName = modelEnProducts.EnProAttName;
                        string EnProAttValue = modelEnProducts.EnProAttValue;
                        // Names and values are split on the same separator, and the i-th name
                        // pairs with the i-th value. Button1_Click writes both lists in step,
                        // ending each item with §.
                        string[] strAttName = GALVATRA.Common.StringHelper.SplitString(EnProAttName, "§");
                        string[] strAttValue = GALVATRA.Common.StringHelper.SplitString(EnProAttValue, "§");
                        if (strAttName.Length > 0)
                        {
                            // Num records how many rows are rendered, which tells Button1_Click
                            // how many proAtt/proAttValue pairs to read back.
                            Num.Text = strAttName.Length.ToString();
                            for (int i = 0; i < strAttName.Length; i++)
                            {
                                int j = i + 1;
                                // Rows are numbered from 1 to match the 1-based loops in
                                // Button1_Click. Stored text is HTML-encoded before it goes into
                                // the single-quoted value attributes.
                                strAtt.AppendLine("属性：<input type='text' id='proAtt" + j + "' name='proAtt" + j + "' value='" + HttpUtility.HtmlEncode(strAttName[i]) + "'/>值：<input type='text' id='proAttValue" + j + "' name='proAttValue" + j + "' value='" + HttpUtility.HtmlEncode(strAttValue[i]) + "'/><br/>");
                            }
                        }
                        aspLit.Text = strAtt.ToString();

                        // The cast requires a stored add date; a null value would throw here.
                        this.ProAddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(((DateTime)modelEnProducts.EnProAddDate), 0);
                        this.ProJianJie_Input.Value = modelEnProducts.EnProJianJie;
                        this.ProContent_Input.Value = modelEnProducts.EnProContent;
                        this.ProFeatures_Input.Value = modelEnProducts.EnProFeatures;
                        this.ProTechnicalparameters_Input.Value = modelEnProducts.EnProTechnical;

                        this.ProPrice_Input.Text = modelEnProducts.EnProPrice.ToString();
                        this.ProPPice_Input.Text = modelEnProducts.EnProPPice.ToString();
                        ProBigPic_Value.Text = modelEnProducts.EnProBigPic;
                        // The extra photo URLs are shown as one stored string and saved back
                        // unchanged from this text box.
                        this.txtProAllOtherPhotoUrl.Text = modelEnProducts.EnProZoomSPic;
                        ProIndexPic_Value.Text = modelEnProducts.EnProIndexPic;

                        this.ProKey_Input.Text = modelEnProducts.EnProKey;
                        this.ProDescp_Input.Text = modelEnProducts.EnProDescp;
                    }
                    break;
                case "List":  //详细信息

                    // List is a read-only view and needs only query permission.
                    bllAdmin.CheckIsLogin("LJ0014", GALVATRA.Common.PopedomCon.Query);
                    // Hiding the submit button means this view cannot post back through
                    // Button1_Click.
                    PostButton.Visible = false;
                    // The single header button leads to Edit and is tied to the modify permission.
                    header2.ButtonPopedom = (DataLayer.Components.PopedomType)GALVATRA.Common.PopedomCon.Modify;
                    header2.ButtonUrl = "?CMD=Edit&EnProId=" + EnProId;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Source;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "产品";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    // From here on, the form is filled exactly as in the Edit branch, so both must
                    // change together to stay consistent.
                    modelEnProducts = bllEnProducts.GetModel(EnProId);
                    if (modelEnProducts != null)
                    {

                        this.HFProClassId.Value = modelEnProducts.EnProClassId.ToString();
                        this.ProClassId_Input.Text = bllEnProClass.ReturnClassName(modelEnProducts.EnProClassId);
                        this.ProShortName_Input.Text = modelEnProducts.EnProShortName;
                        this.ProNum_Input.Text = modelEnProducts.EnProNum;
                        this.ProGuChun_Input.Text = modelEnProducts.EnProGuChun.ToString();
                        if (modelEnProducts.EnProIsUp == 1)
                            this.ProIsUp_Input.Checked = true;
                        else
                            this.ProIsUp_Input.Checked = false;
                        if (modelEnProducts.EnProIsRec == 1)
                            this.ProIsRec_Input.Checked = true;
                        else
                            this.ProIsRec_Input.Checked = false;
                        if (modelEnProducts.EnProIsNew == 1)
                            this.ProIsNew_Input.Checked = true;
                        else
                            this.ProIsNew_Input.Checked = false;
                        this.ProLookCount_Input.Text = modelEnProducts.EnProLookCount.ToString();
                        this.ProSortOrder_Input.Text = modelEnProducts.EnProSortOrder.ToString();
                        //LiProRole
                        if (modelEnProducts.EnProRole.IndexOf(",0,") != -1)
                        {
                            LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0' checked />匿名用户";
                        }
                        else
                        {
                            LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0'/>匿名用户";
                        }
                        string[] proRolesList = GALVATRA.Common.StringHelper.SplitString(modelEnProducts.EnProRole, ",");
                        LiUR.Text += "<table>";
                        SourceList<GALVATRA.Model.Roles> rolesList = bllRoles.GetAllIlist();
                        foreach (GALVATRA.Model.Roles modelRoles in rolesList)
                        {

                            int i = 0;
                            // Index 0 is skipped, as in Edit, because the stored list starts with
                            // a comma.
                            for (int r = 1; r < proRolesList.Length; r++)
                            {
                                if (modelRoles.ID.ToString() == proRolesList[r])
                                {
                                    LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + modelRoles.ID + "' checked />" + modelRoles.RoleName;
                                    i = 1;
                                    break;
                                }
                            }
                            if (i == 0)
                            {
                                LiProRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + modelRoles.ID + "' />" + modelRoles.RoleName;
                            }
                            // Language 0 here matches the value used when prices are inserted and
                            // updated.
                            modelRolesPrice = bllRolesPrice.GetModel(EnProId, 0, modelRoles.ID);
                            if (modelRolesPrice != null)
                            {
                                LiUR.Text += "<tr><td><input name=\"uprice" + modelRoles.ID + "\" id=\"uprice" + modelRoles.ID + "\"  value=\"" + modelRolesPrice.Price + "\"/>" + modelRoles.RoleName + "</td></tr>";
                            }
                            else
                            {
                                LiUR.Text += "<tr><td><input name=\"uprice" + modelRoles.ID + "\" id=\"uprice" + modelRoles.ID + "\"  value=\"0.00\"/>" + modelRoles.RoleName + "</td></tr>";
                            }
                        }
                        LiUR.Text += "</table>";
                        StringBuilder strAtt = new StringBuilder();
                        string EnProAttName = modelEnProducts.EnProAttName;
                        string EnProAttValue = modelEnProducts.EnProAttValue;
                        string[] strAttName = GALVATRA.Common.StringHelper.SplitString(EnProAttName, "§");
                        string[] strAttValue = GALVATRA.Common.StringHelper.SplitString(EnProAttValue, "§");
                        // The same numbering scheme as Edit keeps the row names aligned with the
                        // postback loops.
                        if (strAttName.Length > 0)
                        {
                            Num.Text = strAttName.Length.ToString();
                            for (int i = 0; i < strAttName.Length; i++)
                            {
                                int j = i + 1;
                                strAtt.AppendLine("属性：<input type='text' id='proAtt" + j + "' name='proAtt" + j + "' value='" + HttpUtility.HtmlEncode(strAttName[i]) + "'/>值：<input type='text' id='proAttValue" + j + "' name='proAttValue" + j + "' value='" + HttpUtility.HtmlEncode(strAttValue[i]) + "'/><br/>");
                            }
                        }
                        aspLit.Text = strAtt.ToString();

                        this.ProAddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(((DateTime)modelEnProducts.EnProAddDate), 0);
                        this.ProJianJie_Input.Value = modelEnProducts.EnProJianJie;
                        this.ProContent_Input.Value = modelEnProducts.EnProContent;
                        this.ProFeatures_Input.Value = modelEnProducts.EnProFeatures;
                        this.ProTechnicalparameters_Input.Value = modelEnProducts.EnProTechnical;

                        this.ProPrice_Input.Text = modelEnProducts.EnProPrice.ToString();
                        this.ProPPice_Input.Text = modelEnProducts.EnProPPice.ToString();
                        ProBigPic_Value.Text = modelEnProducts.EnProBigPic;
                        this.txtProAllOtherPhotoUrl.Text = modelEnProducts.EnProZoomSPic;
                        ProIndexPic_Value.Text = modelEnProducts.EnProIndexPic;

                        this.ProKey_Input.Text = modelEnProducts.EnProKey;
                        this.ProDescp_Input.Text = modelEnProducts.EnProDescp;


                    }
                    break;
            }
        }

    }

    /// <summary>
    /// 提交数据
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A fresh model is built, so in Edit every stored field is taken from the form and nothing
        // is carried over from the existing record.
        modelEnProducts = new GALVATRA.Model.EnProducts();

        // CMD still comes from the query string; only New and Edit are handled, and any other
        // value does nothing on submit.
        switch (CMD)
        {
            case "New":

                bllAdmin.CheckIsLogin("LJ0014", GALVATRA.Common.PopedomCon.Add);
                // The class id comes from the hidden field, and the class path is copied from that
                // class's record, so the product stores both.
                if (!Utils.StrIsNullOrEmpty(HFProClassId.Value))
                {
                    modelEnProducts.EnProClassId = TypeCon.StrToInt(HFProClassId.Value);
                    modelEnProducts.EnProClassPath = bllEnProClass.GetModel(TypeCon.StrToInt(HFProClassId.Value)).EnClassPath;
                }
                else
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "请选择分类！");
                // Text boxes are copied as typed; numeric fields go through TypeCon.StrToInt and
                // prices through TypeCon.CDecimal.
                modelEnProducts.EnProShortName = ProShortName_Input.Text;
                modelEnProducts.EnProNum = ProNum_Input.Text;
                modelEnProducts.EnProGuChun = TypeCon.StrToInt(ProGuChun_Input.Text);
                if (ProIsUp_Input.Checked == true)
                    modelEnProducts.EnProIsUp = 1;
                else
                    modelEnProducts.EnProIsUp = 0;
                if (ProIsRec_Input.Checked == true)
                    modelEnProducts.EnProIsRec = 1;
                else
                    modelEnProducts.EnProIsRec = 0;
                if (ProIsNew_Input.Checked == true)
                    modelEnProducts.EnProIsNew = 1;
                else
                    modelEnProducts.EnProIsNew = 0;
                modelEnProducts.EnProLookCount = TypeCon.StrToInt(ProLookCount_Input.Text);
                modelEnProducts.EnProSortOrder = TypeCon.StrToInt(ProSortOrder_Input.Text);
                // The role list is wrapped in commas: if checkbox1 arrives as "0,3", the stored
                // value is ",0,3,", which the ",0," test and the index-1 split loop in Page_Load
                // expect.
                this.modelEnProducts.EnProRole = ",";
                this.modelEnProducts.EnProRole += GALVATRA.Pager.GALVATRAPage.GetString("checkbox1") + ",";
                int m;
                string strAtt = "";
                string strAttValue = "";
                // Num.Text gives the number of attribute rows the form was built with; for
                // example, 3 reads proAtt1 to proAtt3.
                if (TypeCon.StrToInt(Num.Text) != 0)
                {
                    for (m = 1; m < TypeCon.StrToInt(Num.Text) + 1; m++)
                    {

                        string attName = GALVATRAPage.GetString("proAtt" + m.ToString());
                        string attValue = GALVATRAPage.GetString("proAttValue" + m.ToString());
                        // Rows with an empty name are dropped together with their value, so the
                        // two lists stay aligned. With names a, "", c and values x, y, z, the
                        // result is "a§c§" and "x§z§".
                        if (!Utils.StrIsNullOrEmpty(attName))
                        {
                            strAtt += attName + "§";
                            strAttValue += attValue + "§";
                        }
                    }
                }
                modelEnProducts.EnProAttName = strAtt;
                modelEnProducts.EnProAttValue = strAttValue;
                // The date text is converted with TypeCon.CDate.
                modelEnProducts.EnProAddDate = TypeCon.CDate(this.ProAddDate_Input.Text);
                modelEnProducts.EnProJianJie = ProJianJie_Input.Value;
                modelEnProducts.EnProContent = ProContent_Input.Value;
                modelEnProducts.EnProTechnical = ProTechnicalparameters_Input.Value;
                modelEnProducts.EnProFeatures = ProFeatures_Input.Value;

                modelEnProducts.EnProPrice = TypeCon.CDecimal(ProPrice_Input.Text);
                modelEnProducts.EnProPPice = TypeCon.CDecimal(ProPPice_Input.Text);
                
                modelEnProducts.EnProBigPic = ProBigPic_Value.Text;
                modelEnProducts.EnProZoomSPic = txtProAllOtherPhotoUrl.Text;
                // The small-picture path is derived from the big picture path by joining what
                // GetFileUP returns, "s/s_", and what GetFilename returns.
                modelEnProducts.EnProSmallPic = GALVATRA.Common.Utils.GetFileUP(ProBigPic_Value.Text) + "s/s_" + GALVATRA.Common.Utils.GetFilename(ProBigPic_Value.Text);
                modelEnProducts.EnProIndexPic = ProIndexPic_Value.Text;

                modelEnProducts.EnProKey = ProKey_Input.Text;
                modelEnProducts.EnProDescp = ProDescp_Input.Text;

                // Role prices are written only when the insert reports rows. They use
                // modelEnProducts.ID, so they rely on the insert having filled in the new id.
                if (bllEnProducts.InsertMice(modelEnProducts) > 0)
                {
                    SourceList<GALVATRA.Model.Roles> rolesList = bllRoles.GetAllIlist();
                    foreach (GALVATRA.Model.Roles modelRoles in rolesList)
                    {
                        // One price row is inserted per role, even for roles left at 0.00, so
                        // every role has a row that the Edit update can later change.
                        this.modelRolesPrice = new GALVATRA.Model.RolesPrice();
                        this.modelRolesPrice.ProId = modelEnProducts.ID;
                        this.modelRolesPrice.RoleId = modelRoles.ID;
                        // The price comes from the "uprice" plus role ID field rendered in
                        // Page_Load; language 0 matches the lookup used when the form is filled.
                        this.modelRolesPrice.Price = TypeCon.CDecimal(GALVATRA.Pager.GALVATRAPage.GetString("uprice" + modelRoles.ID));
                        this.modelRolesPrice.Language = 0;
                        bllRolesPrice.Insert(this.modelRolesPrice);
                    }
                }
            
                int MS = 1;
                // The message offers three links: the product list filtered by class, a new
                // product form, and the edit form for the new product's id.
                BasicPage.AdminMsg(MS,  "添加成功！@en/Products/EnPro.aspx?Classid=" + modelEnProducts.EnProClassId + "|返回商品列表页" +
                    "|en/Products/EnAdminProManager.aspx?CMD=New|继续添加产品" + "|en/Products/EnAdminProManager.aspx?CMD=Edit&EnProId=" + modelEnProducts.ID + "|修改该产品");
             
                break;
            case "Edit":

                // Edit repeats the New mapping field by field; the two branches differ only in how
                // the row and prices are stored.
                bllAdmin.CheckIsLogin("LJ0014", GALVATRA.Common.PopedomCon.Modify);
                if (!Utils.StrIsNullOrEmpty(HFProClassId.Value))
                {
                    modelEnProducts.EnProClassId = TypeCon.StrToInt(HFProClassId.Value);
                    modelEnProducts.EnProClassPath = bllEnProClass.GetModel(TypeCon.StrToInt(HFProClassId.Value)).EnClassPath;
                }
                else
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "请选择分类！");
                modelEnProducts.EnProShortName = ProShortName_Input.Text;
                modelEnProducts.EnProNum = ProNum_Input.Text;
                modelEnProducts.EnProGuChun = TypeCon.StrToInt(ProGuChun_Input.Text);
                if (ProIsUp_Input.Checked == true)
                    modelEnProducts.EnProIsUp = 1;
                else
                    modelEnProducts.EnProIsUp = 0;
                if (ProIsRec_Input.Checked == true)
                    modelEnProducts.EnProIsRec = 1;
                else
                    modelEnProducts.EnProIsRec = 0;
                if (ProIsNew_Input.Checked == true)
                    modelEnProducts.EnProIsNew = 1;
                else
                    modelEnProducts.EnProIsNew = 0;
                modelEnProducts.EnProLookCount = TypeCon.StrToInt(ProLookCount_Input.Text);
                modelEnProducts.EnProSortOrder = TypeCon.StrToInt(ProSortOrder_Input.Text);
                this.modelEnProducts.EnProRole = ",";
                this.modelEnProducts.EnProRole += GALVATRA.Pager.GALVATRAPage.GetString("checkbox1") + ",";
                int n;
                string strAttr = "";
                string strAttrValue = "";
                if (TypeCon.StrToInt(Num.Text) != 0)
                {
                    // As in New, the loop bound comes from Num.Text, which Page_Load set to the
                    // number of stored attribute rows.
                    for (n = 1; n < TypeCon.StrToInt(Num.Text) + 1; n++)
                    {

                        string attName = GALVATRAPage.GetString("proAtt" + n.ToString());
                        string attValue = GALVATRAPage.GetString("proAttValue" + n.ToString());
                        if (!Utils.StrIsNullOrEmpty(attName))
                        {
                            strAttr += attName + "§";
                            strAttrValue += attValue + "§";
                        }
                    }
                }
                modelEnProducts.EnProAttName = strAttr;
                modelEnProducts.EnProAttValue = strAttrValue;
                modelEnProducts.EnProAddDate = TypeCon.CDate(this.ProAddDate_Input.Text);
                modelEnProducts.EnProJianJie = ProJianJie_Input.Value;
                modelEnProducts.EnProContent = ProContent_Input.Value;
                modelEnProducts.EnProTechnical = ProTechnicalparameters_Input.Value;
                modelEnProducts.EnProFeatures = ProFeatures_Input.Value;

                modelEnProducts.EnProPrice = TypeCon.CDecimal(ProPrice_Input.Text);
                modelEnProducts.EnProPPice = TypeCon.CDecimal(ProPPice_Input.Text);
               
                modelEnProducts.EnProBigPic = ProBigPic_Value.Text;
                modelEnProducts.EnProZoomSPic = txtProAllOtherPhotoUrl.Text;
                modelEnProducts.EnProSmallPic = GALVATRA.Common.Utils.GetFileUP(ProBigPic_Value.Text) + "s/s_" + GALVATRA.Common.Utils.GetFilename(ProBigPic_Value.Text);
                modelEnProducts.EnProIndexPic = ProIndexPic_Value.Text;

                modelEnProducts.EnProKey = ProKey_Input.Text;
                modelEnProducts.EnProDescp = ProDescp_Input.Text;
                // AttachNew is called before the id is set; Save then works on the row whose ID is
                // EnProId, taken from the query string rather than the form.
                modelEnProducts.AttachNew();
                modelEnProducts.ID = EnProId;

               


                // Prices are updated only when Save reports more than zero rows.
                if (bllEnProducts.Save(modelEnProducts) > 0)
                {
                    SourceList<GALVATRA.Model.Roles> rolesList = bllRoles.GetAllIlist();
                    foreach (GALVATRA.Model.Roles modelRoles in rolesList)
                    {
                        // This sets Price only on rows matching this product, role and language 0.
                        // It inserts nothing, so a role with no existing row gets no price from
                        // this step.
                        DbSession.Default.Update<GALVATRA.Model.RolesPrice>(GALVATRA.Model.RolesPrice._.Price, GALVATRA.Common.TypeCon.CDecimal(GALVATRA.Pager.GALVATRAPage.GetString("uprice" + modelRoles.ID)), GALVATRA.Model.RolesPrice._.ProId == EnProId && GALVATRA.Model.RolesPrice._.RoleId == modelRoles.ID && GALVATRA.Model.RolesPrice._.Language == 0);
                    }
                }

                int editMS = 1;
                // The links reuse EnProId from the query string, since the model's id was set from
                // it above.
                BasicPage.AdminMsg(editMS, "修改成功！@en/Products/EnPro.aspx?Classid=" + modelEnProducts.EnProClassId + "|返回商品列表页" +
                    "|en/Products/EnAdminProManager.aspx?CMD=New|继续添加产品" + "|en/Products/EnAdminProManager.aspx?CMD=Edit&EnProId=" + EnProId + "|修改该产品");

                break;
        }
    }
}
