/*
 * Adds a download category, either at the top level or under an existing category, and on first
 * load shows the breadcrumb trail of the category being added under. Page_Load reads EnDownClassID
 * from the query string; when it is non-zero it loads that category, builds the trail from its
 * EnClassPath and stores its ID in the HFClassID hidden field. On postback Button1_Click reads
 * HFClassID to choose the parent: empty gives a top-level category, otherwise a child whose level,
 * path and order come from the parent. Before saving it adds one to the parent's child count, and
 * after a successful save it clears bllEnDownClass's cache.
 */
using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.Common;
using System;
using MySoft.Data;
using DataLayer.Components;

public partial class Admin_en_Down_EnAddDownClass : AdminPage
{
    protected GALVATRA_EnDownClass bllEnDownClass = new GALVATRA_EnDownClass();
    protected GALVATRA.Model.EnDownClass modelEnDownClass = new GALVATRA.Model.EnDownClass();
    /// <summary>
    /// Category to add under, taken from the query string; 0 when the parameter is absent, which
    /// selects the top-level form.
    /// </summary>
    protected int EnDownClassID = UrlOper.GetInt("EnDownClassID", 0);
    DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // Page_Load runs on every request, postbacks included, so this LJ0007 check for the Add
        // right also comes before Button1_Click.
        bllAdmin.CheckIsLogin("LJ0007", (int)PopedomType.Add);

