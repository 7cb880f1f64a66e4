/*
 * Renders two template labels for the site's pages: a paged list of EnJobs records and a page
 * title for the current category. EnJobsList takes the label template from Label_Inserted and
 * calls ParseLabelChild and ParseLabelChildPage before reading the Label_Child* fields. It then
 * loads one page of records, newest ID first, and substitutes record fields into [#...]
 * placeholders. With a child template, records are grouped into rows of ShowColumns items, and a
 * short last row is padded with empty cells; without one, the whole template is repeated for each
 * record. Title picks a category ID from the label or the query string and builds the title from
 * that category's model for the chosen channel type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using GALVATRA.Common;
using PRINOFEN.Web;
using GALVATRA.Model;
#region 各栏目引用空间
using MySoft.Data;
using GALVATRA.Caches;
#endregion
namespace GALVATRA.TemplateAction
{
    public partial class LabelParse
    {
        #region 招聘信息

        /// <summary>
        /// Returns the rendered job list for one page, with pager markup appended when paging is
        /// on, or a fallback when no record produced output. The value "0" for WhetherPagination
        /// turns paging on; any other value renders only the first page.
        /// </summary>
        public string          EnJobsList()
        {
            // The raw label template serves as the per-record template when there is no child
            // template, and as the row wrapper when there is one.
            string tParseContent = Label_Inserted;
            // These calls come before any read of Label_ChildInserted, Label_ChildContent,
            // Label_ChildPageContent and Label_ChildPageInserted below, so keep them ahead of
            // those reads.
            ParseLabelChild();
            ParseLabelChildPage();
            string ShowRows = GetParamValue("GALVATRA:ShowRows");  //每页显示行数
            string ShowColumns = GetParamValue("GALVATRA:ShowColumns"); //每行显示列数
            string WhetherPagination = GetParamValue("GALVATRA:WhetherPagination"); //总数据多的时候，是否分页
            string PageUnit = GetParamValue("GALVATRA:PageUnit");   //分页风格
            string TempletLayout = GetParamValue("GALVATRA:TempletLayout");//模板的类型
            // The pager section is cut out of the row template so it is not repeated for every row
            // or record; it is added back once at the end as Label_ChildPageInserted.
            if (Label_ChildPageContent.Length != 0)
                tParseContent = GALVATRA.Common.StringHelper.GetReplace(tParseContent, Label_ChildPageContent, "");
            int rows = 1;           //每页显示行数
            rows = GALVATRA.Common.TypeCon.StrToInt(ShowRows, rows);
            int columns = 1;        //行显示列数
            columns = GALVATRA.Common.TypeCon.StrToInt(ShowColumns, columns);
            int PageCurrent = 1;//当前页
            string PageCurrentUrl = GALVATRA.Common.UrlOper.GetUrlName();
            // Only the value "0" enables paging and reads the page from the query string;
            // otherwise PageCurrent stays 1 and only the first PageSize records are shown.
            if (WhetherPagination == "0")
            {
                // PageNum is read from "page" and used only for the redirect below, while the
                // listing itself uses "pages".
                int PageNum = GALVATRA.Common.UrlOper.GetInt("page", 1);

                PageCurrent = GALVATRA.Common.UrlOper.GetInt("pages", PageCurrent);

                string PagesAction = GALVATRA.Common.UrlOper.GetString("Action");

                // Any non-empty Action query value triggers a redirect to the current URL name
                // with pages set to PageNum, which is 1 when "page" is absent.
                // Response.Redirect(string) ends the response, so the rest of the method does not
                // run for that request.
                if (!GALVATRA.Common.Utils.StrIsNullOrEmpty(PagesAction))
                {
                    HttpContext.Current.Response.Redirect(Common.UrlStr(PageCurrentUrl, "pages=" + PageNum, ""));
                }
            }
            //模板的类型
            int TempletType = -1;//-1代表ul，0代表Table，1代表List
            // TempletLayout only decides the padding cells added to a short last row: 0 adds
            // <td></td>, 1 adds <li></li>, and -1 or any other value adds nothing.
            TempletType = GALVATRA.Common.TypeCon.StrToInt(TempletLayout, TempletType);
            StringBuilder ParseContent = new StringBuilder();//实现分页功能的时候生成的内容
            StringBuilder NoPagesParseContent = new StringBuilder();//当总数据比较少的时候，生成的内容
            int scount = 0;      //总数据个数
            int count = 0;//已经生成的数据个数
            // With ShowRows 3 and ShowColumns 4, PageSize is 12, so page 2 shows the 13th to 24th
            // newest records.
            int PageSize = rows * columns;//每页显示数据个数
            // scount counts every EnJobs record with no filter; it is used only by the pager built
            // through SetLink1.
            scount = DbSession.Default.Count<GALVATRA.Model.EnJobs>(WhereClip.All);
            SourceList<EnJobs> tList = new SourceList<EnJobs>();
            // One page of records, ordered by ID descending, is fetched with ToListPage, and its
            // DataSource is cast to SourceList<EnJobs> with as.
            tList = (DbSession.Default.From<EnJobs>().Where(WhereClip.All).OrderBy(EnJobs._.ID.Desc).ToListPage(PageSize, PageCurrent).DataSource as SourceList<EnJobs>);
            int itable_Count = 0;
            // Integer division gives the number of full rows: for 7 records in 3 columns,
            // itable_Count is 2 and one record is left for a partial row.
            itable_Count = tList.Count / columns;
            // Without a child template, every record is rendered with the whole label template and
            // the results are concatenated, ignoring columns and padding.
            if (Label_ChildInserted.Length == 0)
            {
                foreach (EnJobs item in tList)
                {
                    EnJobs mData = item;
                    count += 1;
                    string tContent = "";
                    tContent = tParseContent;
    // The same placeholder set is replaced in all three rendering loops, so a new placeholder must
    // be added to each of them.
    tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Id]", mData.ID.ToString());
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Num]", count.ToString());
	// count runs on across rows within the page, so [#Num] is 1-based and [#Numjs] is 0-based.
	// Neither includes the page offset, so both restart at 1 and 0 on every page.
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Numjs]", (count - 1).ToString());
	// AddDate is cast to DateTime and formatted by DTime.FormatDate with style 0, whereas
	// JobExpirationDate below uses its own ToString format.
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Date]", GALVATRA.Common.DTime.FormatDate((DateTime)mData.AddDate, 0));

	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Name]",mData.JobPosition);
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#JobNumber]", mData.JobNumber.ToString() );
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#JobSalary]", mData.JobSalary);
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#JobAddress]", mData.JobAddress);
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#JobExpirationDate]", mData.JobExpirationDate.ToString());
	// JobContent passes through StringHelper.DelHtml before insertion, unlike the other text
	// fields, which are inserted as stored.
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Content]", GALVATRA.Common.StringHelper.DelHtml(mData.JobContent));

                    NoPagesParseContent.Append(tContent);
                }
            }
            else
            {
                // Each iteration renders one full row of exactly columns records.
                for (int i = 0; i < itable_Count; i++)
                {
                    string MiddleContent = "";//每生成一次，中间点就会变化
                    StringBuilder itemContent = new StringBuilder();
                    // GetRange takes columns records starting at i * columns; with 3 columns, row
                    // 0 gets items 0 to 2 and row 1 gets items 3 to 5.
                    List<EnJobs> tList2 = tList.GetRange(i * columns, columns);
                    foreach (EnJobs item in tList2)
                    {
                        EnJobs mData = item;
                        count += 1;
                        string tContent = "";
                        tContent = Label_ChildInserted;

	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Id]", mData.ID.ToString());
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Num]", count.ToString());
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Numjs]", (count - 1).ToString());
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Date]", GALVATRA.Common.DTime.FormatDate((DateTime)mData.AddDate, 0));

	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Name]",mData.JobPosition);
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#JobNumber]", mData.JobNumber.ToString() );
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#JobSalary]", mData.JobSalary);
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#JobAddress]", mData.JobAddress);
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#JobExpirationDate]", mData.JobExpirationDate.ToString());
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Content]", GALVATRA.Common.StringHelper.DelHtml(mData.JobContent));
                        itemContent.Append(tContent);
                    }
                    MiddleContent = tParseContent;
                    // The rendered items replace Label_ChildContent inside a fresh copy of the
                    // label template, so each row gets its own wrapper markup.
                    MiddleContent = GALVATRA.Common.StringHelper.GetReplace(MiddleContent, Label_ChildContent, itemContent.ToString());
                    ParseContent.Append(MiddleContent);
                }
                // A partial row exists only when the number of records on the page is not a
                // multiple of columns.
                if ((tList.Count) > (itable_Count * columns))
                {
                    string MiddleContent = "";
                    StringBuilder itemContent = new StringBuilder();
                    // Takes the records left after the full rows; for 7 records in 3 columns this
                    // is GetRange(6, 1).
                    List<EnJobs> tList2 = tList.GetRange(itable_Count * columns, tList.Count - (itable_Count * columns));
                    foreach (EnJobs item in tList2)
                    {
                        EnJobs mData = item;
                        count += 1;
                        string tContent = "";
                        tContent = Label_ChildInserted;

	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Id]", mData.ID.ToString());
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Num]", count.ToString());
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Numjs]", (count - 1).ToString());
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Date]", GALVATRA.Common.DTime.FormatDate((DateTime)mData.AddDate, 0));

	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Name]",mData.JobPosition);
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#JobNumber]", mData.JobNumber.ToString() );
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#JobSalary]", mData.JobSalary);
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#JobAddress]", mData.JobAddress);
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#JobExpirationDate]", mData.JobExpirationDate.ToString());
	tContent = GALVATRA.Common.StringHelper.GetReplace(tContent, "[#Content]", GALVATRA.Common.StringHelper.DelHtml(mData.JobContent));
                        itemContent.Append(tContent);
                    }
                    // Padding fills the partial row up to columns cells: for 7 records in 3
                    // columns, (2 + 1) * 3 - 7 = 2 empty cells.
                    for (int j = 0; j < ((itable_Count + 1) * columns - tList.Count); j++)
                    {
                        switch (TempletType)
                        {
                            case 0:
                                itemContent.Append("<td></td>");
                                break;
                            case 1:
                                itemContent.Append("<li></li>");
                                break;
                            default:
                                break;
                        }
                    }
                    MiddleContent = tParseContent;
                    MiddleContent = GALVATRA.Common.StringHelper.GetReplace(MiddleContent, Label_ChildContent, itemContent.ToString());
                    ParseContent.Append(MiddleContent);
                }

            }

            // Output is produced when either builder has content, and only one of them can be
            // filled, since the two branches above exclude each other. When neither has content,
            // the fallback text is returned only if WhetherPagination parses to 0; otherwise the
            // label renders as an empty string.
            if (!Utils.StrIsNullOrEmpty(NoPagesParseContent.ToString()) || !Utils.StrIsNullOrEmpty(ParseContent.ToString()))
            {
                StringBuilder rstr = new StringBuilder();
                // rstr refers to the same builder rather than a copy, so the pager appended below
                // goes straight onto the rendered content.
                rstr = NoPagesParseContent;
                if (!Utils.StrIsNullOrEmpty(ParseContent.ToString()))
                    rstr = ParseContent;
                if (WhetherPagination == "0" && Label_ChildPageContent.Length != 0)
                {
                    string ChildPageInsertedContent = Label_ChildPageInserted;
                    // [#PageUrl] gets a URL that UrlStr builds from the current URL name,
                    // Action=Page and the current page number, with the "En/" argument.
                    ChildPageInsertedContent = GALVATRA.Common.StringHelper.GetReplace(ChildPageInsertedContent, "[#PageUrl]", Common.UrlStr(PageCurrentUrl, "Action=Page;pages=" + PageCurrent, "En/"));
                    // SetLink1 receives the total count, current page, page size and the PageUnit
                    // style, and its result replaces [#NextPage].
                    ChildPageInsertedContent = GALVATRA.Common.StringHelper.GetReplace(ChildPageInsertedContent, "[#NextPage]", SetLink1(scount, PageCurrent, PageSize, PageUnit, "", 1, ""));
                    rstr.Append(ChildPageInsertedContent);
                }
                return rstr.ToString();
            }
            else
            {   if (GALVATRA.Common.TypeCon.StrToInt(WhetherPagination) == 0)
                    return "No recruitment information";
                else
                    return string.Empty;
            }
        }

        #endregion

        #region 选择当前栏目
        /// <summary>
        /// Returns a page title for the channel named by ChannelType. For category channels this is
        /// the category name loaded by NowClassID, with "_" and DefaultTitle appended when
        /// DefaultTitle is set. For example, class name "Shoes" with DefaultTitle "Home" gives
        /// "Shoes_Home".
        /// </summary>
        public string Title()
        {
            string tParseContent = Label_Inserted;
            string ChannelType = GetParamValue("GALVATRA:ChannelType"); //频道模型
            string DefaultClassID = GetParamValue("GALVATRA:DefaultClassID"); //默认显示的类别
            string UsedClassID = GetParamValue("GALVATRA:ClassID"); //指定类别的ID
            string DefaultTitle = GetParamValue("GALVATRA:DefaultTitle");  //显示关键词  
            int NowClassID = 0;
            // A label ClassID that parses to 0 counts as not fixed, so the ClassId query value is
            // used instead, falling back to DefaultClassID.
            if (GALVATRA.Common.TypeCon.StrToInt(UsedClassID) == 0)
            {
                NowClassID = GALVATRA.Common.UrlOper.GetInt("ClassId", GALVATRA.Common.TypeCon.StrToInt(DefaultClassID));
            }
            else
            {
                NowClassID = GALVATRA.Common.TypeCon.StrToInt(UsedClassID);
            }
            // Each list case follows the same rule: a missing model gives DefaultTitle, and a
            // found model gives its name, suffixed when DefaultTitle is non-empty. The English
            // channels read EnClassName, except EnBrandsList and EnVideoList, which read
            // ClassName.
            switch (ChannelType)
            {
                case "NewsList":
                    NewClass tNewsclassModel = new GALVATRA_NewClass().GetModel(NowClassID);
                    // GetModel's result is checked for null, so an unknown ID yields DefaultTitle
                    // rather than an exception.
                    if (tNewsclassModel != null)
                    {
                        if (!Utils.StrIsNullOrEmpty(DefaultTitle))
                        {
                            return tNewsclassModel.ClassName + "_" + DefaultTitle;
                        }
                        return tNewsclassModel.ClassName;
                    }
                    return DefaultTitle;
                case "EnNewsList": //英文新闻列表
                    EnNewClass tNewsclassModelEn = new GALVATRA_EnNewClass().GetModel(NowClassID);
                    if (tNewsclassModelEn != null)
                    {
                        if (!Utils.StrIsNullOrEmpty(DefaultTitle))
                        {
                            return tNewsclassModelEn.EnClassName+ "_" + DefaultTitle;
                        }
                        return tNewsclassModelEn.EnClassName;
                    }
                    return DefaultTitle;
                case "BrandsList": 
                    BrandClass tBrandsModel = new GALVATRA_BrandClass().GetModel(NowClassID);
                    if (tBrandsModel != null)
                    {
                        if (!Utils.StrIsNullOrEmpty(DefaultTitle))
                        {
                            return tBrandsModel.ClassName+ "_" + DefaultTitle;
                        }
                        return tBrandsModel.ClassName;
                    }
                    return DefaultTitle;
                case "EnBrandsList":
                    EnBrandClass tBrandsModelEn = new GALVATRA_EnBrandClass().GetModel(NowClassID);
                    if (tBrandsModelEn != null)
                    {
                        if (!Utils.StrIsNullOrEmpty(DefaultTitle))
                        {
                            return tBrandsModelEn.ClassName + "_" + DefaultTitle;
                        }
                        return tBrandsModelEn.ClassName;
                    }
                    return DefaultTitle;
                case "DownsList":
                    DownClass tDownsModel = new GALVATRA_DownClass().GetModel(NowClassID);
                    if (tDownsModel != null)
                    {
                        if (!Utils.StrIsNullOrEmpty(DefaultTitle))
                        {
                            return tDownsModel.ClassName + "_" + DefaultTitle;
                        }
                        return tDownsModel.ClassName;
                    }
                    return DefaultTitle;
                case "EnDownsList":
                     EnDownClass tDownsModelEn = new GALVATRA_EnDownClass().GetModel(NowClassID);
                    if (tDownsModelEn != null)
                    {
                         if (!Utils.StrIsNullOrEmpty(DefaultTitle))
                        {
                            return tDownsModelEn.EnClassName + "_" + DefaultTitle;
                        }
                        return tDownsModelEn.EnClassName;
                    }
                    return DefaultTitle;
                case "ProList":
                    ProClass tProModel = new GALVATRA_ProClass().GetModel(NowClassID);
                    if (tProModel != null)
                    {
                        if (!Utils.StrIsNullOrEmpty(DefaultTitle))
                        {
                            return tProModel.ClassName + "_" + DefaultTitle;
                        }
                        return tProModel.ClassName;
                    }
                    return DefaultTitle;
                case "EnProList":
                     EnProClass tProModelEn = new GALVATRA_EnProClass().GetModel(NowClassID);
                    if (tProModelEn != null)
                    {
                        if (!Utils.StrIsNullOrEmpty(DefaultTitle))
                        {
                            return tProModelEn.EnClassName + "_" + DefaultTitle;
                        }
                        return tProModelEn.EnClassName;
                    }
                    return DefaultTitle;
                // About pages return the page title alone, without the DefaultTitle suffix.
                case "About":
                    Abouts tAboutModel = new GALVATRA_Abouts().GetModel(NowClassID);
                    if (tAboutModel != null)
                    {
                        return tAboutModel.Title;
                    }
                    return DefaultTitle;
                case "EnAbout":
                    EnAbouts tAboutModelEn = new GALVATRA_EnAbouts().GetModel(NowClassID);
                    if (tAboutModelEn != null)
                    {
                        return tAboutModelEn.EnTitle;
                    }
                    return DefaultTitle;
                case "VideoList":
                     VideoClass tVideosModel = new GALVATRA_VideoClass().GetModel(NowClassID);
                    if (tVideosModel != null)
                    {
                        if (!Utils.StrIsNullOrEmpty(DefaultTitle))
                        {
                            return tVideosModel.ClassName + "_" + DefaultTitle;
                        }
                        return tVideosModel.ClassName;
                    }
                    return DefaultTitle;
                 case "EnVideoList":
                     EnVideoClass tVideosModelEn = new GALVATRA_EnVideoClass().GetModel(NowClassID);
                    if (tVideosModelEn != null)
                    {
                         if (!Utils.StrIsNullOrEmpty(DefaultTitle))
                        {
                            return tVideosModelEn.ClassName + "_" + DefaultTitle;
                        }
                        return tVideosModelEn.ClassName;
                    }
                    return DefaultTitle;
                case "OtherList":
                    OtherClass tOthersModel = new GALVATRA_OtherClass().GetModel(NowClassID);
                    if (tOthersModel != null)
                    {
                        if (!Utils.StrIsNullOrEmpty(DefaultTitle))
                        {
                            return tOthersModel.ClassName + "_" + DefaultTitle;
                        }
                        return tOthersModel.ClassName;
                    }
                    return DefaultTitle;
                case "EnOtherList":
                     EnOtherClass tOthersModelEn = new GALVATRA_EnOtherClass().GetModel(NowClassID);
                    if (tOthersModelEn != null)
                    {
                         if (!Utils.StrIsNullOrEmpty(DefaultTitle))
                        {
                            return tOthersModelEn.EnClassName + "_" + DefaultTitle;
                        }
                        return tOthersModelEn.EnClassName;
                    }
                    return DefaultTitle;
                // An unrecognized or empty ChannelType returns an empty string.
                default:
                    return string.Empty;
            }
        }
        #endregion
    }
}
