/*
 * Renders three kinds of template label into HTML by filling [#...] placeholders: a paged list of
 * product comments, a job detail and an English product-class detail. ProComments reads the
 * label's GALVATRA parameters and fetches one page of ProComment rows, newest ID first. It fills
 * either the whole template once per comment, or a cell child template per comment grouped into
 * rows of ShowColumns, and may then append a pager. The two detail methods load a single record by
 * an id taken from a parameter or the query string. All three methods start from the shared
 * Label_Inserted template, and ProComments also reads child-template fields that its
 * ParseLabelChild calls must fill first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Model;
using PRINOFEN.Web;
using System.Web;

namespace GALVATRA.TemplateAction
{
    public partial class LabelParse
    {
        // 用以指定标签解析的标签类型
        public enum EnumLabelType
        {
            /// <summary>
            /// Many members come in pairs with an En-prefixed twin, such as ProList and EnProList;
            /// ProComments, JobContent and EnProClassContent share their names with the methods
            /// below.
            /// </summary>
            MenuList,
            OtherInfoList,
            Title,
            PageNav,
            NewsList,
            AboutContent,
            VideoList,
            VideoContent,
            PageNavContent,
            MapContent,
            ProList,
            ProClassList,
            Search,
            ProContent,
            NewsContent,
            JobsList,
            OtherInfoContent,
            EnOtherInfoList,
            EnSearch,
            EnProList,
            EnNewsList,
            EnAboutContent,
            EnOtherInfoContent,
            EnMapContent,
            EnNewsContent,
            EnJobsList,
            JobContent,
            EnJobContent,
            FeedBackList,
            EnProClassList,
            EnFeedBackList,
            EnProContent,
            ProContentColorPhoto,
            EnProContentColorPhoto,
            NewClassList,
            EnNewClassList,
            DownsList,
            FriendLink,
            BrandsList,
            EnBrandsList,
            BrandContent,
            QQContact,
            ProClassContent,
            EnProClassContent,
            ClassPro,
            ProComments,
            ShopCar,
            EnClassPro
        }

        /// <summary>
        /// 解析标签的具体内容,适用于留言列表
        /// </summary>
        /// <returns></returns>
        public string ProComments()
        {
            // In single-template mode parseStr is the per-comment template; in column mode it is
            // the row wrapper, and each row's cells replace Label_ChildContent inside it.
            string parseStr = Label_Inserted;
            //分离内部标签
            this.ParseLabelChild();
            this.ParseLabelChildPage();
            this.ParseLabelChildRe();

            // Parameters arrive as raw strings; the numeric ones go through TypeCon.StrToInt, with
            // the fallback passed where one is given.
            string str_DefaultID = GetParamValue("GALVATRA:DefaultID");
            string str_ID = GetParamValue("GALVATRA:ID");
            string str_ShowRows = GetParamValue("GALVATRA:ShowRows");
            string str_ShowColumns = GetParamValue("GALVATRA:ShowColumns");
            string str_NameCharacter = GetParamValue("GALVATRA:NameCharacter");
            string str_ContentCharacter = GetParamValue("GALVATRA:ContentCharacter");
            string str_WhetherPagination = GetParamValue("GALVATRA:WhetherPagination");
            string str_PageUnit = GetParamValue("GALVATRA:PageUnit");
            string str_TempletLayout = GetParamValue("GALVATRA:TempletLayout");

            // The pager block is removed from the template so it is not repeated for every comment
            // or row; it is filled once and appended after the list.
            if (Label_ChildPageContent.Length > 0)
                parseStr = StringHelper.GetReplace(parseStr, Label_ChildPageContent, "");
            //每页数
            int showrows = 1;
            showrows = TypeCon.StrToInt(str_ShowRows, showrows);
            //分几列
            int showcolumns = 1;
            showcolumns = TypeCon.StrToInt(str_ShowColumns, showcolumns);
            //产品Id
            int ProId = 0;
            // A nonzero GALVATRA:ID takes precedence; otherwise the Id query value is used,
            // falling back to GALVATRA:DefaultID. A ProId of 0 means the list is not filtered by
            // product.
            if (TypeCon.StrToInt(str_ID) == 0)
            {
                ProId = UrlOper.GetInt("Id", TypeCon.StrToInt(str_DefaultID));
            }
            else
            {
                ProId = TypeCon.StrToInt(str_ID);
            }
            int pages = 1;
            string urlName = UrlOper.GetUrlName();
            //前台分页
            if (str_WhetherPagination == "0")
            {
                // The page number is read from the query under "page", but rows are fetched by
                // "pages". When Action is present, the request is redirected to the same page name
                // with pages set to that page number, keeping Id when ProId is nonzero.
                // Response.Redirect(string) ends the current response, so nothing below runs on
                // that request.
                int page = UrlOper.GetInt("page", 1);
                pages = UrlOper.GetInt("pages", pages);
                string pt = UrlOper.GetString("Action");

                if (!Utils.StrIsNullOrEmpty(pt))
                {
                    if (ProId == 0)
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(urlName, "pages=" + page, ""));
                    }
                    else
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(urlName, "Id=" + ProId + ";pages=" + page, ""));
                    }
                }
            }
            //是否排序
            int IsOrder = -1;
            // TempletLayout picks the filler for a short last row: 0 gives <td></td>, 1 gives
            // <li></li>, and -1 (the default) or any other value adds nothing.
            IsOrder = TypeCon.StrToInt(str_TempletLayout, IsOrder);

            StringBuilder parselist = new StringBuilder();
            StringBuilder parsetmp = new StringBuilder();
            int showpage = 0;
            int pagecount = 0;
            // Page size is rows times columns; for example, ShowRows 5 and ShowColumns 2 fetch 10
            // comments per page.
            pagecount = showrows * showcolumns;
            WhereClip wc = WhereClip.All;
            if (ProId != 0)
            {
                wc = wc && ProComment._.ProId == ProId;
            }
            OrderByClip ob = OrderByClip.Default;
            // Sorting by descending ID puts the newest comments first.
            ob = ob && ProComment._.ID.Desc;

            // showpage holds the total number of matching comments across all pages, not a page
            // number; SetLink1 uses it to build the page links.
            showpage = DbSession.Default.Count<ProComment>(wc);
            SourceList<GALVATRA.Model.ProComment> pc = new SourceList<ProComment>();
            // ToListPage fetches page number pages, of size pagecount, under the same filter and
            // order used for the count.
            pc = DbSession.Default.From<ProComment>().Where(wc).OrderBy(ob).ToListPage(pagecount, pages).DataSource as SourceList<ProComment>;

            int rowNumber = 0;//用作后台排序列表
            // pagenum counts only full rows; for example, 7 comments in 3 columns give 2 full
            // rows, and the 1 leftover is handled after the row loop.
            int pagenum = pc.Count / showcolumns;
            // Without a cell child template, each comment fills the whole template and the results
            // collect in parsetmp; otherwise comments are grouped into rows that collect in
            // parselist.
            if (Label_ChildInserted.Length == 0)
            {
                foreach (GALVATRA.Model.ProComment pcs in pc)
                {
                    GALVATRA.Model.ProComment Model = pcs;
                    rowNumber += 1;
                    string parseStr1 = "";
                    parseStr1 = parseStr;
                    // [#Num] is the 1-based position on this page and [#Numjs] is the same number
                    // minus one, so the third comment gets 3 and 2; numbering restarts on every
                    // page.
                    parseStr1 = StringHelper.GetReplace(parseStr1, "[#Num]", rowNumber.ToString());
                    parseStr1 = StringHelper.GetReplace(parseStr1, "[#Numjs]", (rowNumber - 1).ToString());
                    parseStr1 = StringHelper.GetReplace(parseStr1, "[#UserName]", HttpUtility.HtmlEncode(Model.PUserName));
                    parseStr1 = StringHelper.GetReplace(parseStr1, "[#UsserIp]", HttpUtility.HtmlEncode(Model.PUsserIp));
                    // When the comment has reply text, the reply child template gets that text
                    // with DelHtml applied and takes the place of Label_ChildReContent; otherwise
                    // the reply block is removed so no empty reply markup is left.
                    if (!Utils.StrIsNullOrEmpty(Model.PReContent))
                    {
                        string parseStr2 = Label_ChildReInserted;
                        parseStr2 = StringHelper.GetReplace(parseStr2, "[#ReContent]", StringHelper.DelHtml(Model.PReContent));
                        parseStr1 = StringHelper.GetReplace(parseStr1, Label_ChildReContent, parseStr2);
                    }
                    else
                    {
                        parseStr1 = StringHelper.GetReplace(parseStr1, Label_ChildReContent, "");
                    }
                    parseStr1 = StringHelper.GetReplace(parseStr1, "[#AddDate]", Model.PAddDate.ToString());
                    parseStr1 = StringHelper.GetReplace(parseStr1, "[#Email]", HttpUtility.HtmlEncode(Model.PEmail));
                    // NameCharacter 0 shows the full title. A nonzero value cuts the title with
                    // FixLengthB before HTML encoding, so an encoded entity is never split by the
                    // cut.
                    if (TypeCon.StrToInt(str_NameCharacter) == 0)
                    {
                        parseStr1 = StringHelper.GetReplace(parseStr1, "[#Name]", HttpUtility.HtmlEncode(Model.PTitle));
                    }
                    else
                    {
                        parseStr1 = StringHelper.GetReplace(parseStr1, "[#Name]", HttpUtility.HtmlEncode(StringHelper.FixLengthB(TypeCon.StrToInt(str_NameCharacter), Model.PTitle)));
                    }
                    if (TypeCon.StrToInt(str_ContentCharacter) == 0)
                    {
                        // NoHTML removes markup from the content. With a nonzero ContentCharacter
                        // the stripped text is then cut, so the limit counts visible text rather
                        // than tags.
                        parseStr1 = StringHelper.GetReplace(parseStr1, "[#Content]", StringHelper.NoHTML(Model.PContent));
                    }
                    else
                    {
                        parseStr1 = StringHelper.GetReplace(parseStr1, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(str_ContentCharacter), StringHelper.NoHTML(Model.PContent)));
                    }
                    parsetmp.Append(parseStr1);
                }
            }
            else
            {
                // Each pass renders one full row with GetRange(i * showcolumns, showcolumns); with
                // 3 columns, row i = 1 covers indexes 3 to 5. rowNumber keeps counting across
                // rows.
                for (int i = 0; i < pagenum; i++)
                {
                    string parseStr1 = "";
                    StringBuilder parsetmp1 = new StringBuilder();
                    List<GALVATRA.Model.ProComment> aa = pc.GetRange(i * showcolumns, showcolumns);
                    foreach (GALVATRA.Model.ProComment pcs in aa)
                    {
                        GALVATRA.Model.ProComment Model = pcs;
                        rowNumber += 1;
                        string parseStr2 = "";
                        parseStr2 = Label_ChildInserted;
                        parseStr2 = StringHelper.GetReplace(parseStr2, "[#Num]", rowNumber.ToString());
                        parseStr2 = StringHelper.GetReplace(parseStr2, "[#Numjs]", (rowNumber - 1).ToString());
                        parseStr2 = StringHelper.GetReplace(parseStr2, "[#UserName]", HttpUtility.HtmlEncode(Model.PUserName));
                        parseStr2 = StringHelper.GetReplace(parseStr2, "[#UsserIp]", HttpUtility.HtmlEncode(Model.PUsserIp));
                        if (!Utils.StrIsNullOrEmpty(Model.PReContent))
                        {
                            string parseStr3 = Label_ChildReInserted;
                            parseStr3 = StringHelper.GetReplace(parseStr3, "[#ReContent]", StringHelper.DelHtml(Model.PReContent));
                            parseStr2 = StringHelper.GetReplace(parseStr2, Label_ChildReContent, parseStr3);
                        }
                        else
                        {
                            parseStr2 = StringHelper.GetReplace(parseStr2, Label_ChildReContent, "");
                        }
                        parseStr2 = StringHelper.GetReplace(parseStr2, "[#AddDate]", Model.PAddDate.ToString());
                        parseStr2 = StringHelper.GetReplace(parseStr2, "[#Email]", HttpUtility.HtmlEncode(Model.PEmail));
                        if (TypeCon.StrToInt(str_NameCharacter) == 0)
                        {
                            parseStr2 = StringHelper.GetReplace(parseStr2, "[#Name]", HttpUtility.HtmlEncode(Model.PTitle));
                        }
                        else
                        {
                            parseStr2 = StringHelper.GetReplace(parseStr2, "[#Name]", HttpUtility.HtmlEncode(StringHelper.FixLengthB(TypeCon.StrToInt(str_NameCharacter), Model.PTitle)));
                        }
                        if (TypeCon.StrToInt(str_ContentCharacter) == 0)
                        {
                            parseStr2 = StringHelper.GetReplace(parseStr2, "[#Content]", StringHelper.NoHTML(Model.PContent));
                        }
                        else
                        {
                            parseStr2 = StringHelper.GetReplace(parseStr2, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(str_ContentCharacter), StringHelper.NoHTML(Model.PContent)));
                        }
                        parsetmp1.Append(parseStr2);
                    }
                    parseStr1 = parseStr;
                    // The row's concatenated cells replace Label_ChildContent in a fresh copy of
                    // the template, and each filled row is appended to parselist.
                    parseStr1 = StringHelper.GetReplace(parseStr1, Label_ChildContent, parsetmp1.ToString());
                    parselist.Append(parseStr1);
                }

                // Comments that do not fill a whole row are rendered as one final, shorter row.
                if (pc.Count > pagenum * showcolumns)
                {
                    string parseStr1 = "";
                    StringBuilder parsetmp1 = new StringBuilder();
                    // The range runs from the first leftover index to the end of the page; with 7
                    // comments and 3 columns it starts at index 6 and has a count of 1.
                    List<GALVATRA.Model.ProComment> aa = pc.GetRange(pagenum * showcolumns, pc.Count - pagenum * showcolumns);
                    foreach (GALVATRA.Model.ProComment pcs in aa)
                    {
                        GALVATRA.Model.ProComment Model = pcs;
                        rowNumber += 1;
                        string parseStr2 = "";
                        parseStr2 = Label_ChildInserted;
                        parseStr2 = StringHelper.GetReplace(parseStr2, "[#Num]", rowNumber.ToString());
                        parseStr2 = StringHelper.GetReplace(parseStr2, "[#Numjs]", (rowNumber - 1).ToString());
                        parseStr2 = StringHelper.GetReplace(parseStr2, "[#UserName]", HttpUtility.HtmlEncode(Model.PUserName));
                        parseStr2 = StringHelper.GetReplace(parseStr2, "[#UsserIp]", HttpUtility.HtmlEncode(Model.PUsserIp));
                        if (!Utils.StrIsNullOrEmpty(Model.PReContent))
                        {
                            string parseStr3 = Label_ChildReInserted;
                            parseStr3 = StringHelper.GetReplace(parseStr3, "[#ReContent]", StringHelper.DelHtml(Model.PReContent));
                            parseStr2 = StringHelper.GetReplace(parseStr2, Label_ChildReContent, parseStr3);
                        }
                        else
                        {
                            parseStr2 = StringHelper.GetReplace(parseStr2, Label_ChildReContent, "");
                        }
                        parseStr2 = StringHelper.GetReplace(parseStr2, "[#AddDate]", Model.PAddDate.ToString());
                        parseStr2 = StringHelper.GetReplace(parseStr2, "[#Email]", HttpUtility.HtmlEncode(Model.PEmail));
                        if (TypeCon.StrToInt(str_NameCharacter) == 0)
                        {
                            parseStr2 = StringHelper.GetReplace(parseStr2, "[#Name]", HttpUtility.HtmlEncode(Model.PTitle));
                        }
                        else
                        {
                            parseStr2 = StringHelper.GetReplace(parseStr2, "[#Name]", HttpUtility.HtmlEncode(StringHelper.FixLengthB(TypeCon.StrToInt(str_NameCharacter), Model.PTitle)));
                        }
                        if (TypeCon.StrToInt(str_ContentCharacter) == 0)
                        {
                            parseStr2 = StringHelper.GetReplace(parseStr2, "[#Content]", StringHelper.NoHTML(Model.PContent));
                        }
                        else
                        {
                            parseStr2 = StringHelper.GetReplace(parseStr2, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(str_ContentCharacter), StringHelper.NoHTML(Model.PContent)));
                        }
                        parsetmp1.Append(parseStr2);
                    }
                    // The loop adds one filler per missing cell, (pagenum + 1) * showcolumns -
                    // pc.Count of them: (2 + 1) * 3 - 7 = 2 fillers for the example above, which
                    // keeps the grid of cells even.
                    for (int j = 0; j < (pagenum + 1) * showcolumns - pc.Count; j++)
                    {
                        switch (IsOrder)
                        {
                            //分行
                            case 0:
                                parsetmp1.Append("<td></td>");
                                break;
                            //不分行
                            case 1:
                                parsetmp1.Append("<li></li>");
                                break;
                            //参数区
                            case -1:
                                break;
                        }
                    }
                    parseStr1 = parseStr;
                    parseStr1 = StringHelper.GetReplace(parseStr1, Label_ChildContent, parsetmp1.ToString());
                    parselist.Append(parseStr1);
                }
            }

            // There is output if either mode produced text, and parselist wins when it is
            // non-empty. parseStr1 refers to the chosen builder itself, not a copy, so appending
            // the pager changes that builder.
            if (!Utils.StrIsNullOrEmpty(parsetmp.ToString()) || !Utils.StrIsNullOrEmpty(parselist.ToString()))
            {
                StringBuilder parseStr1 = new StringBuilder();
                parseStr1 = parsetmp;
                if (!Utils.StrIsNullOrEmpty(parselist.ToString()))
                    parseStr1 = parselist;
                // The pager is added only under front-end pagination ("0") and only when the
                // template had a pager block. [#PageUrl] carries Action=Page, which the redirect
                // above turns into a pages= URL. [#NextPage] comes from SetLink1 with the total
                // count, the current page, the page size and the unit, and the Id pair keeps the
                // product filter on the page links.
                if (str_WhetherPagination == "0" && Label_ChildPageContent.Length > 0)
                {
                    string ff = Label_ChildPageInserted;
                    if (ProId != 0)
                    {
                        ff = StringHelper.GetReplace(ff, "[#PageUrl]", Common.UrlStr(urlName, "Action=Page;Id=" + ProId + ";pages=" + pages, ""));
                        ff = StringHelper.GetReplace(ff, "[#NextPage]", SetLink1(showpage, pages, pagecount, str_PageUnit, "", 0, "Id=" + ProId));
                    }
                    else
                    {
                        ff = StringHelper.GetReplace(ff, "[#PageUrl]", Common.UrlStr(urlName, "Action=Page;pages=" + pages, ""));
                        ff = StringHelper.GetReplace(ff, "[#NextPage]", SetLink1(showpage, pages, pagecount, str_PageUnit, "", 0, ""));
                    }
                    parseStr1.Append(ff);
                }
                return parseStr1.ToString();
            }
            else if (TypeCon.StrToInt(str_WhetherPagination) == 0)
            {
                return "暂无相关留言";
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        ///  解析标签的具体内容,适用于招聘详细
        /// </summary>
        /// <returns></returns>
        public string JobContent()
        {
            // The job detail uses no label parameters; the job id comes only from the Id query
            // value and defaults to 0 when absent.
            string parseStr = Label_Inserted;

            int ID = 0;
            ID = UrlOper.GetInt("Id", ID);
            GALVATRA_Jobs bll = new GALVATRA_Jobs();
            GALVATRA.Model.Jobs Model = bll.GetModel(ID);
            // When GetModel finds no job, the method returns an empty string, so the whole label
            // disappears.
            if ((Model != null))
            {
                // Presence is checked first so DelHtml runs only when the template actually uses
                // the content placeholder.
                if (parseStr.IndexOf("[#GALVATRA_Content]") > -1)
                {
                    parseStr = StringHelper.GetReplace(parseStr, "[#GALVATRA_Content]", StringHelper.DelHtml(Model.JobContent));
                }
                // [#GALVATRA_Title] and [#Name] both receive JobPosition; [#Date] is AddDate
                // formatted by DTime.FormatDate with style 0.
                parseStr = StringHelper.GetReplace(parseStr, "[#GALVATRA_Title]", Model.JobPosition);
                parseStr = StringHelper.GetReplace(parseStr, "[#Id]", Model.ID.ToString());
                parseStr = StringHelper.GetReplace(parseStr, "[#Date]", GALVATRA.Common.DTime.FormatDate((DateTime)Model.AddDate, 0));
                parseStr = StringHelper.GetReplace(parseStr, "[#Name]", Model.JobPosition);
                parseStr = StringHelper.GetReplace(parseStr, "[#JobNumber]", Model.JobNumber.ToString());
                return parseStr;
            }
            else return string.Empty;
        }

        /// <summary>
        /// 解析标签的具体内容,适用于英文产品类别栏目
        /// </summary>
        /// <returns></returns>
        public string EnProClassContent()
        {
            // Unlike JobContent, this method returns the template even when no class is found,
            // with its placeholders left unfilled.
            string parseStr = Label_Inserted;

            string str_DefaultID = GetParamValue("GALVATRA:DefaultID");
            string str_ClassID = GetParamValue("GALVATRA:ClassID");
            //类别Id
            int ClassID = 0;
            // The id precedence matches ProComments: a nonzero GALVATRA:ClassID wins, otherwise
            // the ClassID query value is used, falling back to GALVATRA:DefaultID.
            if (TypeCon.StrToInt(str_ClassID) == 0)
            {
                ClassID = UrlOper.GetInt("ClassID", TypeCon.StrToInt(str_DefaultID));
            }
            else
            {
                ClassID = TypeCon.StrToInt(str_ClassID);
            }

            GALVATRA_EnProClass cc = new GALVATRA_EnProClass();
            EnProClass Model = new EnProClass();
            // The EnProClass created above is replaced by the result of GetModel, and only that
            // result is read.
            Model = cc.GetModel(ClassID);
            if ((Model != null))
            {
                parseStr = StringHelper.GetReplace(parseStr, "[#Name]", Model.EnClassName);
                // [#PhotoB] comes from GetPhoto with the stored photo URL and argument 1; [#Name]
                // and [#Content] are inserted exactly as stored.
                parseStr = StringHelper.GetReplace(parseStr, "[#PhotoB]", GetPhoto(Model.EnPhotoUrl, 1));
                parseStr = StringHelper.GetReplace(parseStr, "[#Content]", Model.EnClassDescp);
            }
            return parseStr;
        }
    }
}
