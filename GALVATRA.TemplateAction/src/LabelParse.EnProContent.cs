/*
 * Fills two English-site product templates by replacing [#...] placeholders in the current label's
 * Label_Inserted text with database values. EnProContent renders one product, chosen by the Id in
 * the query string. It raises that product's view count, fills its text, image and class-name
 * fields, and links to the neighbouring products by ID. EnProClassList lists the child classes of
 * one product class, one page at a time, and can append a pager block. It either repeats the whole
 * template for each class, or fills a child template per cell and wraps each row of cells in the
 * outer template. Both methods read state held on the LabelParse instance (Label_Inserted and the
 * Label_Child members), so they work on whichever label is current.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using PRINOFEN.Web;
using GALVATRA.Common;
using MySoft.Data;
using GALVATRA.Model;

namespace GALVATRA.TemplateAction
{
    public partial class LabelParse
    {
        #region 英文产品频道页面

        /// <summary>
        /// Returns the filled template, or an empty string when no product matches the Id from the
        /// query string. A missing Id reads as 0.
        /// </summary>
        public string EnProContent()
        {
            string strInserted = Label_Inserted;
            int Id = 0; Id = UrlOper.GetInt("Id", Id);
            PRINOFEN.Web.GALVATRA_EnProClass bll = new PRINOFEN.Web.GALVATRA_EnProClass();
            PRINOFEN.Web.GALVATRA_EnProducts bll1 = new PRINOFEN.Web.GALVATRA_EnProducts();
            GALVATRA.Model.EnProducts model = bll1.GetModel(Id);
            if (model != null)
            {
                // The view count is raised only when the template shows the main content, so
                // templates that use only the other placeholders do not count as a view. The
                // update goes straight to the database and model was read before it, so [#Hits]
                // shows the count from before this view.
                if (strInserted.IndexOf("[#GALVATRA_Content]") > -1)
                {
                    DbSession.Default.Update<GALVATRA.Model.EnProducts>(GALVATRA.Model.EnProducts._.EnProLookCount, GALVATRA.Model.EnProducts._.EnProLookCount + 1, GALVATRA.Model.EnProducts._.ID == Id);
                }
                strInserted = StringHelper.GetReplace(strInserted, "[#GALVATRA_Content]", model.EnProContent);
                // Features and technical text have their HTML removed by DelHtml, while
                // [#GALVATRA_Content] above goes in as stored.
                strInserted = StringHelper.GetReplace(strInserted, "[#GALVATRA_Features]", StringHelper.DelHtml(model.EnProFeatures));
                strInserted = StringHelper.GetReplace(strInserted, "[#GALVATRA_Technical]", StringHelper.DelHtml(model.EnProTechnical));
                // A missing class gives a null model here, and the title then shows only the
                // product name.
                var titleClass = bll.GetModel(model.EnProClassId);
                // For a product named X in class Y the title reads X_Y.
                strInserted = StringHelper.GetReplace(strInserted, "[#GALVATRA_Title]", titleClass != null ? model.EnProShortName+"_"+titleClass.EnClassName : model.EnProShortName);
                strInserted = StringHelper.GetReplace(strInserted, "[#Name]", model.EnProShortName);
                strInserted = StringHelper.GetReplace(strInserted, "[#Date]", DTime.FormatDate((DateTime)model.EnProAddDate, 0));
                strInserted = StringHelper.GetReplace(strInserted, "[#Hits]", model.EnProLookCount.ToString());
                // The price goes through CDecimal and is written with two decimals, so 12.5
                // becomes 12.50.
                strInserted = StringHelper.GetReplace(strInserted, "[#ProPPice]", TypeCon.CDecimal(model.EnProPPice).ToString("f2"));
                strInserted = StringHelper.GetReplace(strInserted, "[#ProNum]", model.EnProNum.ToString());
                // The big picture goes through GetPhoto with 1, and the small and zoom pictures
                // with 2.
                strInserted = StringHelper.GetReplace(strInserted, "[#PhotoB]", GetPhoto(model.EnProBigPic, 1));
                strInserted = StringHelper.GetReplace(strInserted, "[#PhotoS]", GetPhoto(model.EnProSmallPic, 2));
                strInserted = StringHelper.GetReplace(strInserted, "[#PhotoZS]", GetPhoto(model.EnProZoomSPic, 2));
                if (strInserted.IndexOf("[#BigClassName]") > -1)//大分类名称
                {
                    // Takes element [1] of EnProClassPath split on commas as the top-level class
                    // id, then looks that class up by the id wrapped in commas. A path with fewer
                    // than two elements throws here, but only when the template uses
                    // [#BigClassName].
                    string EnClassId = StringHelper.SplitString(model.EnProClassPath, ",")[1];//大分类id
                    GALVATRA.Model.EnProClass model1 = bll.GetModel("," + EnClassId + ",");
                    // An unknown class blanks the placeholder instead of leaving [#BigClassName]
                    // in the page.
                    if (model1 != null)
                    {
                        strInserted = StringHelper.GetReplace(strInserted, "[#BigClassName]", model1.EnClassName);
                    }
                    else
                    {
                        strInserted = StringHelper.GetReplace(strInserted, "[#BigClassName]", "");
                    }
                }
                if (strInserted.IndexOf("[#SmallClassName]") > -1)//小分类名称
                {
                    // The small class is looked up by the product's whole class path through the
                    // same string overload of GetModel as above. No match blanks the placeholder.
                    GALVATRA.Model.EnProClass model1 = bll.GetModel(model.EnProClassPath);
                    if (model1 != null)
                    {
                        strInserted = StringHelper.GetReplace(strInserted, "[#SmallClassName]", model1.EnClassName);
                    }
                    else
                    {
                        strInserted = StringHelper.GetReplace(strInserted, "[#SmallClassName]", "");
                    }
                }

                int intNxID = 0;
                // The next product is the smallest ID above the current one across all products,
                // not only those in the same class.
                intNxID = DbSession.Default.Min<GALVATRA.Model.EnProducts, int>(GALVATRA.Model.EnProducts._.ID, GALVATRA.Model.EnProducts._.ID > model.ID);
                // A result of 0 or less means there is no later product. In that case, and also
                // when the row can't be loaded, a fixed text goes into [#NexName] and [#NexUrl]
                // points back to the English list for the product's class.
                if (intNxID > 0)
                {
                    Model.EnProducts model2 = bll1.GetModel(intNxID);
                    if (model2 != null)
                    {
                        strInserted = StringHelper.GetReplace(strInserted, "[#NexName]", model2.EnProShortName);
                        strInserted = StringHelper.GetReplace(strInserted, "[#NexUrl]", Common.UrlStr("ProInfo", "Id=" + model2.ID, "En/"));
                    }
                    else
                    {
                        strInserted = StringHelper.GetReplace(strInserted, "[#NexName]", "没有了");
                        strInserted = StringHelper.GetReplace(strInserted, "[#NexUrl]", Common.UrlStr("Pro", "Classid=" + model.EnProClassId, "En/"));
                    }
                }
                else
                {
                    strInserted = StringHelper.GetReplace(strInserted, "[#NexName]", "没有了");
                    strInserted = StringHelper.GetReplace(strInserted, "[#NexUrl]", Common.UrlStr("Pro", "Classid=" + model.EnProClassId, "En/"));
                }
                int intPrID = 0;
                // Mirrors the next-product block: the largest ID below the current one, with the
                // same fallback to the class list.
                intPrID = DbSession.Default.Max<GALVATRA.Model.EnProducts, int>(GALVATRA.Model.EnProducts._.ID, GALVATRA.Model.EnProducts._.ID < model.ID);
                if (intPrID > 0)
                {
                    Model.EnProducts model3 = bll1.GetModel(intPrID);
                    if (model3 != null)
                    {
                        strInserted = StringHelper.GetReplace(strInserted, "[#PreName]", model3.EnProShortName);
                        strInserted = StringHelper.GetReplace(strInserted, "[#PreUrl]", Common.UrlStr("ProInfo", "Id=" + model3.ID, "En/"));
                    }
                    else
                    {
                        strInserted = StringHelper.GetReplace(strInserted, "[#PreName]", "没有了");
                        strInserted = StringHelper.GetReplace(strInserted, "[#PreUrl]", Common.UrlStr("Pro", "Classid=" + model.EnProClassId, "En/"));
                    }
                }
                else
                {
                    strInserted = StringHelper.GetReplace(strInserted, "[#PreName]", "没有了");
                    strInserted = StringHelper.GetReplace(strInserted, "[#PreUrl]", Common.UrlStr("Pro", "Classid=" + model.EnProClassId, "En/"));
                }
                return strInserted;

            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the class HTML, with a pager block when paging is on. When the page holds no
        /// classes it returns a fixed message or an empty string.
        /// </summary>
        public string EnProClassList()
        {
            string strInserted = Label_Inserted;
            // These two calls come before any read of the Label_Child members below; keep that
            // order.
            ParseLabelChild();
            ParseLabelChildPage();
            string defaultId = GetParamValue("GALVATRA:DefaultClassID");
            string classId = GetParamValue("GALVATRA:ClassID");
            string showRows = GetParamValue("GALVATRA:ShowRows");
            string showColumns = GetParamValue("GALVATRA:ShowColumns");
            string nameCharacter = GetParamValue("GALVATRA:NameCharacter");
            string whetherPagination = GetParamValue("GALVATRA:WhetherPagination");
            string pageUnit = GetParamValue("GALVATRA:PageUnit");
            string templetLayout = GetParamValue("GALVATRA:TempletLayout");
            // The pager sub-template is cut out of the outer template so it is not repeated with
            // every class or row. It is added back once at the end from Label_ChildPageInserted.
            if (Label_ChildPageContent.Length != 0)
            {
                strInserted = StringHelper.GetReplace(strInserted, Label_ChildPageContent, "");
            }
            GALVATRA_EnProClass bll = new GALVATRA_EnProClass();
            int intShowRows = 1;
            intShowRows = TypeCon.StrToInt(showRows, intShowRows);
            int intShowColumns = 1;
            intShowColumns = TypeCon.StrToInt(showColumns, intShowColumns);
            int PClassId = 0;
            // A ClassID parameter that StrToInt reads as 0 lets the query string choose the class,
            // with DefaultClassID as the fallback. Any other value fixes the class for this label.
            if (TypeCon.StrToInt(classId) == 0)
            {
                PClassId = UrlOper.GetInt("ClassId", TypeCon.StrToInt(defaultId));
            }
            else
            {
                PClassId = TypeCon.StrToInt(classId);
            }
            int intPages = 1;
            string webWhere = UrlOper.GetUrlName();
            // Paging is on only when WhetherPagination is exactly the string "0". A request with
            // an Action parameter is redirected to the same page with its page number moved into
            // pages, keeping ClassId when one is set. Response.Redirect ends this request, and the
            // target carries no Action, so the redirect happens only once.
            if (whetherPagination == "0")
            {
                int intPage = UrlOper.GetInt("page", 1);
                intPages = UrlOper.GetInt("pages", intPages);
                string Action = UrlOper.GetString("Action");
                if (!Utils.StrIsNullOrEmpty(Action))
                {
                    if (PClassId == 0)
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(webWhere, "pages=" + intPage, ""));
                    }
                    else
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(webWhere, "ClassId=" + PClassId + ";pages=" + intPage, ""));
                    }
                }
            }
            int intLayout = -1;
            intLayout = TypeCon.StrToInt(templetLayout, intLayout);
            StringBuilder strHtml = new StringBuilder();
            StringBuilder strChildHtml = new StringBuilder();
            int intCount = 0;
            int intShowCount = 0;
            // Page size is rows times columns, each defaulting to 1; 2 rows by 3 columns gives 6
            // classes a page.
            intShowCount = intShowRows * intShowColumns;
            OrderByClip Sort;
            Sort = OrderByClip.Default;
            Sort = GALVATRA.Model.EnProClass._.EnClassOrder.Desc;
            // intCount is the total number of child classes and feeds the pager; the list is
            // fetched again for the slice.
            intCount = bll.GetList(PClassId).Count();
            SourceList<GALVATRA.Model.EnProClass> dtAll = bll.GetList(PClassId);
            // start is clamped into 0..Count, so a page past the end gives an empty slice.
            // Example: 14 classes, 6 a page, page 3 gives start = min(12, 14) = 12, and the slice
            // takes min(6, 2) = 2 classes.
            int start = Math.Max(0, Math.Min(intShowCount * (intPages - 1), dtAll.Count));
            SourceList<GALVATRA.Model.EnProClass> dt = dtAll.GetRange(start, Math.Min(intShowCount, dtAll.Count - start));
            int n = 0;
            // Number of full rows in the slice; 8 classes in 3 columns gives 2, leaving 2 for a
            // partial row.
            int intTrNumber = dt.Count / intShowColumns;
            // Without a child template, each class fills a copy of the whole outer template, and
            // columns and layout play no part.
            if (Label_ChildInserted.Length == 0)
            {
                foreach (var item in dt)
                {
                    GALVATRA.Model.EnProClass Dr = item;
                    n = n + 1; string ChildInserted = "";
                    ChildInserted = strInserted;
                    // [#Num] counts from 1 and [#Numjs] from 0, both restarting on each page.
                    ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Num]", n.ToString());
                    ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Numjs]", (n - 1).ToString());
                    ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Url]", Common.UrlStr("Pro", "ClassId=" + Dr.ID, "En/"));
                    ChildInserted = StringHelper.GetReplace(ChildInserted, "[#PhotoB]", GetPhoto(Dr.EnPhotoUrl, 1));
                    // NameCharacter 0 shows the full class name; any other number is passed to
                    // FixLengthB as the length.
                    if (TypeCon.StrToInt(nameCharacter) == 0)
                    {
                        ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Name]", Dr.EnClassName);
                    }
                    else
                    {
                        ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(nameCharacter), Dr.EnClassName));
                    }
                    strChildHtml.Append(ChildInserted);
                }
            }
            else
            {
                // With a child template, each class fills the child template, and each full row of
                // intShowColumns cells replaces Label_ChildContent in a copy of the outer
                // template. n keeps counting across rows.
                for (int i = 0; i < intTrNumber; i++)
                {
                    string ChildInserted1 = ""; StringBuilder strNrmc = new StringBuilder();
                    var dtNr = dt.GetRange(i * intShowColumns, intShowColumns);
                    foreach (var item in dtNr)
                    {
                        GALVATRA.Model.EnProClass Dr = item;
                        n = n + 1; string ChildInserted = "";
                        ChildInserted = Label_ChildInserted;
                        ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Num]", n.ToString());
                        ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Numjs]", (n - 1).ToString());
                        ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Url]", Common.UrlStr("Pro", "ClassId=" + Dr.ID, "En/"));
                        ChildInserted = StringHelper.GetReplace(ChildInserted, "[#PhotoB]", GetPhoto(Dr.EnPhotoUrl, 1));
                        if (TypeCon.StrToInt(nameCharacter) == 0)
                        {
                            ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Name]", Dr.EnClassName);
                        }
                        else
                        {
                            ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(nameCharacter), Dr.EnClassName));
                        }
                        strNrmc.Append(ChildInserted);
                    }
                    ChildInserted1 = strInserted;
                    ChildInserted1 = StringHelper.GetReplace(ChildInserted1, Label_ChildContent, strNrmc.ToString());
                    strHtml.Append(ChildInserted1);
                }
                // Leftover classes form one last row, which is padded with empty cells up to
                // intShowColumns cells.
                if (dt.Count > intTrNumber * intShowColumns)
                {
                    string ChildInserted1 = "";
                    StringBuilder strNrmc = new StringBuilder();
                    var dtNr = dt.GetRange(intTrNumber * intShowColumns, dt.Count - intTrNumber * intShowColumns);
                    foreach (var item in dtNr)
                    {
                        GALVATRA.Model.EnProClass Dr = item;
                        n = n + 1; string ChildInserted = "";
                        ChildInserted = Label_ChildInserted;
                        ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Num]", n.ToString());
                        ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Numjs]", (n - 1).ToString());
                        ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Url]", Common.UrlStr("Pro", "ClassId=" + Dr.ID, "En/"));
                        ChildInserted = StringHelper.GetReplace(ChildInserted, "[#PhotoB]", GetPhoto(Dr.EnPhotoUrl, 1));
                        if (TypeCon.StrToInt(nameCharacter) == 0)
                        {
                            ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Name]", Dr.EnClassName);
                        }
                        else
                        {
                            ChildInserted = StringHelper.GetReplace(ChildInserted, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(nameCharacter), Dr.EnClassName));
                        }
                        strNrmc.Append(ChildInserted);
                    }
                    // The padding count is (intTrNumber + 1) * columns - Count, so 8 classes in 3
                    // columns gives 9 - 8 = 1 cell. TempletLayout 0 pads with table cells and 1
                    // with list items; any other value, including the default -1, adds nothing.
                    for (int i = 0; i < (intTrNumber + 1) * intShowColumns - dt.Count; i++)
                    {
                        switch (intLayout)
                        {
                            case 0:
                                strNrmc.Append("<td></td>");
                                break;
                            case 1:
                                strNrmc.Append("<li></li>");
                                break;
                        }
                    }
                    ChildInserted1 = strInserted;
                    ChildInserted1 = StringHelper.GetReplace(ChildInserted1, Label_ChildContent, strNrmc.ToString());
                    strHtml.Append(ChildInserted1);
                }
            }
            // strHtml gets output only from the child-template path and strChildHtml only from the
            // other, so at most one is non-empty and StrHtml1 picks it.
            if (!Utils.StrIsNullOrEmpty(strChildHtml.ToString()) || !Utils.StrIsNullOrEmpty(strHtml.ToString()))
            {
                StringBuilder StrHtml1 = new StringBuilder();
                // StrHtml1 refers to the chosen builder itself, so the pager below is appended to
                // that builder.
                StrHtml1 = strChildHtml;
                if (!Utils.StrIsNullOrEmpty(strHtml.ToString()))
                    StrHtml1 = strHtml;
                if (whetherPagination == "0")
                {
                    if (Label_ChildPageContent.Length != 0)
                    {
                        string childPageInserted = Label_ChildPageInserted;
                        if (PClassId != 0)
                        {
                            // [#PageUrl] carries Action=Page, which triggers the redirect above on
                            // the next request. [#NextPage] comes from SetLink1, built from the
                            // total count, current page, page size and PageUnit.
                            childPageInserted = StringHelper.GetReplace(childPageInserted, "[#PageUrl]", Common.UrlStr(webWhere, "Action=Page;ClassId=" + PClassId + ";pages=" + intPages, ""));
                            childPageInserted = StringHelper.GetReplace(childPageInserted, "[#NextPage]", SetLink1(intCount, intPages, intShowCount, pageUnit, "", 1, "ClassId=" + PClassId));
                        }
                        else
                        {
                            childPageInserted = StringHelper.GetReplace(childPageInserted, "[#PageUrl]", Common.UrlStr(webWhere, "Action=Page;pages=" + intPages, ""));
                            childPageInserted = StringHelper.GetReplace(childPageInserted, "[#NextPage]", SetLink1(intCount, intPages, intShowCount, pageUnit, "", 1, ""));
                        }
                        StrHtml1.Append(childPageInserted);
                    }
                }
                return StrHtml1.ToString();
            }
            else
            {
                // With no classes, the message appears only if WhetherPagination parses to 0;
                // otherwise the label renders as nothing.
                if (TypeCon.StrToInt(whetherPagination) == 0)
                {
                    return "No relevant product classification";
                }
                else
                {
                    return string.Empty;
                }
            }

        }
        #endregion



    }
}
