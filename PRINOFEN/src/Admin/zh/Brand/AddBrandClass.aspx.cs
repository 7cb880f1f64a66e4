/*
 * Creates a brand class, either at the top level or as a child of an existing class. On first load
 * it adds a back button to the class list and, when BrandClassID is in the query string, builds a
 * breadcrumb from that class's ClassPath and stores its ID in the HFClassID hidden field.
 * Button1_Click then reads HFClassID as the parent, derives depth, path and order from it, raises
 * the parent's child count and saves the row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Pager;
using PRINOFEN.Web;
using GALVATRA.Model;

public partial class Admin_zh_Brand_AddBrandClass : PRINOFEN.Web.AdminPage
{

    protected GALVATRA_BrandClass bllBrandClass = new GALVATRA_BrandClass();
    protected BrandClass modelBrandClass = new BrandClass();

    /// <summary>
    /// 0 is the fallback when the query value is absent, and it selects the top-level branch in
    /// both Page_Load and Button1_Click.
    /// </summary>
    protected int BrandClassID = UrlOper.GetInt("BrandClassID", 0);

    private DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();

    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    //初始化当前页面
    protected void Page_Load(object sender, EventArgs e)
    {

        Admin_CSSOrJS();
        //权限检查
        bllAdmin.CheckIsLogin("LJ0048", 4);
        // These are set only on first load; on postback the Label text returns through view state
        // and HFClassID through the posted form.
        if (!Page.IsPostBack)
        {
             header2.ButtonUrl = "AdminBrandClass.aspx";
             header2.ButtonUrlType = DataLayer.Components.UrlType.Anchor;
             header2.ButtonVisible = true;
             header2.ButtonName = "返回";
             header2.ButtonIcon = "../../images/ICON/back.gif";

             HeadMenuWebControls1.ButtonList.Add(header2);

             if (BrandClassID == 0)
             {
                 CatListTitle.Text = "<a href='AdminBrandClass.aspx'>分类列表</a>";
                 ClassParentName.Text = "商标分类列表";
             }
             else
             {
                 string navTxt = string.Empty;
                 // Starts with a comma so that after each segment it is a prefix in the same
                 // ',a,b,' form as ClassPath.
                 string navLinks = ",";
                 modelBrandClass = bllBrandClass.GetModel(BrandClassID);
                 if (modelBrandClass != null)
                 {
                     navTxt = "<a href='AdminBrandClass.aspx'>商标分类列表</a>>";
                     string[] ArrParentId = StringHelper.SplitString(modelBrandClass.ClassPath, ",");
                     for (int i = 0; i < ArrParentId.Length; i++)
                     {
                         if (!Utils.StrIsNullOrEmpty(ArrParentId[i]))
                         {
                             // For ClassPath ',A,B,' GetModel receives ',A,' and then ',A,B,', so
                             // each ancestor and finally the class itself become links in path
                             // order.
                             navLinks = navLinks +ArrParentId[i]+ ",";
                             //查询分类获取分类名称
                             BrandClass mBrandClass = bllBrandClass.GetModel(navLinks);
                             if (mBrandClass != null)
                             {
                                 navTxt += "<a href='AddBrandClass.aspx?BrandClassID=" + mBrandClass.ID + "'>" + HttpUtility.HtmlEncode(mBrandClass.ClassName) + "</a>>";
                             }
                         }
                     }
                     if (modelBrandClass.ClassParentId == 0)
                     {
                         ClassParentName.Text = "商标分类列表";
                     }
                     // Every appended link ends with '>', so dropping the last character removes
                     // the trailing separator.
                     CatListTitle.Text = navTxt.Remove(navTxt.Length-1);
                     // Button1_Click reads this as the parent ID; if GetModel returned null the
                     // field stays empty.
                     HFClassID.Value = modelBrandClass.ID.ToString();
                     ClassParentName.Text = modelBrandClass.ClassName;
                 }
             }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {


        modelBrandClass = new BrandClass();

        if (BrandClassID == 0)
        {
            if (HFClassID.Value == "")
            {

                modelBrandClass.ClassParentId = 0;
                modelBrandClass.ClassLeaf = 1;
                // The token is the year, then month, day, hour, minute and second each passed
                // through IntParser.Add0, then GALVATRAPage.Left of the second with 1 and of the
                // millisecond with 5.
                modelBrandClass.ClassPath = "," + (DateTime.Now.Year.ToString())
                + IntParser.Add0((DateTime.Now.Month.ToString()))
                + IntParser.Add0((DateTime.Now.Day.ToString()))
                + IntParser.Add0((DateTime.Now.Hour.ToString()))
                + IntParser.Add0((DateTime.Now.Minute.ToString()))
                + IntParser.Add0((DateTime.Now.Second.ToString()))
                + GALVATRAPage.Left((DateTime.Now.Second.ToString()), 1)
                + GALVATRAPage.Left((DateTime.Now.Millisecond.ToString()), 5) + ",";
                // A new root is ordered after every existing class, subclasses included: its
                // ClassOrder is the largest ClassOrder plus 1.
                modelBrandClass.ClassOrder = DbSession.Default.Max<BrandClass, int>(BrandClass._.ClassOrder, WhereClip.All) + 1;
            }
            else
            {
                // The child path is the parent's path plus a new token, and ClassLeaf is the
                // parent's depth plus one, so a root at 1 gives children at 2.
                BrandClass pBrandClass = bllBrandClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
                // If no parent row is found, ClassLeaf and ClassPath stay unset while
                // ClassParentId and ClassOrder still come from HFClassID.
                if (pBrandClass != null)
                {
                    modelBrandClass.ClassLeaf = pBrandClass.ClassLeaf + 1;
                    modelBrandClass.ClassPath = pBrandClass.ClassPath + (DateTime.Now.Year.ToString())
                    + IntParser.Add0((DateTime.Now.Month.ToString()))
                    + IntParser.Add0((DateTime.Now.Day.ToString()))
                    + IntParser.Add0((DateTime.Now.Hour.ToString()))
                    + IntParser.Add0((DateTime.Now.Minute.ToString()))
                    + IntParser.Add0((DateTime.Now.Second.ToString()))
                    + GALVATRAPage.Left((DateTime.Now.Second.ToString()), 1)
                    + GALVATRAPage.Left((DateTime.Now.Millisecond.ToString()), 5) + ",";
                }
                modelBrandClass.ClassParentId = TypeCon.StrToInt(HFClassID.Value);

                modelBrandClass.ClassOrder = bllBrandClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));

            }
        }
        else
        {
            // Page_Load copied the BrandClassID class into HFClassID, so the new row becomes its
            // child.
            BrandClass pBrandClass = bllBrandClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
            if (pBrandClass != null)
            {
                modelBrandClass.ClassLeaf = pBrandClass.ClassLeaf + 1;
                modelBrandClass.ClassPath = pBrandClass.ClassPath + (DateTime.Now.Year.ToString())
                + IntParser.Add0((DateTime.Now.Month.ToString()))
                + IntParser.Add0((DateTime.Now.Day.ToString()))
                + IntParser.Add0((DateTime.Now.Hour.ToString()))
                + IntParser.Add0((DateTime.Now.Minute.ToString()))
                + IntParser.Add0((DateTime.Now.Second.ToString()))
                + GALVATRAPage.Left((DateTime.Now.Second.ToString()), 1)
                + GALVATRAPage.Left((DateTime.Now.Millisecond.ToString()), 5) + ",";
            }
            modelBrandClass.ClassParentId = TypeCon.StrToInt(HFClassID.Value);

            modelBrandClass.ClassOrder = bllBrandClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));
        }
        modelBrandClass.ClassChildCount = 0;
        modelBrandClass.ClassName = ClassName_Input.Text;
        modelBrandClass.ClassKey = ClassKey_Input.Text;
        modelBrandClass.ClassDescp = ClassDescp_Input.Text;
        modelBrandClass.PhotoUrl = BrandClassBigPic_Value.Text;
        // Adds one to ClassChildCount on the row whose ID equals HFClassID; it runs as its own
        // update before Save.
        DbSession.Default.Update<BrandClass>(BrandClass._.ClassChildCount, BrandClass._.ClassChildCount + 1, BrandClass._.ID == HFClassID.Value);
       // Save returns an affected row count; only a positive count clears the class cache and
       // shows the success message.
       if (DbSession.Default.Save<BrandClass>(modelBrandClass) > 0)
        {

            bllBrandClass.ClearCache();
            BasicPage.AdminMsg(AdminMsgType.Succeed, "添加成功！@zh/Brand/AdminBrandClass.aspx|返回商标分类列表", MsgButtonType.Href);
        }
        else
        {
            BasicPage.AdminMsg(AdminMsgType.Error, "添加失败！");
        }
    }

}
