/*
 * Adds a product class, either at the top of the tree or under a parent, and shows a breadcrumb of
 * the parent's ancestors. Page_Load reads ProClassID from the query string. When it is non-zero,
 * Page_Load loads that class, builds the breadcrumb from its comma-delimited ClassPath and stores
 * its ID in the hidden field HFClassID. Button1_Click then builds a new class from the form,
 * taking depth, path and order from the class named in HFClassID, raises that class's child count
 * and saves. Each path segment is made from the current date and time, so ClassPath is the chain
 * of segments from the root down.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRINOFEN.Web;
using GALVATRA.Pager;
using GALVATRA.Common;
using DataLayer.Components;
using GALVATRA.Caches;
using MySoft.Data;

public partial class Admin_zh_Products_AddProClass : AdminPage
{

    protected GALVATRA_ProClass bllProClass = new GALVATRA_ProClass();
    protected GALVATRA.Model.ProClass modelProClass = new GALVATRA.Model.ProClass();

    /// <summary>
    /// Zero means no class was named, so the page adds a top-level class; any other value names the
    /// class that becomes the parent.
    /// </summary>
    protected int ProClassID = UrlOper.GetInt("ProClassID", 0);

    private DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();

    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        // The login and rights check runs on every request, postbacks included, ahead of the page
        // setup and the click handler.
        bllAdmin.CheckIsLogin("LJ0011", 4);
        if (!IsPostBack)
        {
            header2.ButtonUrl = "AdminProClass.aspx";
            header2.ButtonUrlType = UrlType.RelativeUrl;
            header2.ButtonVisible = true;
            header2.ButtonName = "返回";
            header2.ButtonIcon = "../../images/ICON/back.gif";
            HeadMenuWebControls1.ButtonList.Add(header2);

            if (ProClassID == 0)
            {
                CatListTitle.Text = "<a href='AdminProClass.aspx'>分类列表</a>";
                ClassParentName.Text = "产品分类列表";
            }
            else
            {
                string sCatListTitle = string.Empty;
                // Starts with a comma so each prefix built below has the same ',seg,seg,' shape as
                // a stored ClassPath.
                string classPath = ",";

                modelProClass = bllProClass.GetModel(ProClassID);
                if (modelProClass != null)
                {
                    sCatListTitle = "<a href='AdminProClass.aspx'>产品分类列表</a>>";

                    // Each non-empty segment extends the prefix, and the class found at that
                    // prefix becomes a breadcrumb link. For a ClassPath of ',A,B,' the lookups are
                    // ',A,' and then ',A,B,', giving links to the top-level ancestor and then to
                    // this class itself. Empty entries from the leading and trailing commas are
                    // skipped.
                    string[] strpath = StringHelper.SplitString(modelProClass.ClassPath, ",");
                    for (int i = 0; i < strpath.Length; i++)
                    {
                        if (!Utils.StrIsNullOrEmpty(strpath[i]))
                        {
                            classPath = classPath + strpath[i] + ",";
                            var cltmp = bllProClass.GetModel(classPath);

                            if (cltmp != null)
                            {
                                // Class names are HTML-encoded because they go into raw markup;
                                // every link ends with '>' as a separator.
                                sCatListTitle = sCatListTitle + "<a href='AddProClass.aspx?ProClassID=" + cltmp.ID + "'>" + HttpUtility.HtmlEncode(cltmp.ClassName) + "</a>>";
                            }
                        }
                    }

                    if (modelProClass.ClassParentId == 0)
                    {
                        ClassParentName.Text = "产品分类列表";
                    }

                    // Drops the separator left after the last link. The string is never empty here
                    // because it was seeded with the list link.
                    CatListTitle.Text = sCatListTitle.Remove(sCatListTitle.Length - 1);

                    // HFClassID carries the loaded class's ID into the postback, where
                    // Button1_Click uses it as the parent of the new class.
                    HFClassID.Value = modelProClass.ID.ToString();
                    // Shows the loaded class's name as the parent, replacing any label text set
                    // just above.
                    ClassParentName.Text = HttpUtility.HtmlEncode(modelProClass.ClassName); 
                }
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // A fresh model is built on every click; nothing from Page_Load's model carries over.
        modelProClass = new GALVATRA.Model.ProClass();

        if (ProClassID == 0) //添加栏目
        {
            // An empty HFClassID means no parent was loaded, so the new class goes at depth 1 with
            // a path of one segment.
            if (HFClassID.Value == "")
            {
                modelProClass.ClassParentId = 0;
                modelProClass.ClassLeaf = 1;
                modelProClass.ClassPath = "," + DateTime.Now.Year.ToString() + IntParser.Add0(DateTime.Now.Month.ToString()) + IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) + IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
                // A top-level class is ordered after every existing class: the largest ClassOrder
                // in the table plus one.
                modelProClass.ClassOrder = DbSession.Default.Max<GALVATRA.Model.ProClass, int>(GALVATRA.Model.ProClass._.ClassOrder, WhereClip.All) + 1;
            }
            else
            {
                // With a parent, the new class is one level deeper. Its path is the parent's path
                // with one more segment appended, since the parent path already ends in a comma.
                var tempmodel = bllProClass.GetModel(TypeCon.StrToInt(HFClassID.Value));

                if (tempmodel != null)
                {
                    modelProClass.ClassLeaf = tempmodel.ClassLeaf + 1;
                    modelProClass.ClassPath = tempmodel.ClassPath + DateTime.Now.Year.ToString() + IntParser.Add0(DateTime.Now.Month.ToString()) + IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) + IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
                }

                modelProClass.ClassParentId = (int)TypeCon.StrToInt(HFClassID.Value);
                // Order within the parent is taken from GetClassOrder for that parent ID.
                modelProClass.ClassOrder = bllProClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));
            }

            modelProClass.ClassChildCount = 0;

            modelProClass.ClassName = ClassName_Input.Text;
            modelProClass.ClassKey = ClassKey_Input.Text;
            modelProClass.ClassDescp = ClassDescp_Input.Text;
            modelProClass.PhotoUrl =ProClassBigPic_Value.Text;


            // Raises the ClassChildCount of the class whose ID equals HFClassID by one, before the
            // new row is saved.
            DbSession.Default.Update<GALVATRA.Model.ProClass>(GALVATRA.Model.ProClass._.ClassChildCount, GALVATRA.Model.ProClass._.ClassChildCount + 1, GALVATRA.Model.ProClass._.ID  == HFClassID.Value);
            if (DbSession.Default.Save(modelProClass) > 0)
            {
                // The class cache is cleared only after a successful save, so later reads see the
                // new class.
                bllProClass.ClearCache();

                BasicPage.AdminMsg(1, "添加成功！@zh/Products/AdminProClass.aspx|返回产品分类列表", 1);
            }
            else
            {
                BasicPage.AdminMsg(0, "添加失败！");
            }

        }
        else
        {
            // When the page was opened with a ProClassID, HFClassID holds that class's ID, so this
            // branch adds a child under it with the same steps as the parent branch above. The new
            // class's ClassChildCount starts at zero.
            var tempmodel = bllProClass.GetModel(TypeCon.StrToInt(HFClassID.Value));

            if (tempmodel != null)
            {
                modelProClass.ClassLeaf = tempmodel.ClassLeaf + 1;
                modelProClass.ClassPath = tempmodel.ClassPath + DateTime.Now.Year.ToString() + IntParser.Add0(DateTime.Now.Month.ToString()) + IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) + IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";
            }

            modelProClass.ClassParentId = (int)TypeCon.StrToInt(HFClassID.Value);
            modelProClass.ClassOrder = bllProClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));
            modelProClass.ClassChildCount = 0;

            modelProClass.ClassName = ClassName_Input.Text;
            modelProClass.ClassKey = ClassKey_Input.Text;
            modelProClass.ClassDescp = ClassDescp_Input.Text;
            modelProClass.PhotoUrl = ProClassBigPic_Value.Text;


            DbSession.Default.Update<GALVATRA.Model.ProClass>(GALVATRA.Model.ProClass._.ClassChildCount, GALVATRA.Model.ProClass._.ClassChildCount + 1, GALVATRA.Model.ProClass._.ID == HFClassID.Value);

            if (DbSession.Default.Save(modelProClass) > 0)
            {
                bllProClass.ClearCache();
                BasicPage.AdminMsg(1, "添加成功！@zh/Products/AdminProClass.aspx|返回产品分类列表", 1);
            }
            else
            {
                BasicPage.AdminMsg(0, "添加失败！");
            }
        }


    }
}
