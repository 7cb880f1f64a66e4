/*
 * Renders three template labels by filling placeholder tokens in the label's HTML with database
 * content. EnNewClassList reads its settings from the label parameters and the query string.
 * Depending on ColumnContent, it either lists every child English news class with some of its
 * articles, or lays out one page of classes in rows of a fixed column count and appends a pager
 * block once at the end. OtherInfoContent and NewsContent each load one record by ID and raise its
 * hit counter when the body token is present. They then fill title, date, photo and previous/next
 * links found by ID order, and return an empty string when the ID matches no record.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using GALVATRA.Common;
using GALVATRA.Model;
using System.Web;
using MySoft.Data;

namespace GALVATRA.TemplateAction
{
    public partial class LabelParse
    {
        #region 字符串内容
        /// <summary>
        /// 英文新闻分类的列表
        /// </summary>
        public string EnNewClassList()
        {
            // Html starts as the whole label template; every output block below is one copy of it
            // with tokens replaced, so the result is Html repeated once per class or row, not Html
            // wrapped once around all rows.
            string Html = Label_Inserted;
            // Both parse calls run before any of the Label_Child* fields are read further down.
            this.ParseLabelChild();
            this.ParseLabelChildPage();
            // Only the first system-data row is used; its Dir value prefixes the path of the
            // new-item image placed in [#NewSign].
            GALVATRA.Model.SystemData SystemData = new PRINOFEN.Web.GALVATRA_SystemData().GetAllIlist()[0];
            string strDefaultClassID = GetParamValue("GALVATRA:DefaultClassID");
            string strClassID = GetParamValue("GALVATRA:ClassID");
            //循环列表式 或 分页列表式
            string ColumnContent = GetParamValue("GALVATRA:ColumnContent");
            // In the paged layout the page size is ShowRows times ShowColumns; in the
            // class-with-articles layout ShowColumns is instead the number of articles requested
            // for each class.
            string ShowRows = GetParamValue("GALVATRA:ShowRows");
            //列数
            string ShowColumns = GetParamValue("GALVATRA:ShowColumns");
            //分类名称长度
            string NameCharacter = GetParamValue("GALVATRA:NameCharacter");
            //内容长度
            string ContentCharacter = GetParamValue("GALVATRA:ContentCharacter");
            //是否分页
            string WhetherPagination = GetParamValue("GALVATRA:WhetherPagination");
            //静态时含子文件文件名
            string HaveChildFileName = GetParamValue("GALVATRA:HaveChildFileName");
            //静态时不含子文件文件名
            string NoChildFileName = GetParamValue("GALVATRA:NoChildFileName");
            //内容
            string InfoName = GetParamValue("GALVATRA:InfoName");
            //分页个数
            string PageUnit = GetParamValue("GALVATRA:PageUnit");
            //页面布局
            string TempletLayout = GetParamValue("GALVATRA:TempletLayout");

            // The pager markup is cut out of the repeated template so it is not copied into every
            // row; it is added once at the end from Label_ChildPageInserted.
            if (Label_ChildPageContent.Length != 0)
            {
                Html = GALVATRA.Common.StringHelper.GetReplace(Html, Label_ChildPageContent, "");
            }
            PRINOFEN.Web.GALVATRA_EnNewClass EnNewClassClass = new PRINOFEN.Web.GALVATRA_EnNewClass();
            int iRows = 1;
            // Each count starts from a default of 1 (0 for ColumnContent) that is passed to
            // StrToInt as its second argument.
            iRows = GALVATRA.Common.TypeCon.StrToInt(ShowRows, iRows);
            int iColumns = 1;
            iColumns = GALVATRA.Common.TypeCon.StrToInt(ShowColumns, iColumns);
            int iColumn = 0;
            // ColumnContent picks the layout: 0 renders every child class with its articles and
            // returns at once, while any other value renders one page of classes in a grid.
            iColumn = GALVATRA.Common.TypeCon.StrToInt(ColumnContent, iColumn);

            // Empty file-name parameters fall back to fixed page names, so class and article links
            // always have a page to point at even when the label leaves them out.
            if (Utils.StrIsNullOrEmpty(HaveChildFileName))
            {
                HaveChildFileName = "NewsList";
            }
            if (Utils.StrIsNullOrEmpty(NoChildFileName))
            {
                NoChildFileName = "NewsList";
            }
            if (Utils.StrIsNullOrEmpty(InfoName))
            {
                InfoName = "NewsInfo";
            }
            int iDefaultClassId = 0;
            // An explicit GALVATRA:ClassID on the label wins. Only when it is missing or 0 is the
            // ClassId query value read, falling back to GALVATRA:DefaultClassID.
            if (GALVATRA.Common.TypeCon.StrToInt(strClassID) == 0)
            {
                // GetInt reads ClassId from the query string with DefaultClassID as its fallback,
                // so the same list label can be narrowed by its URL.
                iDefaultClassId = GALVATRA.Common.UrlOper.GetInt("ClassId", TypeCon.StrToInt(strDefaultClassID));
            }
            else
            {
                iDefaultClassId = GALVATRA.Common.TypeCon.StrToInt(strClassID);
            }
            int iRecords = 1;
            // strNowPage is the current page name, reused for the redirect and pager URLs that
            // lead back to this same page.
            string strNowPage = GALVATRA.Common.UrlOper.GetUrlName();
            // A WhetherPagination value of exactly "0" is what switches paging on; any other text
            // leaves iRecords at 1.
            if (WhetherPagination == "0")
            {
                int iNowPages = GALVATRA.Common.UrlOper.GetInt("page", 1);
                // "pages" is the page number actually used for slicing below, while "page" is read
                // only so it can be carried into the redirect.
                iRecords = GALVATRA.Common.UrlOper.GetInt("pages", iRecords);
                string Action = GALVATRA.Common.UrlOper.GetString("Action");
                // When an Action query value is present, the request is redirected to a URL
                // carrying the "page" value as "pages", plus the class ID when one is set. For
                // example, page=3 with class 5 gives a URL built from "ClassId=5;pages=3".
                // Response.Redirect(url) ends the current response, so nothing below runs for such
                // a request.
                if (!GALVATRA.Common.Utils.StrIsNullOrEmpty(Action))
                {
                    if (iDefaultClassId == 0)
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(strNowPage, "pages=" + iNowPages, "En/"));
                    }
                    else
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(strNowPage, "ClassId=" + iDefaultClassId + ";pages=" + iNowPages, "En/"));
                    }
                }
            }
            // TempletLayout chooses the filler for empty grid cells at the end: 0 adds <td></td>,
            // 1 adds <li></li>, and -1 (the default) or any other value adds nothing.
            int iLayoutType = -1;
            //根据内容的布局去执行，列表或表格
            iLayoutType = GALVATRA.Common.TypeCon.StrToInt(TempletLayout, iLayoutType);
            //重复模板大容
            StringBuilder sbAll = new StringBuilder();
            // sbAll collects blocks built with the child-row template, and sbBase collects
            // whole-template blocks when there is no child template; in the paged layout only one
            // of them gets filled.
            StringBuilder sbBase = new StringBuilder();
            int iClasstCount = 0;
            // iClasstCount numbers classes and iAllContCount numbers articles across the whole
            // output. Neither is reset per class, so with two classes of three articles each,
            // [#Num] runs from 1 to 6.
            int iAllContCount = 0;
            if (iColumn == 0)
            {
                // For each child class of iDefaultClassId, one full copy of Html is produced, with
                // that class's article rows put in place of Label_ChildContent.
                SourceList<GALVATRA.Model.EnNewClass> EnNewClassList = EnNewClassClass.GetList(iDefaultClassId);
                foreach (GALVATRA.Model.EnNewClass ENNewList in EnNewClassList)
                {
                    GALVATRA.Model.EnNewClass Model = ENNewList as GALVATRA.Model.EnNewClass;
                    iClasstCount += 1;
                    string sAll = "";

                    StringBuilder sbChildAll = new StringBuilder();

                    // GetTopList is asked for iColumns articles under this class's EnClassPath, so
                    // ShowColumns acts as an article count here, not as a page size.
                    SourceList<GALVATRA.Model.EnNews> EnNewsList = new PRINOFEN.Web.GALVATRA_EnNews().GetTopList(iColumns, Model.EnClassPath);

                    foreach (GALVATRA.Model.EnNews ENewList in EnNewsList)
                    {
                        iAllContCount += 1;
                        string sChildAll = "";
                        sChildAll = Label_ChildInserted;
                        // [#Num] is the 1-based position and [#Numjs] is the same position 0-based
                        // for use as a script index; the third article gives 3 and 2.
                        sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#Num]", iAllContCount.ToString());
                        sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#Numjs]", (iAllContCount - 1).ToString());
                        // Article links go to the InfoName page under the "En/" prefix, with the
                        // article ID as the Id query value.
                        sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#Url]", Common.UrlStr(InfoName, "Id=" + ENewList.ID, "En/"));
                        sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#Date]", GALVATRA.Common.DTime.FormatDate((DateTime)ENewList.EnAddDate, 0));
                        sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#PhotoB]", GetPhoto(ENewList.EnNewPic, 1));

                        // A NameCharacter of 0 keeps the full title; any other number is passed to
                        // FixLengthB as the length limit.
                        if (GALVATRA.Common.TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#Name]", ENewList.EnTitle);
                        }
                        else
                        {
                            sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#Name]", GALVATRA.Common.StringHelper.FixLengthB(GALVATRA.Common.TypeCon.StrToInt(NameCharacter), ENewList.EnTitle));
                        }
                        // The content is trimmed only after NoHTML has run, so the limit applies
                        // to text with tags removed; with ContentCharacter 0 the stored HTML is
                        // inserted untouched.
                        if (GALVATRA.Common.TypeCon.StrToInt(ContentCharacter) == 0)
                        {
                            sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#Content]", ENewList.EnNewContent);
                        }
                        else
                        {
                            sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#Content]", GALVATRA.Common.StringHelper.FixLengthB(GALVATRA.Common.TypeCon.StrToInt(ContentCharacter), GALVATRA.Common.StringHelper.NoHTML(ENewList.EnNewContent)));
                        }
                        // [#NewSign] gets the new-item image when CompareDate with 7 returns true
                        // for the current time and the add date; otherwise it is replaced with
                        // nothing, so the token never reaches the page.
                        if (GALVATRA.Common.DTime.CompareDate(DateTime.Now.ToString(), ENewList.EnAddDate.ToString(), 7))
                        {
                            sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#NewSign]", "<img src=\"" + SystemData.Dir + "images/new.gif\" />");
                        }
                        else
                        {
                            sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#NewSign]", "");
                        }
                        sbChildAll.Append(sChildAll);
                    }

                    sAll = Html;
                    // This class's article rows replace the child block inside its own copy of
                    // Html before the class tokens are filled.
                    sAll = GALVATRA.Common.StringHelper.GetReplace(sAll, Label_ChildContent, sbChildAll.ToString());
                    sAll = GALVATRA.Common.StringHelper.GetReplace(sAll, "[#ClassNum]", iClasstCount.ToString());
                    sAll = GALVATRA.Common.StringHelper.GetReplace(sAll, "[#ClassNumjs]", (iClasstCount - 1).ToString());

                    string strClassUrl = string.Empty;
                    // Classes that have child classes link to HaveChildFileName and the rest link
                    // to NoChildFileName; both links pass the class ID as ClassId.
                    if ((Model.EnClassChildCount > 0) && Model.EnClassChildCount != null)
                    {
                        strClassUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + Model.ID, "En/");
                    }
                    else
                    {
                        strClassUrl = Common.UrlStr(NoChildFileName, "ClassId=" + Model.ID, "En/");
                    }

                    sAll = GALVATRA.Common.StringHelper.GetReplace(sAll, "[#ClassUrl]", strClassUrl);
                    if (GALVATRA.Common.TypeCon.StrToInt(NameCharacter) == 0)
                    {
                        sAll = GALVATRA.Common.StringHelper.GetReplace(sAll, "[#ClassName]", Model.EnClassName);
                    }
                    else
                    {
                        sAll = GALVATRA.Common.StringHelper.GetReplace(sAll, "[#ClassName]", GALVATRA.Common.StringHelper.FixLengthB(GALVATRA.Common.TypeCon.StrToInt(NameCharacter), Model.EnClassName));
                    }
                    sbAll.Append(sAll);
                }

                // This layout returns here, so the pager and the empty-result text further down
                // apply only to the paged layout.
                return sbAll.ToString();
            }
            else
            {
                int iCount = 0;
                int iPageSize = 0;
                // One page holds rows times columns classes; for example, 2 rows of 3 columns
                // gives 6 classes per page.
                iPageSize = iRows * iColumns;
                OrderByClip objOrd = OrderByClip.Default;
                objOrd = GALVATRA.Model.EnNewClass._.EnClassOrder.Desc;
                iCount = EnNewClassClass.GetList(iDefaultClassId).Count();
                SourceList<GALVATRA.Model.EnNewClass> NewClassAll = EnNewClassClass.GetList(iDefaultClassId);
                // The start index is clamped to the range 0 to count. With 6 per page and 14
                // classes, page 3 starts at 12 and takes 2. Page 0 or below starts at 0, and a
                // page past the end starts at the count and takes none.
                int iStart = Math.Max(0, Math.Min(iPageSize * (iRecords - 1), NewClassAll.Count));
                SourceList<GALVATRA.Model.EnNewClass> NewClassBindChild = NewClassAll.GetRange(iStart, Math.Min(iPageSize, NewClassAll.Count - iStart));

                // sPages counts full rows on this page, not pages: 8 classes in 3 columns gives 2
                // full rows and 2 leftover classes.
                int sPages = NewClassBindChild.Count / iColumns;
                // Without a child template, each class gets its own copy of the whole Html, and no
                // grid rows or filler cells are made.
                if (Label_ChildInserted.Length == 0)
                {
                    foreach (GALVATRA.Model.EnNewClass ENNewList in NewClassBindChild)
                    {
                        GALVATRA.Model.EnNewClass Model = ENNewList as GALVATRA.Model.EnNewClass;
                        iClasstCount += 1;
                        string sAll = "";
                        sAll = Html;
                        sAll = GALVATRA.Common.StringHelper.GetReplace(sAll, "[#ClassNum]", iClasstCount.ToString());
                        sAll = GALVATRA.Common.StringHelper.GetReplace(sAll, "[#ClassNumjs]", (iClasstCount - 1).ToString());

                        string strClassUrl = string.Empty;
                        if ((Model.EnClassChildCount > 0) && Model.EnClassChildCount != null)
                        {
                            strClassUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + Model.ID, "En/");
                        }
                        else
                        {
                            strClassUrl = Common.UrlStr(NoChildFileName, "ClassId=" + Model.ID, "En/");
                        }
                        sAll = GALVATRA.Common.StringHelper.GetReplace(sAll, "[#ClassUrl]", strClassUrl);
                        if (GALVATRA.Common.TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            sAll = GALVATRA.Common.StringHelper.GetReplace(sAll, "[#ClassName]", Model.EnClassName);
                        }
                        else
                        {
                            sAll = GALVATRA.Common.StringHelper.GetReplace(sAll, "[#ClassName]", GALVATRA.Common.StringHelper.FixLengthB(GALVATRA.Common.TypeCon.StrToInt(NameCharacter), Model.EnClassName));
                        }
                        sbBase.Append(sAll);
                    }
                }
                else
                {
                    // Each full row becomes one copy of Html whose child block holds iColumns
                    // filled copies of the child template.
                    for (int i = 0; i < sPages; i++)
                    {
                        string sAll = "";
                        StringBuilder sbChildAll = new StringBuilder();
                        // Row i covers indexes i*iColumns onward: with 3 columns, row 0 holds
                        // indexes 0-2 and row 1 holds indexes 3-5.
                        SourceList<GALVATRA.Model.EnNewClass> NewClassList = NewClassBindChild.GetRange(i * iColumns, iColumns);
                        foreach (GALVATRA.Model.EnNewClass ENNewList in NewClassList)
                        {
                            GALVATRA.Model.EnNewClass Model = ENNewList as GALVATRA.Model.EnNewClass;
                            iClasstCount += 1;
                            string sChildAll = "";
                            sChildAll = Label_ChildInserted;
                            sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#ClassNum]", iClasstCount.ToString());
                            sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#ClassNumjs]", (iClasstCount - 1).ToString());

                            string strClassUrl = string.Empty;
                            if ((Model.EnClassChildCount > 0) && Model.EnClassChildCount != null)
                            {
                                strClassUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + Model.ID, "En/");
                            }
                            else
                            {
                                strClassUrl = Common.UrlStr(NoChildFileName, "ClassId=" + Model.ID, "En/");
                            }
                            sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#ClassUrl]", strClassUrl);
                            if (GALVATRA.Common.TypeCon.StrToInt(NameCharacter) == 0)
                            {
                                sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#ClassName]", Model.EnClassName);
                            }
                            else
                            {
                                sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#ClassName]", GALVATRA.Common.StringHelper.FixLengthB(GALVATRA.Common.TypeCon.StrToInt(NameCharacter), Model.EnClassName));
                            }
                            sbChildAll.Append(sChildAll);
                        }
                        sAll = Html;
                        sAll = GALVATRA.Common.StringHelper.GetReplace(sAll, Label_ChildContent, sbChildAll.ToString());
                        sbAll.Append(sAll);
                    }
                    //结束时的所有内容
                    if (NewClassBindChild.Count > sPages * iColumns)
                    {
                        // When the classes do not fill the last row, the leftover ones form one
                        // more row, built the same way as the full rows.
                        string sAll = "";
                        StringBuilder sbChildAll = new StringBuilder();
                        // The leftover row starts right after the last full row and takes the
                        // rest; with 8 classes in 3 columns, that is indexes 6 and 7.
                        SourceList<GALVATRA.Model.EnNewClass> NewClassList = NewClassBindChild.GetRange(sPages * iColumns, NewClassBindChild.Count - sPages * iColumns);
                        foreach (GALVATRA.Model.EnNewClass ENNewList in NewClassList)
                        {
                            GALVATRA.Model.EnNewClass Model = ENNewList as GALVATRA.Model.EnNewClass;
                            iClasstCount += 1;
                            string sChildAll = "";
                            sChildAll = Label_ChildInserted;
                            sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#ClassNum]", iClasstCount.ToString());
                            sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#ClassNumjs]", (iClasstCount - 1).ToString());
                            string strClassUrl = string.Empty;
                            if ((Model.EnClassChildCount > 0) && Model.EnClassChildCount != null)
                            {
                                strClassUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + Model.ID, "En/");
                            }
                            else
                            {
                                strClassUrl = Common.UrlStr(NoChildFileName, "ClassId=" + Model.ID, "En/");
                            }
                            sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#ClassUrl]", strClassUrl);
                            if (GALVATRA.Common.TypeCon.StrToInt(NameCharacter) == 0)
                            {
                                sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#ClassName]", Model.EnClassName);
                            }
                            else
                            {
                                sChildAll = GALVATRA.Common.StringHelper.GetReplace(sChildAll, "[#ClassName]", GALVATRA.Common.StringHelper.FixLengthB(GALVATRA.Common.TypeCon.StrToInt(NameCharacter), Model.EnClassName));
                            }
                            sbChildAll.Append(sChildAll);
                        }

                        //对余下的空白进行空补充
                        for (int j = 0; j < ((sPages + 1) * iColumns - NewClassBindChild.Count); j++)
                        {
                            // The last row is topped up with empty cells to reach iColumns. For
                            // example, 8 classes in 3 columns leave 2 in the last row, so
                            // (2+1)*3-8 = 1 filler cell is added.
                            switch (iLayoutType)
                            {
                                case 0: //表格
                                    sbChildAll.Append("<td></td>");
                                    break;
                                case 1: //列表
                                    sbChildAll.Append("<li></li>");
                                    break;
                                default:
                                    break;
                            }
                        }

                        // The leftover row plus its filler replaces the child block in one more
                        // copy of Html.
                        sAll = Html;
                        sAll = GALVATRA.Common.StringHelper.GetReplace(sAll, Label_ChildContent, sbChildAll.ToString());
                        sbAll.Append(sAll);
                    }
                }
                // Output is built only when either builder has text; otherwise the fixed message
                // or an empty string is returned below.
                if (!Utils.StrIsNullOrEmpty(sbAll.ToString()) || !Utils.StrIsNullOrEmpty(sbBase.ToString()))
                {
                    StringBuilder sbFinish = new StringBuilder();
                    // sbFinish refers to sbAll when that has text and to sbBase otherwise, not to
                    // a copy, so the pager appended below goes into that same builder.
                    sbFinish = sbBase;
                    if (!Utils.StrIsNullOrEmpty(sbAll.ToString()))
                        sbFinish = sbAll;


                    // The pager is added once after all rows, and only when paging is on and the
                    // template had a pager block.
                    if (WhetherPagination == "0" && Label_ChildPageContent.Length != 0)
                    {
                        string strPages = Label_ChildPageInserted;
                        if (iDefaultClassId != 0)
                        {
                            // [#PageUrl] points back to this page with Action=Page and the current
                            // page number, which triggers the redirect above on the next request;
                            // the class ID is carried along when one is set.
                            strPages = GALVATRA.Common.StringHelper.GetReplace(strPages, "[#PageUrl]", Common.UrlStr(strNowPage, "Action=Page;ClassId=" + iDefaultClassId + ";pages=" + iRecords, "En/"));
                            // SetLink1 receives the total class count, the current page, the page
                            // size and PageUnit, plus the ClassId pair so page links stay on the
                            // same class.
                            strPages = GALVATRA.Common.StringHelper.GetReplace(strPages, "[#NextPage]", SetLink1(iCount, iRecords, iPageSize, PageUnit, "", 0, "ClassId=" + iDefaultClassId));
                        }
                        else
                        {
                            // With no class selected, the pager URLs carry only the page values.
                            strPages = GALVATRA.Common.StringHelper.GetReplace(strPages, "[#PageUrl]", Common.UrlStr(strNowPage, "Action=Page;pages=" + iRecords, "En/"));
                            strPages = GALVATRA.Common.StringHelper.GetReplace(strPages, "[#NextPage]", SetLink1(iCount, iRecords, iPageSize, PageUnit, "", 0, ""));
                        }
                        sbFinish.Append(strPages);
                    }
                    return sbFinish.ToString();
                }
                else
                {
                    // With no rows, the fixed message is shown only when WhetherPagination
                    // converts to 0; otherwise the label renders as nothing.
                    if (GALVATRA.Common.TypeCon.StrToInt(WhetherPagination) == 0)
                    {
                        return "No News Categories";
                    }
                    else
                    {
                        return string.Empty;
                    }

                }
            }
        }

        /// <summary>
        /// 其他信息的列表
        /// </summary>
        public string OtherInfoContent()
        {
            // Fills one detail page for an OtherInfo record; the ID is chosen from the label or
            // the query string as described below.
            string Html = Label_Inserted;
            string strDefaultID = GetParamValue("GALVATRA:DefaultID");  //默认的ID
            string strId = GetParamValue("GALVATRA:ID");  //指定的ID

            // The ID is chosen the same way as the class in the list: an explicit GALVATRA:ID
            // wins, and otherwise the Id query value is used, falling back to GALVATRA:DefaultID.
            int iId = 0;  //实际的ID

            if (GALVATRA.Common.TypeCon.StrToInt(strId) == 0)
            {
                iId = GALVATRA.Common.UrlOper.GetInt("Id", TypeCon.StrToInt(strDefaultID));
            }
            else
            {
                iId = GALVATRA.Common.TypeCon.StrToInt(strId);
            }
            PRINOFEN.Web.GALVATRA_OtherClass OtherClass = new PRINOFEN.Web.GALVATRA_OtherClass();
            PRINOFEN.Web.GALVATRA_OtherInfo OtherInfo = new PRINOFEN.Web.GALVATRA_OtherInfo();
            GALVATRA.Model.OtherInfo Model1 = OtherInfo.GetModel(iId);

            // Every token is filled only for an existing record; for an unknown ID the whole label
            // becomes an empty string.
            if (Model1 != null)  //判断是否为存在的ID
            {
                // The hit counter is raised in the database only when the label shows the body, so
                // labels that show only a title or links do not count a view. [#Hits] below shows
                // the value loaded before this increase.
                if (Html.IndexOf("[#GALVATRA_Content]") > -1)
                {
                    DbSession.Default.Update<GALVATRA.Model.OtherInfo>(GALVATRA.Model.OtherInfo._.Hits, GALVATRA.Model.OtherInfo._.Hits + 1, GALVATRA.Model.OtherInfo._.ID == iId);
                    Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#GALVATRA_Content]", Model1.OtherContent);
                }

                // The page title is "item title_class name", or the item title alone when its class
                // is missing.
                var titleClass = OtherClass.GetModel(TypeCon.StrToInt(Model1.OtherClassId));
                Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#GALVATRA_Title]", titleClass != null ? Model1.OtherTitle + "_" + titleClass.ClassName : Model1.OtherTitle);
                Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#Name]", Model1.OtherTitle);
                Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#Date]", GALVATRA.Common.DTime.FormatDate((DateTime)Model1.AddDate, 0));
                Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#Hits]", Model1.Hits.ToString());
                Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PhotoB]", GetPhoto(Model1.OtherPicBUrl, 1));
                // The large and small photos go through GetPhoto with different second arguments,
                // 1 and 2.
                Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PhotoS]", GetPhoto(Model1.OtherSmallUrl, 2));
                Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#OtherSource]", Model1.OtherSource);
                int iNex = 0;
                // The next item is the smallest ID above the current one, and the query has no
                // class condition. With IDs 4, 7 and 9 and current ID 7, next is 9 and previous is
                // 4.
                iNex = DbSession.Default.Min<GALVATRA.Model.OtherInfo, int>(GALVATRA.Model.OtherInfo._.ID, GALVATRA.Model.OtherInfo._.ID > iId);
                // When no next item is found, or its record cannot be loaded, [#NexName] gets a
                // fixed placeholder text and [#NexUrl] leads to the Others list for the current
                // item's class.
                if (iNex > 0)
                {
                    GALVATRA.Model.OtherInfo ModelNex = OtherInfo.GetModel(iNex);
                    if (ModelNex != null)
                    {
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#NexName]", ModelNex.OtherTitle);
                        // Links to another item use the OtherInfo page with the Id query value and
                        // no language prefix.
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#NexUrl]", Common.UrlStr("OtherInfo", "Id=" + ModelNex.ID, ""));
                    }
                    else
                    {
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#NexName]", "没有了");
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#NexUrl]", Common.UrlStr("Others", "Classid=" + Model1.OtherClassId, ""));
                    }
                }
                else
                {
                    Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#NexName]", "没有了");
                    Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#NexUrl]", Common.UrlStr("Others", "Classid=" + Model1.OtherClassId, ""));
                }
                int iPre = 0;
                // The previous item is the largest ID below the current one, with the same
                // placeholder and Others-list fallback as the next link.
                iPre = DbSession.Default.Max<GALVATRA.Model.OtherInfo, int>(GALVATRA.Model.OtherInfo._.ID, GALVATRA.Model.OtherInfo._.ID < iId);
                if (iPre > 0)
                {
                    GALVATRA.Model.OtherInfo ModelNex = OtherInfo.GetModel(iPre);
                    if (ModelNex != null)
                    {
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PreName]", ModelNex.OtherTitle);
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PreUrl]", Common.UrlStr("OtherInfo", "Id=" + ModelNex.ID, ""));
                    }
                    else
                    {
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PreName]", "没有了");
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PreUrl]", Common.UrlStr("Others", "Classid=" + Model1.OtherClassId, ""));
                    }

                }
                else
                {
                    Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PreName]", "没有了");
                    Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PreUrl]", Common.UrlStr("Others", "Classid=" + Model1.OtherClassId, ""));
                }

                return Html;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// 新闻的内容
        /// </summary>
        public string NewsContent()
        {
            // Fills one news detail page. Unlike OtherInfoContent, the ID comes only from the Id
            // query value, defaulting to 0, and every link here is built without the "En/" prefix.
            string Html = Label_Inserted;
            string TxtNowPage = GALVATRA.Common.UrlOper.GetUrlName();
            string HaveChildFileName = GetParamValue("GALVATRA:HaveChildFileName");
            string NoChildFileName = GetParamValue("GALVATRA:NoChildFileName");
            int iId = 0;
            iId = GALVATRA.Common.UrlOper.GetInt("Id", iId);
            PRINOFEN.Web.GALVATRA_NewClass NewsClass = new PRINOFEN.Web.GALVATRA_NewClass();
            PRINOFEN.Web.GALVATRA_News NewList = new PRINOFEN.Web.GALVATRA_News();
            GALVATRA.Model.News Model = NewList.GetModel(iId);

            if (Model != null)
            {
                if (Html.IndexOf("[#GALVATRA_Content]") > -1)
                {
                    // As in OtherInfoContent, NewRcount is raised only when the body token is
                    // present, and [#Hits] shows the count loaded before the increase.
                    DbSession.Default.Update<News>(News._.NewRcount, News._.NewRcount + 1, News._.ID == iId);
                    Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#GALVATRA_Content]", Model.NewContent);
                }

                // The page title joins the news title and its class name with an underscore.
                Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#GALVATRA_Title]", Model.Title + "_" + NewsClass.GetModel(Model.ClassId.Value).ClassName);
                Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#Name]", Model.Title);
                Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#Date]", GALVATRA.Common.DTime.FormatDate((DateTime)Model.AddDate, 0));
                Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#Hits]", Model.NewRcount.ToString());
                Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PhotoB]", GetPhoto(Model.NewPic, 1));
                Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#NewSource]", Model.NewSource);
                // Class-name lookups run only when their tokens appear in the template, so
                // templates without them make no extra queries.
                if (Html.IndexOf("[#BigClassName]") > -1)
                {
                    // The top-level class is found from the second piece of the comma-split
                    // ClassPath, then looked up by the path form ",id,"; it links to
                    // HaveChildFileName.
                    string strBigClassId = GALVATRA.Common.StringHelper.SplitString(Model.ClassPath, ",")[1];

                    GALVATRA.Model.NewClass NewsClassModel = NewsClass.GetModel("," + strBigClassId + ",");

                    // When no class matches, the name and URL tokens are replaced with nothing, so
                    // no raw token is left in the page.
                    if (NewsClassModel != null)
                    {
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#BigClassName]", NewsClassModel.ClassName);
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#BigClassUrl]", Common.UrlStr(HaveChildFileName, "ClassId=" + NewsClassModel.ID, ""));
                    }
                    else
                    {
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#BigClassName]", "");
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#BigClassUrl]", "");
                    }
                }
                if (Html.IndexOf("[#SmallClassName]") > -1)
                {
                    // The article's own class is looked up by its full ClassPath and links to
                    // NoChildFileName.
                    GALVATRA.Model.NewClass NewsClassModel = NewsClass.GetModel(Model.ClassPath);
                    if (NewsClassModel != null)
                    {
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#SmallClassName]", NewsClassModel.ClassName);
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#SmallClassUrl]", Common.UrlStr(NoChildFileName, "ClassId=" + NewsClassModel.ID, ""));
                    }
                    else
                    {
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#SmallClassName]", "");
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#SmallClassUrl]", "");
                    }
                }

                int iNex = 0;
                // Next and previous news follow ID order across all classes, as in
                // OtherInfoContent. Their links reuse the current page name, and the fallback goes
                // to the NoChildFileName list for this article's class.
                iNex = DbSession.Default.Min<News, int>(News._.ID, News._.ID > iId);
                if (iNex > 0)
                {
                    GALVATRA.Model.News ModelNex = NewList.GetModel(iNex);
                    if (ModelNex != null)
                    {
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#NexName]", ModelNex.Title);
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#NexUrl]", Common.UrlStr(TxtNowPage, "Id=" + ModelNex.ID, ""));
                    }
                    else
                    {
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#NexName]", "没有了");
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#NexUrl]", Common.UrlStr(NoChildFileName, "Classid=" + Model.ClassId, ""));
                    }
                }
                else
                {
                    Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#NexName]", "没有了");
                    Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#NexUrl]", Common.UrlStr(NoChildFileName, "Classid=" + Model.ClassId, ""));
                }
                int iPre = 0;
                // The previous article is the largest ID below the current one, with the same
                // fallback as the next link.
                iPre = DbSession.Default.Max<News, int>(News._.ID, News._.ID < iId);
                if (iPre > 0)
                {
                    GALVATRA.Model.News ModelNex = NewList.GetModel(iPre);
                    if (ModelNex != null)
                    {
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PreName]", ModelNex.Title);
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PreUrl]", Common.UrlStr(TxtNowPage, "Id=" + ModelNex.ID, ""));
                    }
                    else
                    {
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PreName]", "没有了");
                        Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PreUrl]", Common.UrlStr(NoChildFileName, "Classid=" + Model.ClassId, ""));
                    }

                }
                else
                {
                    Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PreName]", "没有了");
                    Html = GALVATRA.Common.StringHelper.GetReplace(Html, "[#PreUrl]", Common.UrlStr(NoChildFileName, "Classid=" + Model.ClassId, ""));
                }

                return Html;
            }
            else
                return string.Empty;
        }
        #endregion


    }
}
