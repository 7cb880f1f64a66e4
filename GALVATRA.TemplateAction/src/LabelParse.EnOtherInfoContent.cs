/*
 * Renders template labels into HTML by filling [#...] placeholders in the label text held in
 * Label_Inserted, using values read through GetParamValue, the request URL and the database.
 * EnOtherInfoContent fills one article page, updates its hit count and adds previous/next links.
 * BrandsList renders a paged list or grid of brands. Search expands form placeholders into HTML
 * inputs. ClassPro builds two-level product class navigation. BrandsList and ClassPro call
 * ParseLabelChild and ParseLabelChildPage first, because they read the Label_Child* fields those
 * calls fill.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GALVATRA.Common;
using PRINOFEN.Web;
using GALVATRA.Model;
using MySoft.Data;
using System.Text;

namespace GALVATRA.TemplateAction
{
    public partial class LabelParse
    {
        #region 内容详细页面信息
        /// <summary>
        /// 内容详细页面信息
        /// </summary>
        public string EnOtherInfoContent()
        {
            // LabelCode starts as the raw template; every replacement below rewrites it, and the
            // result is what is returned.
            string LabelCode = Label_Inserted;
            string DefaultID = GetParamValue("GALVATRA:DefaultID");
            string InputId = GetParamValue("GALVATRA:ID");


            int Id = 0;
            // The article id comes from the "Id" query value, with DefaultID as the fallback; with
            // no Id in the URL and DefaultID "12", Id is 12.
            Id = UrlOper.GetInt("Id", TypeCon.StrToInt(DefaultID));
            //是否测试页面 
            if (TypeCon.StrToInt(InputId) > 0 && TypeCon.StrToInt(InputId) == Id)
            {
                // When the configured ID is positive and equals the requested id, the template is
                // returned with its placeholders untouched; for example, ID=5 with a request for
                // Id=5 shows the raw markup.
                return LabelCode;
            }
            GALVATRA_EnOtherClass EnOtherClass = new GALVATRA_EnOtherClass();
            GALVATRA_EnOtherInfo EnOtherInfoBll = new GALVATRA_EnOtherInfo();
            // An unknown id gives a null Model, and the method then returns an empty string
            // instead of a half-filled template.
            EnOtherInfo Model = EnOtherInfoBll.GetModel(Id);

            if (Model != null)
            {
                if (LabelCode.IndexOf("[#GALVATRA_Content]") > -1)
                {
                    // The hit count is only incremented when the template actually shows the body,
                    // so list or test renderings that omit [#GALVATRA_Content] don't inflate it.
                    // Model was loaded before the update, so [#Hits] below shows the count from
                    // before this view.
                    DbSession.Default.Update<EnOtherInfo>(EnOtherInfo._.EnHits, EnOtherInfo._.EnHits + 1, EnOtherInfo._.ID == Id);
                    LabelCode = StringHelper.GetReplace(LabelCode, "[#GALVATRA_Content]", Model.EnOtherContent);
                }
                // When the article's class id resolves to a class, the title becomes
                // "article_class", for example "Intro_News"; otherwise it is the article title alone.
                var OtherClassModel = Model.EnOtherClassId.HasValue ? EnOtherClass.GetModel(Model.EnOtherClassId.Value) : null;
                // The [#GALVATRA_Title] replacement needs the class lookup above, so the class
                // must be resolved before this line.
                LabelCode = StringHelper.GetReplace(LabelCode, "[#GALVATRA_Title]", Model.EnOtherTitle + (OtherClassModel != null ? "_" + OtherClassModel.EnClassName : ""));
                LabelCode = StringHelper.GetReplace(LabelCode, "[#Name]", Model.EnOtherTitle);
                // EnAddDate is read through .Value, so this branch needs every article to have an
                // add date.
                LabelCode = StringHelper.GetReplace(LabelCode, "[#Date]", DTime.FormatDate(Model.EnAddDate.Value,0));
                LabelCode = StringHelper.GetReplace(LabelCode, "[#Hits]", Model.EnHits.ToString());
                // GetPhoto gets mode 1 for the large picture and mode 2 for the small one; the
                // template picks one with [#PhotoB] or [#PhotoS].
                LabelCode = StringHelper.GetReplace(LabelCode, "[#PhotoB]", GetPhoto(Model.EnOtherPicBUrl, 1));
                LabelCode = StringHelper.GetReplace(LabelCode, "[#PhotoS]", GetPhoto(Model.EnOtherSmallUrl, 2));
                LabelCode = StringHelper.GetReplace(LabelCode, "[#OtherSource]", Model.OtherSource);
                int Nex = 0;
                // The next article is the smallest ID above the current one across all articles,
                // not only those in the same class. A result of 0 or less is treated as no next
                // article.
                Nex = DbSession.Default.Min<EnOtherInfo, int>(EnOtherInfo._.ID,EnOtherInfo._.ID>Id);
                if (Nex > 0)
                {
                    // The row is read again by id; if that read finds nothing, the next link falls
                    // back as in the no-next case.
                    EnOtherInfo nexModel = EnOtherInfoBll.GetModel(Nex);
                    if (nexModel != null)
                    {
                        LabelCode = StringHelper.GetReplace(LabelCode, "[#NexName]", nexModel.EnOtherTitle);
                        // The link points at the OtherInfo page under the "En/" prefix with Id as
                        // its parameter, for example Id=43.
                        LabelCode = StringHelper.GetReplace(LabelCode, "[#NexUrl]", Common.UrlStr("OtherInfo", "Id=" + nexModel.ID.ToString(), "En/"));
                    }
                    else
                    {
                        LabelCode = StringHelper.GetReplace(LabelCode, "[#NexName]", "没有了");
                        // With no next article, the name gets a fixed text and the link leads to
                        // the class listing of the current article's class.
                        LabelCode = StringHelper.GetReplace(LabelCode, "[#NexUrl]", Common.UrlStr("OtherInfo", "Classid=" + Model.EnOtherClassId.ToString(), "En/"));
                    }
                }
                else
                {
                    LabelCode = StringHelper.GetReplace(LabelCode, "[#NexName]", "没有了");
                    LabelCode = StringHelper.GetReplace(LabelCode, "[#NexUrl]", Common.UrlStr("OtherInfo", "Classid=" + Model.EnOtherClassId.ToString(), "En/"));
                }
                int Pre = 0;
                // The previous article is the largest ID below the current one, again across all
                // classes. For IDs 40, 42 and 45 with current 42, Pre is 40 and Nex is 45.
                Pre = DbSession.Default.Max<EnOtherInfo, int>(EnOtherInfo._.ID,EnOtherInfo._.ID<Id);
                if (Pre > 0)
                {
                    EnOtherInfo preModel = EnOtherInfoBll.GetModel(Pre);
                    if (preModel != null)
                    {
                        LabelCode = StringHelper.GetReplace(LabelCode, "[#PreName]", preModel.EnOtherTitle);
                        LabelCode = StringHelper.GetReplace(LabelCode, "[#PreUrl]", Common.UrlStr("OtherInfo", "Id=" + preModel.ID.ToString(), "En/"));
                    }
                    else
                    {
                        LabelCode = StringHelper.GetReplace(LabelCode, "[#PreName]", "没有了");
                        LabelCode = StringHelper.GetReplace(LabelCode, "[#PreUrl]", Common.UrlStr("OtherInfo", "Classid=" + Model.EnOtherClassId.ToString(), "En/"));
                    }
                }
                else
                {
                    LabelCode = StringHelper.GetReplace(LabelCode, "[#PreName]", "没有了");
                    LabelCode = StringHelper.GetReplace(LabelCode, "[#PreUrl]", Common.UrlStr("OtherInfo", "Classid=" + Model.EnOtherClassId.ToString(), "En/"));
                }
                // Placeholders not covered above stay in the output as they were written.
                return LabelCode;
            }
            else
                return string.Empty;


        }
        #endregion
        #region 商标列表
        /// <summary>
        /// 商标列表
        /// </summary>
        public string BrandsList()
        {
            // LabelCode is the full template; the child section inside it is swapped out later in
            // grid mode.
            string LabelCode = Label_Inserted;
            // These two calls fill Label_ChildInserted, Label_ChildContent, Label_ChildPageContent
            // and Label_ChildPageInserted, so they must run before any of those fields are read.
            ParseLabelChild();
            ParseLabelChildPage();
            string DefaultClassID = GetParamValue("GALVATRA:DefaultClassID");
            string ClassID = GetParamValue("GALVATRA:ClassID");
            string ShowRows = GetParamValue("GALVATRA:ShowRows");
            string ShowColumns = GetParamValue("GALVATRA:ShowColumns");
            string NameCharacter = GetParamValue("GALVATRA:NameCharacter");
            string ShowType = GetParamValue("GALVATRA:ShowType");
            string WhetherPagination = GetParamValue("GALVATRA:WhetherPagination");
            string PageUnit = GetParamValue("GALVATRA:PageUnit");
            string ContentCharacter = GetParamValue("GALVATRA:ContentCharacter");
            string TempletLayout = GetParamValue("GALVATRA:TempletLayout");


            // The pager section is taken out of the main template so it is not repeated for each
            // row group; it is appended once after the rows.
            if (Label_ChildPageContent.Length != 0)
                LabelCode = StringHelper.GetReplace(LabelCode, Label_ChildPageContent, "");

            int Rows = 1;
            // Rows and Columns start at 1 and are passed to StrToInt as the fallback values.
            Rows = TypeCon.StrToInt(ShowRows, Rows);
            int Columns = 1;
            Columns = TypeCon.StrToInt(ShowColumns, Columns);
            int ClassId = 0;
            // A non-zero ClassID parameter fixes the class; otherwise the "ClassId" query value is
            // used, with DefaultClassID as the fallback.
            if (TypeCon.StrToInt(ClassID) == 0)
            {
                ClassId = UrlOper.GetInt("ClassId", TypeCon.StrToInt(DefaultClassID));
            }
            else
            {
                ClassId = TypeCon.StrToInt(ClassID);
            }
            int Show = 1;
            // Only ShowType 1 orders by ID descending; any other value keeps the default order.
            Show = TypeCon.StrToInt(ShowType, Show);
            int pages = 1;

            string uName = UrlOper.GetUrlName();


            // Pagination is active when WhetherPagination is exactly the string "0". Here "page"
            // is the page the user asked for, and "pages" is the page that will be rendered.
            if (WhetherPagination == "0")
            {
                int nPage = UrlOper.GetInt("page", 1);
                pages = UrlOper.GetInt("pages", pages);
                string Action = UrlOper.GetString("Action");
                // A request carrying Action is redirected to the same page with pages set to the
                // requested page and Action dropped. Response.Redirect ends the response, so
                // nothing below runs on that request.
                if (!Utils.StrIsNullOrEmpty(Action))
                {
                    if (ClassId == 0)
                    {
                        System.Web.HttpContext.Current.Response.Redirect(Common.UrlStr(uName,  "pages=" + nPage, ""));
                    }
                    else
                    {
                        System.Web.HttpContext.Current.Response.Redirect(Common.UrlStr(uName,  "ClassId=" + ClassId + ";pages=" + nPage, ""));
                    }
                }
            }
            int Layout = -1;
            // Layout picks the filler markup for the last grid row: 0 adds <td></td>, 1 adds
            // <li></li>, and any other value adds nothing.
            Layout = TypeCon.StrToInt(TempletLayout, Layout);
            /******************标签替换开始***********************************/
            StringBuilder sb = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();

            int RecordCount = 0;
            int sizepage = 0;
            // The page size is rows times columns; for example, 3 rows and 4 columns give 12
            // brands per page.
            sizepage = Rows * Columns;

            WhereClip pwhere = WhereClip.All;
            // Only brands whose BClasspath contains the chosen class's ClassPath are kept. A class
            // id that finds no class leaves the filter at all brands.
            if (ClassId != 0)
            {
                BrandClass BClass = new PRINOFEN.Web.GALVATRA_BrandClass().GetModel(ClassId);
                if (BClass != null)
                    pwhere &= Brand._.BClasspath.Contains(BClass.ClassPath);
            }


            OrderByClip orderby = OrderByClip.Default;


            if (Show == 1) {orderby = Brand._.ID.Desc; };


            // RecordCount counts every matching brand, not just this page; the pager uses it to
            // work out the page count.
            RecordCount = DbSession.Default.Count<Brand>(pwhere);

            SourceList<Brand> Stable = new SourceList<Brand>();

            // ToListPage takes the page number from pages and the page size from sizepage; without
            // pagination, pages stays 1, so only the first page shows.
            Stable = DbSession.Default.From<Brand>()
                .Where(pwhere)
                .OrderBy(orderby)
                .ToListPage(sizepage, pages)
                .DataSource as SourceList<Brand>;


            int numid = 0;
            int ColumnsNums = 0;
            // ColumnsNums is the number of full rows; 10 brands with 4 columns give 2 full rows
            // and 2 left over.
            ColumnsNums = Stable.Count / Columns;


            // Without a child section, each brand gets its own copy of the whole template, with no
            // grouping into rows.
            if (Label_ChildInserted.Length == 0)
            {
                foreach (Brand Brand in Stable)
                {
                    Brand Model = Brand;
                    numid++;

                    string Lab = "";
                    Lab = LabelCode;
                    // [#Num] counts from 1 and [#Numjs] from 0, which suits zero-based script
                    // indexes.
                    Lab = StringHelper.GetReplace(Lab, "[#Num]", numid.ToString());
                    Lab = StringHelper.GetReplace(Lab, "[#Numjs]", (numid - 1).ToString());
                    Lab = StringHelper.GetReplace(Lab, "[#Date]", DTime.FormatDate(Model.AddDate.Value,0));
                    Lab = StringHelper.GetReplace(Lab, "[#Url]", Common.UrlStr("BrandInfo", "Id=" + Model.ID, ""));
                    Lab = StringHelper.GetReplace(Lab, "[#PhotoB]", GetPhoto(Model.BPhotoUrl, 1));
                    Lab = StringHelper.GetReplace(Lab, "[#PhotoS]", GetPhoto(Model.BPhotoSmallUrl, 2));

                    // A NameCharacter of 0 keeps the full name; any other value passes it as the
                    // length to FixLengthB.
                    if (TypeCon.StrToInt(NameCharacter) == 0)
                    {
                        Lab = StringHelper.GetReplace(Lab, "[#Name]", Model.BName);
                    }
                    else
                    {
                        Lab = StringHelper.GetReplace(Lab, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), Model.BName));
                    }
                    if (TypeCon.StrToInt(ContentCharacter) == 0)
                    {
                        // HTML is stripped from the content before any shortening, so the length
                        // limit applies to plain text.
                        Lab = StringHelper.GetReplace(Lab, "[#Content]", StringHelper.NoHTML(Model.BContent));
                    }
                    else
                    {
                        Lab = StringHelper.GetReplace(Lab, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(ContentCharacter), StringHelper.NoHTML(Model.BContent)));
                    }
                    sb1.Append(Lab);
                }
            }
            else
            {
                // In grid mode, each full row of Columns brands fills the child template, and the
                // joined cells replace Label_ChildContent in a copy of the outer template.
                for (int uid = 0; uid < ColumnsNums; uid++)
                {
                    string LabPic = "";
                    StringBuilder sb2 = new StringBuilder();
                    // Row uid takes the slice starting at uid * Columns; with 4 columns, row 1
                    // holds items 4 to 7.
                    SourceList<Brand> fields = Stable.GetRange(uid * Columns, Columns);
                    foreach (Brand Brand in fields)
                    {
                        Brand Model = Brand;
                        numid++;

                        string Lab = "";
                        Lab = Label_ChildInserted;
                        Lab = StringHelper.GetReplace(Lab, "[#Num]", numid.ToString());
                        Lab = StringHelper.GetReplace(Lab, "[#Numjs]", (numid - 1).ToString());
                        Lab = StringHelper.GetReplace(Lab, "[#Date]", DTime.FormatDate(Model.AddDate.Value,0));
                        Lab = StringHelper.GetReplace(Lab, "[#Url]", Common.UrlStr("BrandInfo", "Id=" + Model.ID, ""));
                        Lab = StringHelper.GetReplace(Lab, "[#PhotoB]", GetPhoto(Model.BPhotoUrl, 1));
                        Lab = StringHelper.GetReplace(Lab, "[#PhotoS]", GetPhoto(Model.BPhotoSmallUrl, 2));

                        if (TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            Lab = StringHelper.GetReplace(Lab, "[#Name]", Model.BName);
                        }
                        else
                        {
                            Lab = StringHelper.GetReplace(Lab, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), Model.BName));
                        }
                        if (TypeCon.StrToInt(ContentCharacter) == 0)
                        {
                            Lab = StringHelper.GetReplace(Lab, "[#Content]", StringHelper.NoHTML(Model.BContent));
                        }
                        else
                        {
                            Lab = StringHelper.GetReplace(Lab, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(ContentCharacter), StringHelper.NoHTML(Model.BContent)));
                        }
                        sb2.Append(Lab);
                    }

                    LabPic = LabelCode;

                    LabPic = StringHelper.GetReplace(LabPic, Label_ChildContent, sb2.ToString());
                    sb.Append(LabPic);

                }

                // Brands beyond the last full row form one partial row; with 10 brands and 4
                // columns, GetRange(8, 2) takes the last two.
                if (Stable.Count > ColumnsNums * Columns)
                {
                    string LabPic = "";
                    StringBuilder sb2 = new StringBuilder();
                    SourceList<Brand> fields = Stable.GetRange(ColumnsNums * Columns, Stable.Count - ColumnsNums * Columns);
                    foreach (Brand Brand in fields)
                    {
                        Brand Model = Brand;
                        numid++;

                        string Lab = "";
                        Lab = Label_ChildInserted;
                        Lab = StringHelper.GetReplace(Lab, "[#Num]", numid.ToString());
                        Lab = StringHelper.GetReplace(Lab, "[#Numjs]", (numid - 1).ToString());
                        Lab = StringHelper.GetReplace(Lab, "[#Date]", DTime.FormatDate(Model.AddDate.Value,0));
                        Lab = StringHelper.GetReplace(Lab, "[#Url]", Common.UrlStr("BrandInfo", "Id=" + Model.ID, ""));
                        Lab = StringHelper.GetReplace(Lab, "[#PhotoB]", GetPhoto(Model.BPhotoUrl, 1));
                        Lab = StringHelper.GetReplace(Lab, "[#PhotoS]", GetPhoto(Model.BPhotoSmallUrl, 2));

                        if (TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            Lab = StringHelper.GetReplace(Lab, "[#Name]", Model.BName);
                        }
                        else
                        {
                            Lab = StringHelper.GetReplace(Lab, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), Model.BName));
                        }
                        if (TypeCon.StrToInt(ContentCharacter) == 0)
                        {
                            Lab = StringHelper.GetReplace(Lab, "[#Content]", StringHelper.NoHTML(Model.BContent));
                        }
                        else
                        {
                            Lab = StringHelper.GetReplace(Lab, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(ContentCharacter), StringHelper.NoHTML(Model.BContent)));
                        }
                        sb2.Append(Lab);
                    }
                    // Empty cells pad the partial row to a full width: (2 + 1) * 4 - 10 gives 2
                    // fillers for the example above.
                    for (int i = 0; i < (ColumnsNums + 1) * Columns - Stable.Count; i++)
                    {
                        switch (Layout)
                        {
                            case 0:
                                sb2.Append("<td></td>");
                                break;
                            case 1:
                                sb2.Append("<li></li>");
                                break;
                            default: break;
                        }
                    }
                    LabPic = LabelCode;
                    LabPic = StringHelper.GetReplace(LabPic, Label_ChildContent, sb2.ToString());
                    sb.Append(LabPic);
                }

            }
            // Grid output in sb wins over flat output in sb1 when both are non-empty.
            if (!Utils.StrIsNullOrEmpty(sb1.ToString()) || !Utils.StrIsNullOrEmpty(sb.ToString()))
            {

                StringBuilder sbAll = new StringBuilder();
                // sbAll is the same builder as sb1 or sb, so the pager appended below lands in
                // that builder.
                sbAll = sb1;
                if (!Utils.StrIsNullOrEmpty(sb.ToString()))
                    sbAll = sb;

                if (WhetherPagination == "0")
                {
                    if (Label_ChildPageContent.Length != 0)
                    {
                        // The pager template is added once, after all rows.
                        string LabPage = Label_ChildPageInserted;

                        if (ClassId != 0)
                        {
                            // [#PageUrl] carries Action=Page, so a request to it hits the redirect
                            // above, which turns it into a plain pages= URL.
                            LabPage = StringHelper.GetReplace(LabPage, "[#PageUrl]", Common.UrlStr(uName,  "Action=Page;ClassId=" + ClassId + ";pages=" + pages, ""));
                            // SetLink1 gets the total count, the current page, the page size and
                            // the unit text, and passes ClassId along only when a class is
                            // selected.
                            LabPage = StringHelper.GetReplace(LabPage, "[#NextPage]", SetLink1(RecordCount, pages, sizepage, PageUnit, "", 1, "ClassId=" + ClassId));
                        }
                        else
                        {
                            LabPage = StringHelper.GetReplace(LabPage, "[#PageUrl]", Common.UrlStr(uName, "Action=Page;pages=" + pages, ""));
                            LabPage = StringHelper.GetReplace(LabPage, "[#NextPage]", SetLink1(RecordCount, pages, sizepage, PageUnit, "", 1, ""));
                        }

                        sbAll.Append(LabPage);

                    }


                }


                return sbAll.ToString();
            }
            else
            {
                // With nothing rendered, a fixed message is returned when WhetherPagination
                // converts to 0, and an empty string otherwise.
                if (TypeCon.StrToInt(WhetherPagination) == 0)
                {
                    return "暂无相关商标";
                }
                else
                {
                    return string.Empty;
                }

            }

        }
        #endregion
        #region 搜索查询
        /// <summary>
        /// 搜索查询
        /// </summary>
        public string Search()
        {
            // LabelCode stays empty unless Option is "ProductSearch" and the template is
            // non-empty, so any other option renders nothing.
            string LabelCode = string.Empty;

            string LabelCodeAll = Label_Inserted;
            string Option = GetParamValue("GALVATRA:Option");
            switch (Option)
            {
                case "ProductSearch"://产品搜索页面
                    if (!Utils.StrIsNullOrEmpty(LabelCodeAll))
                    {
                        // Each placeholder is replaced only if present. string.Replace swaps every
                        // occurrence, so a placeholder used twice gives two identical inputs.
                        if (LabelCodeAll.IndexOf("[#Cond_Key]") > -1)
                        {

                            // The name attributes are the keys the submitted form will carry, so
                            // they must match whatever reads the search request.
                            LabelCodeAll = LabelCodeAll.Replace("[#Cond_Key]", "<input type=\"text\" name=\"q_prokey\" id=\"q_prokey\"></input>");

                        }
                        if (LabelCodeAll.IndexOf("[#Cond_Type]") > -1)
                        {

                            // The q_type select offers two values, 1 and 2.
                            StringBuilder sb = new StringBuilder();
                            sb.Append("<select id=\"q_type\" name=\"q_type\">");
                            sb.Append("<option value=\"1\">分类名</option>");
                            sb.Append("<option value=\"2\">商品名</option>");
                            sb.Append("</select>");
                            LabelCodeAll = LabelCodeAll.Replace("[#Cond_Type]", sb.ToString());

                        }
                        if (LabelCodeAll.IndexOf("[#Cond_ProName]") > -1)
                        {

                            LabelCodeAll = LabelCodeAll.Replace("[#Cond_ProName]", "<input type=\"text\" name=\"q_proname\" id=\"q_proname\"></input>");

                        }

                        if (LabelCodeAll.IndexOf("[#Cond_ProClass]") > -1)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("<select id=\"q_proclassid\" name=\"q_proclassid\">");
                            sb.Append("<option value=\"\">所有分类</option>");



                            PRINOFEN.Web.GALVATRA_ProClass ProClass = new PRINOFEN.Web.GALVATRA_ProClass();
                            // Every product class is listed in the order GetAllIlist returns, with
                            // one option per class.
                            SourceList<ProClass> fields = ProClass.GetAllIlist();
                            foreach (ProClass Model in fields)
                            {
                                string sClass = string.Empty;
                                // ClassLeaf sets the indent: a class with ClassLeaf 3 gets "|-|-"
                                // before its name, and level 1 gets none.
                                for (int i = 1; i < Model.ClassLeaf; i++)
                                {
                                    sClass += "|-";
                                }
                                // Option values are class IDs; the first option has an empty value
                                // for all classes.
                                sb.Append("<option value=\"" + Model.ID + "\">&nbsp;" + sClass + Model.ClassName + "</option>");
                            }
                            sb.Append("</select>");
                            LabelCodeAll = LabelCodeAll.Replace("[#Cond_ProClass]", sb.ToString());

                        }

                        if (LabelCodeAll.IndexOf("[#Cond_ProBrand]") > -1)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("<select id=\"q_probrandid\" name=\"q_probrandid\">");
                            // The brand select only holds the all-brands option, with value 0.
                            sb.Append("<option value=\"0\">所有品牌</option>");

                            sb.Append("</select>");
                            LabelCodeAll = LabelCodeAll.Replace("[#Cond_ProBrand]", sb.ToString());

                        }

                        if (LabelCodeAll.IndexOf("[#Cond_Price]") > -1)
                        {

                            LabelCodeAll = LabelCodeAll.Replace("[#Cond_Price]", "<input type=\"text\" name=\"q_proprice1\" id=\"q_proprice1\" width='50px'></input>&nbsp;至&nbsp;<input type=\"text\" name=\"q_proprice2\" id=\"q_proprice2\" width='50px'></input>");

                        }
                        if (LabelCodeAll.IndexOf("[#Cond_State]") > -1)
                        {


                            // The radio values are 1, 3, 5 and 9, one per product state, all
                            // sharing the name q_attribute so only one can be chosen.
                            string LabelCodeAll1 = "<input type=\"radio\" name=\"q_attribute\" value=\"1\">推荐商品  <input type=\"radio\" name=\"q_attribute\" value=\"3\">热卖商品<input type=\"radio\" name=\"q_attribute\" value=\"5\"> 特价商品<input type=\"radio\" name=\"q_attribute\" value=\"9\">最新商品</ul>";
                            LabelCodeAll = LabelCodeAll.Replace("[#Cond_State]", LabelCodeAll1);



                        }
                        if (LabelCodeAll.IndexOf("[#Cond_Content]") > -1)
                        {

                            LabelCodeAll = LabelCodeAll.Replace("[#Cond_Content]", "<input type=\"text\" name=\"q_procontent\" id=\"q_procontent\"></input>");
                        }
                        if (LabelCodeAll.IndexOf("[#Cond_No]") > -1)
                        {
                            LabelCodeAll = LabelCodeAll.Replace("[#Cond_No]", "<input type=\"text\" name=\"q_prono\" id=\"q_prono\"></input>");
                        }
                        if (LabelCodeAll.IndexOf("[#Option_Src]") > -1)
                        {

                            // The text and image submit buttons both use the id Submit1, so a
                            // template should hold only one of them.
                            LabelCodeAll = LabelCodeAll.Replace("[#Option_Src]", "<input id=\"Submit1\" Class=\"SubSearch\" type=\"submit\" value=\"搜 索\" />");
                        }
                        if (LabelCodeAll.IndexOf("[#Option_PicSrc]") > -1)
                        {

                            LabelCodeAll = LabelCodeAll.Replace("[#Option_PicSrc]", "<input id=\"Submit1\" name=\"Submit1\" src=\"/skins/images/Search_Input.jpg\" Class=\"SubSearch\"  type=\"image\" value=\"搜 索\" />");
                        }

                        if (LabelCodeAll.IndexOf("[#Option_Reste]") > -1)
                        {
                            LabelCodeAll = LabelCodeAll.Replace("[#Option_Reste]", "<input id=\"Reset1\" type=\"reset\" value=\"重 写\" />");

                        }

                        // The expanded template is returned only on this path.
                        LabelCode = LabelCodeAll;
                    }

                    break;

            }
            return LabelCode;
        }
        #endregion
        #region 商品分类导航信息
        /// <summary>
        /// 商品分类导航信息
        /// </summary>
        public string ClassPro()
        {
            // ParseLabelChild must run before Label_ChildInserted and Label_ChildContent are read
            // in the loops below.
            string LabelCode = Label_Inserted;
            ParseLabelChild();
            ParseLabelChildPage();
            string DefaultClassID = GetParamValue("GALVATRA:DefaultClassID");
            string ClassID = GetParamValue("GALVATRA:ClassID");
            string NameCharacter = GetParamValue("GALVATRA:NameCharacter");
            string TempletLayout = GetParamValue("GALVATRA:TempletLayout");
            string HaveChildFileName = GetParamValue("GALVATRA:HaveChildFileName");
            string NoChildFileName = GetParamValue("GALVATRA:NoChildFileName");
            string IsClassId = GetParamValue("GALVATRA:IsClassId");

            // As in BrandsList, the pager section is removed from the template; this method never
            // renders it.
            if (Label_ChildPageContent.Length != 0)
                LabelCode = StringHelper.GetReplace(LabelCode, Label_ChildPageContent, "");


            GALVATRA_ProClass ProClass = new GALVATRA_ProClass();
            int IsClass = 0;
            IsClass = TypeCon.StrToInt(IsClassId, IsClass);
            int ClassId = 0;
            // ClassId stays 0 unless IsClassId is non-zero; in that case ClassID, then the
            // "ClassId" query value, then DefaultClassID is used.
            if (IsClass != 0)
            {
                if (TypeCon.StrToInt(ClassID) == 0)
                {
                    ClassId = UrlOper.GetInt("ClassId", TypeCon.StrToInt(DefaultClassID));
                }
                else
                {
                    ClassId = TypeCon.StrToInt(ClassID);
                }
            }

            int Layout = -1;
            Layout = TypeCon.StrToInt(TempletLayout, Layout);
            /******************标签替换开始***********************************/
            StringBuilder sb = new StringBuilder();

            int ClassNumid = 0;
            int Idnums = 0;
            string hrefUrl = string.Empty;

            // The classes returned for ClassId are the first level, and each one's own GetList
            // call supplies its children.
            SourceList<ProClass> Stable = ProClass.GetList(ClassId);
            foreach (ProClass ProClassModel in Stable)
            {

                ClassNumid++;
                string m = "";
                StringBuilder sb1 = new StringBuilder();

                SourceList<ProClass> songChildStable = new PRINOFEN.Web.GALVATRA_ProClass().GetList(ProClassModel.ID);
                foreach (ProClass cModel in songChildStable)
                {

                    // Idnums is never reset between parents; with 3 children under the first
                    // class, the second class's children number from 4.
                    Idnums++;
                    string s = "";
                    s = Label_ChildInserted;
                    s = StringHelper.GetReplace(s, "[#Num]", Idnums.ToString());
                    s = StringHelper.GetReplace(s, "[#Numjs]", (Idnums - 1).ToString());

                    // Children with a positive child count link to HaveChildFileName; all others
                    // link to NoChildFileName.
                    if (cModel.ClassChildCount > 0 && cModel.ClassChildCount != null)
                    {
                        hrefUrl = Common.UrlStr(HaveChildFileName,  "ClassId=" + cModel.ID, "");
                    }
                    else
                    {
                        hrefUrl = Common.UrlStr(NoChildFileName,  "ClassId=" + cModel.ID, "");
                    }

                    s = StringHelper.GetReplace(s, "[#Url]", hrefUrl);

                    if (TypeCon.StrToInt(NameCharacter) == 0)
                    {
                        s = StringHelper.GetReplace(s, "[#Name]", cModel.ClassName);
                    }
                    else
                    {
                        s = StringHelper.GetReplace(s, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), cModel.ClassName));
                    }
                    sb1.Append(s);
                }

                // Each first-level class renders its own copy of the template, with its children's
                // markup in place of Label_ChildContent.
                m = LabelCode;
                m = StringHelper.GetReplace(m, Label_ChildContent, sb1.ToString());

                m = StringHelper.GetReplace(m, "[#ClassNum]", ClassNumid.ToString());
                m = StringHelper.GetReplace(m, "[#ClassNumjs]", (ClassNumid - 1).ToString());
                // The first-level link always uses HaveChildFileName, whatever the class's child
                // count.
                m = StringHelper.GetReplace(m, "[#ClassUrl]", Common.UrlStr(HaveChildFileName,  "ClassId=" + ProClassModel.ID, ""));

                if (TypeCon.StrToInt(NameCharacter) == 0)
                {
                    m = StringHelper.GetReplace(m, "[#ClassName]", ProClassModel.ClassName);
                }
                else
                {
                    m = StringHelper.GetReplace(m, "[#ClassName]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), ProClassModel.ClassName));
                }
                sb.Append(m);
            }

            // With no first-level classes, the result is an empty string.
            return sb.ToString();
        }
        #endregion
    }
}