        if (!this.Page.IsPostBack)
        {
            header2.ButtonUrl = "EnAdminDownClass.aspx";
            header2.ButtonUrlType = UrlType.Url;
            header2.ButtonVisible = true;
            header2.ButtonName = "返回";
            header2.ButtonIcon = "../../images/ICON/back.gif";
            HeadMenuWebControls1.ButtonList.Add(header2);

            if (EnDownClassID == 0)
            {
                CatListTitle.Text = "<a href='EnAdminDownClass.aspx'>分类列表</a>";
                ClassParentName.Text = "下载分类列表";
            }
            else
            {
                string Path = string.Empty;
                // Starts with a comma because stored paths begin with one, so each built prefix
                // has the same shape as a stored EnClassPath.
                string PathID = ",";
                this.modelEnDownClass = bllEnDownClass.GetModel(EnDownClassID);
                if (modelEnDownClass != null)
                {
                    Path = "<a href='EnAdminDownClass.aspx'>下载分类列表</a>>";
                    // The path is a comma-separated list of segments, one per level. For ",A,B,"
                    // the loop looks up ",A," and then ",A,B,", adding a link for each category
                    // found, so the trail runs from the top level down to this category.
                    string[] PathsList = StringHelper.SplitString(modelEnDownClass.EnClassPath, ",");
                    for (int i = 0; i < PathsList.Length; i++)
                    {
                        if (Utils.StrIsNullOrEmpty(PathsList[i]) == false)
                        {
                            PathID = PathID + PathsList[i] + ",";
                            // Passes the accumulated path prefix, not an ID, to find the category
                            // at that level.
                            GALVATRA.Model.EnDownClass modelEnDownClass1 = bllEnDownClass.GetModel(PathID);
                            if (modelEnDownClass1 != null)
                            {
                                Path = Path + "<a href='EnAddDownClass.aspx?EnDownClassId=" + modelEnDownClass1.ID+ "'>" + System.Web.HttpUtility.HtmlEncode(modelEnDownClass1.EnClassName) + "</a>>";
                            }
                        }
                    }
                    if (modelEnDownClass.EnClassParentId == 0)
                    {
                        ClassParentName.Text = "下载分类列表";
                    }
                    // The trail always ends with ">" (the root link carries one and each added
                    // link too), so the last character is dropped.
                    CatListTitle.Text =Path.Remove(Path.Length - 1);
                    // Carries this category's ID into the postback, where Button1_Click uses it as
                    // the parent.
                    HFClassID.Value = modelEnDownClass.ID.ToString();
                    ClassParentName.Text = System.Web.HttpUtility.HtmlEncode(modelEnDownClass.EnClassName);
                }
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        modelEnDownClass =new GALVATRA.Model.EnDownClass();
        if (EnDownClassID == 0)
        {
            // An empty hidden field means no parent was chosen, so the category is created at the
            // top level.
            if (HFClassID.Value == "")
            {
                modelEnDownClass.EnClassParentId = 0;
                // Top-level categories are level 1; each child gets its parent's level plus one.
                modelEnDownClass.EnClassLeaf = 1;
                // The new segment is built from the current year, month, day, hour, minute and
                // second, passed through IntParser.Add0, followed by leading characters of the
                // second and millisecond. A top-level path is ",segment,"; a child appends its
                // segment to the parent's path, so ",A," becomes ",A,B," and every path begins
                // with its parent's path.
                modelEnDownClass.EnClassPath =  "," + DateTime.Now.Year + GALVATRA.Common.IntParser.Add0(DateTime.Now.Month.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Day.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Hour.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Minute.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
                // Top-level order is the highest EnClassOrder of all classes, plus one. So the
                // first top-level class gets 1 if Max returns 0 on an empty set.
                modelEnDownClass.EnClassOrder = DbSession.Default.Max<GALVATRA.Model.EnDownClass,int>(GALVATRA.Model.EnDownClass._.EnClassOrder, WhereClip.All)+1;
            }
            else
            {
                // If no category has this ID, level and path are not set here, while parent ID and
                // order below still are.
                GALVATRA.Model.EnDownClass modelEnDownClass1 = bllEnDownClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
                if (modelEnDownClass1 != null)
                {
                    modelEnDownClass.EnClassLeaf = modelEnDownClass1.EnClassLeaf + 1;
                    modelEnDownClass.EnClassPath = modelEnDownClass1.EnClassPath + DateTime.Now.Year + GALVATRA.Common.IntParser.Add0(DateTime.Now.Month.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Day.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Hour.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Minute.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
                }
                modelEnDownClass.EnClassParentId = TypeCon.StrToInt(HFClassID.Value);
                // The order comes from GetClassOrder for the parent, unlike the top-level case,
                // which uses the overall maximum.
                modelEnDownClass.EnClassOrder = bllEnDownClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));
            }
            // A newly created category starts with no children.
            modelEnDownClass.EnClassChildCount = 0;
            modelEnDownClass.EnClassName = ClassName_Input.Text;
            modelEnDownClass.EnClassKey = ClassKey_Input.Text;
            modelEnDownClass.EnClassDescp = ClassDescp_Input.Text;
            // Adds one to EnClassChildCount on the row whose ID equals HFClassID. This runs before
            // Save, independently of its result.
            DbSession.Default.Update<GALVATRA.Model.EnDownClass>(GALVATRA.Model.EnDownClass._.EnClassChildCount, GALVATRA.Model.EnDownClass._.EnClassChildCount+1,GALVATRA.Model.EnDownClass._.ID ==HFClassID.Value);
            // Save returns the number of affected rows, so any value above 0 counts as success.
            if (DbSession.Default.Save<GALVATRA.Model.EnDownClass>(modelEnDownClass) > 0)
            {
                // The cache is cleared only after a successful save.
                bllEnDownClass.ClearCache();
                BasicPage.AdminMsg(1, "添加成功！@en/Down/EnAdminDownClass.aspx|返回下载分类列表", 1);
            }
            else
            {
                BasicPage.AdminMsg(0, "添加失败！");
            }
        }
        else
        {
            // Here the parent is the category from the URL, because Page_Load copied its ID into
            // HFClassID on first load. There is no empty check in this branch.
            GALVATRA.Model.EnDownClass modelEnDownClass1 = bllEnDownClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
            if (modelEnDownClass1 != null)
            {
                modelEnDownClass.EnClassLeaf = modelEnDownClass1.EnClassLeaf + 1;
                modelEnDownClass.EnClassPath = modelEnDownClass1.EnClassPath + DateTime.Now.Year + GALVATRA.Common.IntParser.Add0(DateTime.Now.Month.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Day.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Hour.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Minute.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRA.Pager.GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
            }
            modelEnDownClass.EnClassParentId = TypeCon.StrToInt(HFClassID.Value);
            modelEnDownClass.EnClassOrder = bllEnDownClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));
            modelEnDownClass.EnClassChildCount = 0;
            modelEnDownClass.EnClassName = ClassName_Input.Text;
            modelEnDownClass.EnClassKey = ClassKey_Input.Text;
            modelEnDownClass.EnClassDescp = ClassDescp_Input.Text;
            DbSession.Default.Update<GALVATRA.Model.EnDownClass>(GALVATRA.Model.EnDownClass._.EnClassChildCount, GALVATRA.Model.EnDownClass._.EnClassChildCount + 1, GALVATRA.Model.EnDownClass._.ID == HFClassID.Value);
            if (DbSession.Default.Save<GALVATRA.Model.EnDownClass>(modelEnDownClass) > 0)
            {
                bllEnDownClass.ClearCache();
                BasicPage.AdminMsg(1, "添加成功！@en/Down/EnAdminDownClass.aspx|返回下载分类列表", 1);
            }
            else
            {
                BasicPage.AdminMsg(0, "添加失败！");
            }
        }
    }
}
