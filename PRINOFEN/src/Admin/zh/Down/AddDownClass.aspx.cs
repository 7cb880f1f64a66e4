/*
 * Adds a download category, either at the top level or under the category whose ID arrives in the
 * DownClassID query string. On first load, Page_Load builds a breadcrumb by walking that
 * category's ClassPath and stores its ID in the hidden field HFClassID. Button1_Click later reads
 * that hidden field as the parent of the new row. A child's ClassPath is its parent's path plus a
 * new time-based segment, and its ClassLeaf is the parent's plus one, so path and depth together
 * describe the tree. After saving, the parent's ClassChildCount is raised and the category cache
 * is cleared.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.Pager;
using GALVATRA.Common;
using MySoft.Data;

public partial class Admin_zh_Down_AddDownClass : PRINOFEN.Web.AdminPage, System.Web.SessionState.IRequiresSessionState
{
    protected GALVATRA_DownClass bllDownClass = new GALVATRA_DownClass();
    protected DownClass modelDownClass = new DownClass();

    /// <summary>
    /// Read once per request through UrlOper.GetInt with 0 as the fallback; 0 selects the top-level
    /// branch in both Page_Load and Button1_Click.
    /// </summary>
    protected int DownClassID = GALVATRA.Common.UrlOper.GetInt("DownClassID", 0);
    /// <summary>
    /// Header button pointing back to the category list; it is added to HeadMenuWebControls1 only
    /// on the first, non-postback load.
    /// </summary>
    private DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();//加载CSS
        // Runs on every request, postbacks included, before any category data is read.
        bllAdmin.CheckIsLogin("LJ0006", 4);//是否登录
        if (!this.Page.IsPostBack)
        {
            this.header2.ButtonUrl = "AdminDownClass.aspx";
            this.header2.ButtonUrlType = DataLayer.Components.UrlType.DirectLink;
            this.header2.ButtonVisible = true;
            this.header2.ButtonName = "返回";
            this.header2.ButtonIcon = "../../images/ICON/back.gif";
            this.HeadMenuWebControls1.ButtonList.Add(header2);

            if (DownClassID == 0)
            {

                CatListTitle.Text = "<a href='AdminDownClass.aspx'>分类列表</a>";

                ClassParentName.Text = "下载分类列表";
            }
            else
            {
                string strOut = string.Empty;
                string CatlogId = ",";
                // If no category has this ID, nothing below runs, so no breadcrumb is rendered and
                // HFClassID stays empty.
                modelDownClass = bllDownClass.GetModel(DownClassID);
                if (modelDownClass != null)
                {
                    strOut = "<a href='AdminDownClass.aspx'>下载分类列表</a>>";

                    // Example: a path ",A,B," yields the prefixes ",A," and then ",A,B,". Each
                    // prefix is passed to GetModel, and every category found is appended as a
                    // link, so the last link is the category itself. Empty pieces from the leading
                    // and trailing commas are skipped.
                    string[] theids = modelDownClass.ClassPath.SplitString(",");
                    for (int i = 0; i < theids.Length; i++)
                    {
                        if (!Utils.StrIsNullOrEmpty(theids[i]))
                        {
                            CatlogId = CatlogId + theids[i] + ",";
                            DownClass model = bllDownClass.GetModel(CatlogId);
                            if (model != null)
                            {
                                strOut = strOut + "<a href='AddDownClass.aspx?DownClassId=" + model.ID + "'>" + HttpUtility.HtmlEncode(model.ClassName) + "</a>>";
                            }
                        }
                    }
                    if (modelDownClass.ClassParentId == 0)
                    {
                        ClassParentName.Text = "下载分类列表";
                    }


                    // Drops the final '>' separator that follows the last link.
                    CatListTitle.Text = strOut.Remove(strOut.Length - 1);
                    // The hidden field carries this ID across the postback, where Button1_Click
                    // uses it as the parent ID.
                    HFClassID.Value = modelDownClass.ID.ToString();

                    ClassParentName.Text = HttpUtility.HtmlEncode(modelDownClass.ClassName);
                }
            }
        }
    }

    /// <summary>
    /// 添加
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {

        modelDownClass = new DownClass();
        // A DownClassID of 0 with an empty hidden field makes a top-level category; every other
        // case inside this branch builds a child of the ID in HFClassID.
        if (DownClassID == 0)
        {
            if (HFClassID.Value == "")
            {
                modelDownClass.ClassParentId = 0;
                modelDownClass.ClassLeaf = 1;
                // A top-level path is one time-based segment wrapped in commas, and its depth is
                // 1.
                modelDownClass.ClassPath = "," + DateTime.Now.Year.ToString() + GALVATRA.Common.IntParser.Add0(DateTime.Now.Month.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Day.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Hour.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Minute.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
                // Top-level categories are appended after the highest order of all categories;
                // Max over an empty table decides what the first category receives.
                modelDownClass.ClassOrder = DbSession.Default.Max<DownClass, int>(DownClass._.ClassOrder, WhereClip.All) + 1;
            }
            else
            {
                DownClass CatalogIdModel = bllDownClass.GetModel(GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value));
                if (CatalogIdModel != null)
                {
                    // Child depth is one more than the parent's, and the path extends the parent's
                    // path, so the prefixes of a path are the paths walked by the breadcrumb. If
                    // the parent is not found, ClassLeaf and ClassPath are left unset.
                    modelDownClass.ClassLeaf = CatalogIdModel.ClassLeaf + 1;
                    modelDownClass.ClassPath = CatalogIdModel.ClassPath + DateTime.Now.Year.ToString() + GALVATRA.Common.IntParser.Add0(DateTime.Now.Month.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Day.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Hour.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Minute.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
                }
                modelDownClass.ClassParentId = GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value);
                // Order comes from GetClassOrder for the parent rather than from the table-wide
                // maximum used for top-level categories.
                modelDownClass.ClassOrder = bllDownClass.GetClassOrder(GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value));
            }
            modelDownClass.ClassChildCount = 0;

            modelDownClass.ClassName = ClassName_Input.Text;
            modelDownClass.ClassKey = ClassKey_Input.Text;
            modelDownClass.ClassDescp = ClassDescp_Input.Text;


            // Raises the parent's ClassChildCount by one in the database before the new row is
            // saved; the ordering page reads this count.
            DbSession.Default.Update<DownClass>(DownClass._.ClassChildCount, DownClass._.ClassChildCount + 1, DownClass._.ID == HFClassID.Value);

            // Save returns the number of affected rows; only a positive count clears the cache and
            // shows the success message with its link back to the list.
            if (DbSession.Default.Save(modelDownClass) > 0)
            {
                //清除缓存
                bllDownClass.ClearCache();

                AdminMsg(1, "添加成功！@zh/Down/AdminDownClass.aspx|返回下载分类列表", 1);
            }
            else
            {
                AdminMsg(0, "添加失败！");
            }
        }
        else
        {
            // With a DownClassID in the query string, the new category becomes a child of the ID
            // held in HFClassID, following the same steps as the child branch above.
            DownClass CatalogIdModel = bllDownClass.GetModel(GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value));
            if (CatalogIdModel != null)
            {
                modelDownClass.ClassLeaf = CatalogIdModel.ClassLeaf + 1;
                modelDownClass.ClassPath = CatalogIdModel.ClassPath + DateTime.Now.Year.ToString() + GALVATRA.Common.IntParser.Add0(DateTime.Now.Month.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Day.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Hour.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Minute.ToString()) + GALVATRA.Common.IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
            }
            modelDownClass.ClassParentId = GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value);
            modelDownClass.ClassOrder = bllDownClass.GetClassOrder(GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value));
            modelDownClass.ClassChildCount = 0;

            modelDownClass.ClassName = ClassName_Input.Text;
            modelDownClass.ClassKey = ClassKey_Input.Text;
            modelDownClass.ClassDescp = ClassDescp_Input.Text;

            DbSession.Default.Update<DownClass>(DownClass._.ClassChildCount, DownClass._.ClassChildCount + 1, DownClass._.ID == HFClassID.Value);

            if (DbSession.Default.Save(modelDownClass) > 0)
            {

                //清除缓存
                bllDownClass.ClearCache();

                AdminMsg(1, "添加成功！@zh/Down/AdminDownClass.aspx|返回下载分类列表", 1);
            }
            else
            {
                AdminMsg(0, "添加失败！");
            }
        }
    }
}
