/*
 * Builds HTML for three template labels on LabelParse: a paged list of English videos, a paged
 * list of job postings still within their expiry window, and a two-level list of English product
 * classes. Each method calls ParseLabelChild and ParseLabelChildPage, then reads Label_Inserted,
 * the Label_Child* fields and GetParamValue parameters, and works only on local strings and
 * builders. The two list methods query DbSession.Default for one page of records and fill
 * placeholders such as [#Name] in a copy of the template for each record. Without a child
 * template, records are appended one after another. With a child template, records are grouped
 * into rows of ShowColumns cells wrapped in the outer text, and a short last row is padded with
 * empty cells. When paging is on they append a pager block built by SetLink1, and when nothing is
 * rendered they return a fallback message or an empty string.
 */
using System;
using System.Text;
using System.Web;
using GALVATRA.Caches;
using GALVATRA.Common;
using GALVATRA.Model;
using MySoft.Data;
using PRINOFEN.Web;

namespace GALVATRA.TemplateAction
{
    public partial class LabelParse
    {
        /// <summary>
        /// 英文视频列表
        /// </summary>
        public string EnVideoList()
        {
            //内容
            string Text = Label_Inserted;

            //获取子标签内容
            ParseLabelChild();
            // Both child parsers run before Label_ChildPageContent, Label_ChildInserted and
            // Label_ChildContent are read below, so this call order has to stay ahead of the
            // content handling.
            ParseLabelChildPage();

            //获取标签参数
            string ClassId = GetParamValue("GALVATRA:DefaultClassID");//默认栏目ID
            // A non-zero ClassID parameter takes precedence over the ClassId query value and over
            // DefaultClassID, as the branch below shows.
            string SClassId = GetParamValue("GALVATRA:ClassID");//栏目ID
            string ShowRows = GetParamValue("GALVATRA:ShowRows");//显示行数
            string ShowColumns = GetParamValue("GALVATRA:ShowColumns");//显示列数
            string NameCharacter = GetParamValue("GALVATRA:NameCharacter");//名称截取数量
            string ShowType = GetParamValue("GALVATRA:ShowType");//排序类型（0：正序，1：倒序）
            string WhetherPagination = GetParamValue("GALVATRA:WhetherPagination");//是否分页（1/0）
            string PageUnit = GetParamValue("GALVATRA:PageUnit");//每页分页显示数量
            string ContentCharacter = GetParamValue("GALVATRA:ContentCharacter");//内容截取数量
            string TempletLayout = GetParamValue("GALVATRA:TempletLayout"); //模板布局（0：表格布局/1：层布局）

            //处理内容
            if (Label_ChildPageContent.Length != 0) Text = StringHelper.GetReplace(Text, Label_ChildPageContent, "");
            // 1 is passed as the fallback to StrToInt, so the rows and columns values start from
            // one row of one column.
            int ShowRows_Int = 1;//显示行数
            ShowRows_Int = TypeCon.StrToInt(ShowRows, ShowRows_Int);
            int ShowColumns_Int = 1;//显示列数
            ShowColumns_Int = TypeCon.StrToInt(ShowColumns, ShowColumns_Int);
            int ClassId_Int = 0;//栏目ID
            // If ClassID parses to 0, the class comes from the URL's ClassId, with DefaultClassID
            // as the fallback. For example, with ClassID empty and ?ClassId=7 in the URL, the
            // class is 7; with ClassID="5", the class is 5 whatever the URL says.
            if (TypeCon.StrToInt(SClassId) == 0)
            {
                ClassId_Int = UrlOper.GetInt("ClassId", TypeCon.StrToInt(ClassId));
            }
            else
            {
                ClassId_Int = TypeCon.StrToInt(SClassId);
            }
            int ShowType_Int = 1;
            ShowType_Int = TypeCon.StrToInt(ShowType, ShowType_Int);//排序类型（0：正序，1：倒序）
            int pages = 1;

            //处理分页
            string UrlName = UrlOper.GetUrlName();
            // Paging setup runs only when the parameter text is exactly "0". The empty-result
            // check near the end compares the parsed integer instead.
            if (WhetherPagination == "0")
            {
                // "page" is used only for the redirect target below, while "pages" is the page
                // number actually fetched and passed to the pager.
                int page = UrlOper.GetInt("page", 1);
                pages = UrlOper.GetInt("pages", pages);
                string Action = UrlOper.GetString("Action");
                // A request carrying Action, such as the [#PageUrl] link built further down, is
                // sent back to the same page name with pages set from "page" and Action dropped.
                // The one-argument Response.Redirect ends the current response, so the rest of the
                // method does not run for that request.
                if (!Utils.StrIsNullOrEmpty(Action))
                {
                    if (ClassId_Int == 0)
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(UrlName, "pages=" + page, ""));
                    }
                    else
                    {
                        // The class is kept in the redirect so the filtered list survives the
                        // round trip. Parameters are joined with ';' in the format Common.UrlStr
                        // takes.
                        HttpContext.Current.Response.Redirect(Common.UrlStr(UrlName, "ClassId=" + ClassId_Int + ";pages=" + page, ""));
                    }
                }
            }
            // With -1 as the fallback, a missing or unparseable layout pads nothing in the switch
            // on the short last row.
            int TempletLayout_Int = -1;//模板布局
            TempletLayout_Int = TypeCon.StrToInt(TempletLayout, TempletLayout_Int);

            StringBuilder sbTempletLayout_0 = new StringBuilder();//表格布局
            StringBuilder sbTempletLayout_1 = new StringBuilder();//层布局
            int Recordcount = 0;//记录总数
            int TopNum = 0;//取数量
            // Page size is rows times columns. For example, 3 rows and 4 columns fetch 12 videos
            // per page.
            TopNum = ShowRows_Int * ShowColumns_Int;

            //设置查询参数
            WhereClip WhereClip_And = WhereClip.All;
            // With a class selected and found, only videos whose VClasspath contains that class's
            // ClassPath are kept, which is a substring match. If the class ID does not resolve to
            // a model, the filter stays WhereClip.All and every video is listed.
            if (ClassId_Int != 0)
            {
                EnVideoClass classModel = new GALVATRA_EnVideoClass().GetModel(ClassId_Int);
                if (classModel != null)
                {
                    WhereClip_And = WhereClip_And && EnVideos._.VClasspath.Contains(classModel.ClassPath);
                }
            }
            OrderByClip orderby = OrderByClip.Default;
            // Only ShowType 1 sorts newest ID first. Any other value keeps OrderByClip.Default.
            if (ShowType_Int == 1)
            {
                orderby = EnVideos._.ID.Desc;
            }

            // The count uses the same filter but no page limit, because the pager needs the total
            // number of records and not the size of this page.
            Recordcount = DbSession.Default.Count<EnVideos>(WhereClip_And);
            SourceList<EnVideos> jlist = new SourceList<EnVideos>();
            // ToListPage takes the page size and the 1-based page number from "pages". The result
            // is cast with 'as' to SourceList so GetRange can slice it by row below.
            jlist = DbSession.Default.From<EnVideos>().Where(WhereClip_And).OrderBy(orderby).ToListPage(TopNum, pages).DataSource as SourceList<EnVideos>;

            int Num = 0;
            // Integer division gives the number of full rows. For example, 10 videos in 4 columns
            // gives 2 full rows and 2 leftover videos.
            int Templet_max = jlist.Count / ShowColumns_Int;
            // An empty child template means each video renders the whole label text into
            // sbTempletLayout_1. Otherwise the grid branch fills sbTempletLayout_0, so only one
            // builder is ever filled in a call.
            if (Label_ChildInserted.Length == 0)
            {
                foreach (EnVideos xjlist in jlist)
                {
                    Num = Num + 1;
                    string temtxt = "";
                    temtxt = Text;
                    // [#Num] is the 1-based position on this page and [#Numjs] the same position
                    // counted from 0, for use in scripts.
                    temtxt = StringHelper.GetReplace(temtxt, "[#Num]", Num.ToString());
                    temtxt = StringHelper.GetReplace(temtxt, "[#Numjs]", (Num - 1).ToString());
                    // AddDate is cast to DateTime before formatting, so the record must carry an
                    // add date.
                    temtxt = StringHelper.GetReplace(temtxt, "[#Date]", DTime.FormatDate((DateTime)xjlist.AddDate, 0));
                    temtxt = StringHelper.GetReplace(temtxt, "[#Url]", Common.UrlStr("VideoInfo", "Id=" + xjlist.ID, ""));
                    temtxt = StringHelper.GetReplace(temtxt, "[#PhotoB]", GetPhoto(xjlist.PhotoUrl, 1));
                    temtxt = StringHelper.GetReplace(temtxt, "[#PhotoS]", GetPhoto(xjlist.PhotoSmallUrl, 2));
                    // A NameCharacter of 0 outputs the full name. Any other parsed value shortens
                    // it with FixLengthB to that length.
                    if (TypeCon.StrToInt(NameCharacter) == 0)
                    {
                        temtxt = StringHelper.GetReplace(temtxt, "[#Name]", xjlist.VName);
                    }
                    else
                    {
                        temtxt = StringHelper.GetReplace(temtxt, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), xjlist.VName));
                    }
                    if (TypeCon.StrToInt(ContentCharacter) == 0)
                    {
                        // HTML is stripped from the content before any truncation, so the length
                        // limit counts text only.
                        temtxt = StringHelper.GetReplace(temtxt, "[#Content]", StringHelper.NoHTML(xjlist.VContent));
                    }
                    else
                    {
                        temtxt = StringHelper.GetReplace(temtxt, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(ContentCharacter), StringHelper.NoHTML(xjlist.VContent)));
                    }
                    sbTempletLayout_1.Append(temtxt);
                }
            }
            else
            {
                // One outer-template row per full row, with the cells concatenated in order.
                for (int i = 0; i < Templet_max; i++)
                {
                    string tr = "";
                    StringBuilder trtxt = new StringBuilder();
                    // Row i takes the items starting at i times ShowColumns. For example, with 4
                    // columns, row 1 holds items 4 to 7.
                    SourceList<EnVideos> jlist2 = jlist.GetRange(i * ShowColumns_Int, ShowColumns_Int);
                    foreach (EnVideos xjlist in jlist2)
                    {
                        Num = Num + 1;
                        string temtxt = "";
                        temtxt = Label_ChildInserted;
                        // Num keeps counting across rows, so the numbers run through the whole
                        // page and do not restart in each row.
                        temtxt = StringHelper.GetReplace(temtxt, "[#Num]", Num.ToString());
                        temtxt = StringHelper.GetReplace(temtxt, "[#Numjs]", (Num - 1).ToString());
                        temtxt = StringHelper.GetReplace(temtxt, "[#Date]", DTime.FormatDate((DateTime)xjlist.AddDate, 0));
                        temtxt = StringHelper.GetReplace(temtxt, "[#Url]", Common.UrlStr("VideoInfo", "Id=" + xjlist.ID, ""));
                        temtxt = StringHelper.GetReplace(temtxt, "[#PhotoB]", GetPhoto(xjlist.PhotoUrl, 1));
                        temtxt = StringHelper.GetReplace(temtxt, "[#PhotoS]", GetPhoto(xjlist.PhotoSmallUrl, 2));
                        if (TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            temtxt = StringHelper.GetReplace(temtxt, "[#Name]", xjlist.VName);
                        }
                        else
                        {
                            temtxt = StringHelper.GetReplace(temtxt, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), xjlist.VName));
                        }
                        if (TypeCon.StrToInt(ContentCharacter) == 0)
                        {
                            temtxt = StringHelper.GetReplace(temtxt, "[#Content]", StringHelper.NoHTML(xjlist.VContent));
                        }
                        else
                        {
                            temtxt = StringHelper.GetReplace(temtxt, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(ContentCharacter), StringHelper.NoHTML(xjlist.VContent)));
                        }
                        trtxt.Append(temtxt);
                    }
                    // The child-template region inside the outer text is replaced by this row's
                    // cells. One copy of the outer text is appended per row.
                    tr = Text;
                    tr = StringHelper.GetReplace(tr, Label_ChildContent, trtxt.ToString());
                    sbTempletLayout_0.Append(tr);
                }
                // This branch runs only when a partial last row is left over after the full rows.
                if (jlist.Count > (Templet_max * ShowColumns_Int))
                {
                    string tr = "";
                    StringBuilder trtxt = new StringBuilder();
                    // The leftovers start right after the last full row. For example, with 10
                    // items and 4 columns they start at 8 and number 10 − 8 = 2.
                    SourceList<EnVideos> jlist2 = jlist.GetRange(Templet_max * ShowColumns_Int, jlist.Count - Templet_max * ShowColumns_Int);

                    foreach (EnVideos xjlist in jlist2)
                    {
                        Num = Num + 1;
                        string temtxt = "";
                        temtxt = Label_ChildInserted;
                        temtxt = StringHelper.GetReplace(temtxt, "[#Num]", Num.ToString());
                        temtxt = StringHelper.GetReplace(temtxt, "[#Numjs]", (Num - 1).ToString());
                        temtxt = StringHelper.GetReplace(temtxt, "[#Date]", DTime.FormatDate((DateTime)xjlist.AddDate, 0));
                        temtxt = StringHelper.GetReplace(temtxt, "[#Url]", Common.UrlStr("VideoInfo", "Id=" + xjlist.ID, ""));
                        temtxt = StringHelper.GetReplace(temtxt, "[#PhotoB]", GetPhoto(xjlist.PhotoUrl, 1));
                        temtxt = StringHelper.GetReplace(temtxt, "[#PhotoS]", GetPhoto(xjlist.PhotoSmallUrl, 2));
                        if (TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            temtxt = StringHelper.GetReplace(temtxt, "[#Name]", xjlist.VName);
                        }
                        else
                        {
                            temtxt = StringHelper.GetReplace(temtxt, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), xjlist.VName));
                        }
                        if (TypeCon.StrToInt(ContentCharacter) == 0)
                        {
                            temtxt = StringHelper.GetReplace(temtxt, "[#Content]", StringHelper.NoHTML(xjlist.VContent));
                        }
                        else
                        {
                            temtxt = StringHelper.GetReplace(temtxt, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(ContentCharacter), StringHelper.NoHTML(xjlist.VContent)));
                        }
                        trtxt.Append(temtxt);
                    }

                    // Pads the last row to full width. For example, (2+1)×4 − 10 = 2 blank cells,
                    // which are "<td></td>" for layout 0, "<li></li>" for layout 1 and nothing for
                    // any other value.
                    for (int i = 0; i < ((Templet_max + 1) * ShowColumns_Int) - jlist.Count; i++)
                    {
                        switch (TempletLayout_Int)
                        {
                            case 0:
                                trtxt.Append("<td></td>");
                                break;
                            case 1:
                                trtxt.Append("<li></li>");
                                break;
                            default:
                                break;
                        }
                    }
                    tr = Text;
                    tr = StringHelper.GetReplace(tr, Label_ChildContent, trtxt.ToString());
                    sbTempletLayout_0.Append(tr);
                }
            }
            // Output is produced when either builder holds text. Otherwise control falls through
            // to the no-result message.
            if (!Utils.StrIsNullOrEmpty(sbTempletLayout_1.ToString()) || !Utils.StrIsNullOrEmpty(sbTempletLayout_0.ToString()))
            {
                //生成的内容（确定分页后最后生成的内容）
                StringBuilder sbTempletLayout = new StringBuilder();
                // The assignment drops the new builder and aliases whichever filled builder is
                // used, so the pager is appended onto that builder itself. The grid builder wins
                // whenever it has content.
                sbTempletLayout = sbTempletLayout_1;
                if (!Utils.StrIsNullOrEmpty(sbTempletLayout_0.ToString())) sbTempletLayout = sbTempletLayout_0;
                // The pager is added only when paging is on and the label has a page child block.
                if (WhetherPagination == "0" && Label_ChildPageContent.Length != 0)
                {
                    string WebPage = Label_ChildPageInserted;
                    if (ClassId_Int != 0)
                    {
                        // [#PageUrl] carries Action=Page, so following it triggers the redirect
                        // near the top, which strips Action and keeps the class and page number.
                        WebPage = StringHelper.GetReplace(WebPage, "[#PageUrl]", Common.UrlStr(UrlName, "Action=Page;ClassId=" + ClassId_Int + ";pages=" + pages, ""));
                        // SetLink1 receives the unpaged total, the current page, the page size and
                        // PageUnit, plus the class query so page links keep the filter. This
                        // method passes 1 where JobsList passes 0.
                        WebPage = StringHelper.GetReplace(WebPage, "[#NextPage]", SetLink1(Recordcount, pages, TopNum, PageUnit, "", 1, "ClassId=" + ClassId_Int));
                    }
                    else
                    {
                        WebPage = StringHelper.GetReplace(WebPage, "[#PageUrl]", Common.UrlStr(UrlName, "Action=Page;pages=" + pages, ""));
                        WebPage = StringHelper.GetReplace(WebPage, "[#NextPage]", SetLink1(Recordcount, pages, TopNum, PageUnit, "", 1, ""));
                    }
                    sbTempletLayout.Append(WebPage);
                }
                return sbTempletLayout.ToString();
            }
            else
            {
                // An empty list returns the fixed English message only when WhetherPagination
                // parses to 0. Otherwise it returns an empty string, so a label without paging
                // renders nothing.
                if (TypeCon.StrToInt(WhetherPagination) == 0)
                {
                    return "No video related";
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 列表招聘
        /// </summary>
        public string JobsList()
        {
            //内容
            string Text = Label_Inserted;

            //获取子标签内容
            ParseLabelChild();
            // As in the video list, both child parsers run before the Label_Child* fields are
            // used.
            ParseLabelChildPage();

            //获取标签参数
            string ShowRows = GetParamValue("GALVATRA:ShowRows");//显示行数
            string ShowColumns = GetParamValue("GALVATRA:ShowColumns");//显示列数
            string WhetherPagination = GetParamValue("GALVATRA:WhetherPagination");//是否分页（1/0）
            string PageUnit = GetParamValue("GALVATRA:PageUnit");//每页分页显示数量
            string TempletLayout = GetParamValue("GALVATRA:TempletLayout"); //模板布局（0：表格布局/1：层布局）

            //处理内容
            if (Label_ChildPageContent.Length != 0) Text = StringHelper.GetReplace(Text, Label_ChildPageContent, "");
            int ShowRows_Int = 1;//显示行数
            ShowRows_Int = TypeCon.StrToInt(ShowRows, ShowRows_Int);
            int ShowColumns_Int = 1;//显示列数
            ShowColumns_Int = TypeCon.StrToInt(ShowColumns, ShowColumns_Int);
            int pages = 1;

            //处理分页
            string UrlName = UrlOper.GetUrlName();
            // The same paging handshake as the video list, but with no class, so the redirect
            // carries only the page number.
            if (WhetherPagination == "0")
            {
                int page = UrlOper.GetInt("page", 1);
                pages = UrlOper.GetInt("pages", pages);
                string Action = UrlOper.GetString("Action");
                if (!Utils.StrIsNullOrEmpty(Action))
                {
                    HttpContext.Current.Response.Redirect(Common.UrlStr(UrlName, "pages=" + page, ""));
                }
            }
            int TempletLayout_Int = -1;//模板布局
            TempletLayout_Int = TypeCon.StrToInt(TempletLayout, TempletLayout_Int);

            StringBuilder sbTempletLayout_0 = new StringBuilder();//表格布局
            StringBuilder sbTempletLayout_1 = new StringBuilder();//层布局
            int Recordcount = 0;//记录总数
            int TopNum = 0;//取数量
            // Page size is rows times columns. There is no class filter, so all non-expired jobs
            // are counted and paged.
            TopNum = ShowRows_Int * ShowColumns_Int;

            //设置查询语句
            WhereClip WhereClip_And = WhereClip.All;
            // A raw SQL fragment keeps a job while the number of days since AddDate is below
            // JobExpirationDate, which treats that column as a day count. For example, a job added
            // 10 days ago with 30 is listed, and one with 10 is not. The text is passed straight
            // to the database, so it must match that database's DateDiff syntax.
            WhereClip_And = WhereClip_And && new WhereClip("DateDiff(\"d\",AddDate,Now())<JobExpirationDate");
            OrderByClip orderby = OrderByClip.Default;
            // Jobs are always listed newest ID first. There is no ShowType parameter here.
            orderby = Jobs._.ID.Desc;

            // The total applies the same expiry filter, so pager counts match the listed jobs.
            Recordcount = DbSession.Default.Count<Jobs>(WhereClip_And);
            SourceList<Jobs> jlist = new SourceList<Jobs>();
            jlist = DbSession.Default.From<Jobs>().Where(WhereClip_And).OrderBy(orderby).ToListPage(TopNum, pages).DataSource as SourceList<Jobs>;

            int Num = 0;
            int Templet_max = jlist.Count / ShowColumns_Int;
            //处理标签数据
            if (Label_ChildInserted.Length == 0)
            {
                foreach (Jobs xjlist in jlist)
                {
                    Num = Num + 1;
                    string temtxt_0 = "";
                    temtxt_0 = Text;
                    // Unlike the video list, job templates also get [#Id] and fields such as
                    // salary and address, with no name or content truncation parameters.
                    temtxt_0 = StringHelper.GetReplace(temtxt_0, "[#Id]", xjlist.ID.ToString());
                    temtxt_0 = StringHelper.GetReplace(temtxt_0, "[#Num]", Num.ToString());
                    temtxt_0 = StringHelper.GetReplace(temtxt_0, "[#Numjs]", (Num - 1).ToString());
                    temtxt_0 = StringHelper.GetReplace(temtxt_0, "[#Date]", DTime.FormatDate((DateTime)xjlist.AddDate, 0));
                    temtxt_0 = StringHelper.GetReplace(temtxt_0, "[#Name]", xjlist.JobPosition);
                    temtxt_0 = StringHelper.GetReplace(temtxt_0, "[#JobNumber]", xjlist.JobNumber.ToString());
                    temtxt_0 = StringHelper.GetReplace(temtxt_0, "[#JobSalary]", xjlist.JobSalary);
                    temtxt_0 = StringHelper.GetReplace(temtxt_0, "[#JobAddress]", xjlist.JobAddress);
                    temtxt_0 = StringHelper.GetReplace(temtxt_0, "[#JobExpirationDate]", xjlist.JobExpirationDate.ToString());
                    // Content goes through DelHtml and is output at full length.
                    temtxt_0 = StringHelper.GetReplace(temtxt_0, "[#Content]", StringHelper.DelHtml(xjlist.JobContent));
                    sbTempletLayout_1.Append(temtxt_0);
                }
            }
            else
            {
                for (int i = 0; i < Templet_max; i++)
                {
                    string tr = "";
                    StringBuilder trtxt = new StringBuilder();
                    // The row slicing matches the video list: row i holds items i times
                    // ShowColumns up to the next ShowColumns items.
                    SourceList<Jobs> jlist2 = jlist.GetRange(i * ShowColumns_Int, ShowColumns_Int);
                    foreach (Jobs xjlist in jlist2)
                    {
                        Num = Num + 1;
                        string temtxt_1 = "";
                        temtxt_1 = Label_ChildInserted;
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Id]", xjlist.ID.ToString());
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Num]", Num.ToString());
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Numjs]", (Num - 1).ToString());
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Date]", DTime.FormatDate((DateTime)xjlist.AddDate, 0));
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Name]", xjlist.JobPosition);
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#JobNumber]", xjlist.JobNumber.ToString());
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#JobSalary]", xjlist.JobSalary);
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#JobAddress]", xjlist.JobAddress);
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#JobExpirationDate]", xjlist.JobExpirationDate.ToString());
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Content]", StringHelper.DelHtml(xjlist.JobContent));
                        trtxt.Append(temtxt_1);
                    }
                    tr = Text;
                    tr = StringHelper.GetReplace(tr, Label_ChildContent, trtxt.ToString());
                    sbTempletLayout_0.Append(tr);
                }
                if (jlist.Count > (Templet_max * ShowColumns_Int))
                {
                    string tr = "";
                    StringBuilder trtxt = new StringBuilder();
                    // The leftover jobs after the last full row form the final short row.
                    SourceList<Jobs> jlist2 = jlist.GetRange(Templet_max * ShowColumns_Int, jlist.Count - Templet_max * ShowColumns_Int);

                    foreach (Jobs xjlist in jlist2)
                    {
                        Num = Num + 1;
                        string temtxt_1 = "";
                        temtxt_1 = Label_ChildInserted;
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Id]", xjlist.ID.ToString());
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Num]", Num.ToString());
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Numjs]", (Num - 1).ToString());
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Date]", DTime.FormatDate((DateTime)xjlist.AddDate, 0));
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Name]", xjlist.JobPosition);
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#JobNumber]", xjlist.JobNumber.ToString());
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#JobSalary]", xjlist.JobSalary);
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#JobAddress]", xjlist.JobAddress);
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#JobExpirationDate]", xjlist.JobExpirationDate.ToString());
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Content]", StringHelper.DelHtml(xjlist.JobContent));
                        trtxt.Append(temtxt_1);
                    }

                    // Pads the final row with blank cells that match the layout, as in the video
                    // list.
                    for (int i = 0; i < ((Templet_max + 1) * ShowColumns_Int) - jlist.Count; i++)
                    {
                        switch (TempletLayout_Int)
                        {
                            case 0:
                                trtxt.Append("<td></td>");
                                break;
                            case 1:
                                trtxt.Append("<li></li>");
                                break;
                            default:
                                break;
                        }
                    }
                    tr = Text;
                    tr = StringHelper.GetReplace(tr, Label_ChildContent, trtxt.ToString());
                    sbTempletLayout_0.Append(tr);
                }
            }
            if (!Utils.StrIsNullOrEmpty(sbTempletLayout_1.ToString()) || !Utils.StrIsNullOrEmpty(sbTempletLayout_0.ToString()))
            {
                //生成的内容（确定分页后最后生成的内容）
                StringBuilder sbTempletLayout = new StringBuilder();
                sbTempletLayout = sbTempletLayout_1;
                // The grid builder is preferred when it has text. Because of the alias, the pager
                // below is appended onto the chosen builder.
                if (!Utils.StrIsNullOrEmpty(sbTempletLayout_0.ToString())) sbTempletLayout = sbTempletLayout_0;
                if (WhetherPagination == "0" && Label_ChildPageContent.Length != 0)
                {
                    string WebPage = Label_ChildPageInserted;
                    WebPage = StringHelper.GetReplace(WebPage, "[#PageUrl]", Common.UrlStr(UrlName, "Action=Page;pages=" + pages, ""));
                    // The pager gets no extra query string because no class is involved, and the
                    // flag argument is 0 here.
                    WebPage = StringHelper.GetReplace(WebPage, "[#NextPage]", SetLink1(Recordcount, pages, TopNum, PageUnit, "", 0, ""));
                    sbTempletLayout.Append(WebPage);
                }
                return sbTempletLayout.ToString();
            }
            else
            {
                // With no non-expired jobs, the Chinese fallback text is returned only when
                // WhetherPagination parses to 0. Otherwise an empty string is returned.
                if (TypeCon.StrToInt(WhetherPagination) == 0)
                {
                    return "暂无招聘信息";
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 解析封装
        /// </summary>
        public string EnClassPro()
        {
            //获取内容
            string Text = Label_Inserted;

            //获取子标签参数
            ParseLabelChild();
            // Page-child parsing runs so that any page block can be stripped from the text below,
            // even though this method builds no pager.
            ParseLabelChildPage();

            //获取标签参数
            string ClassId = GetParamValue("GALVATRA:DefaultClassID");//默认栏目ID
            string SClassId = GetParamValue("GALVATRA:ClassID");//栏目ID
            string NameCharacter = GetParamValue("GALVATRA:NameCharacter");//名称截取数量
            string TempletLayout = GetParamValue("GALVATRA:TempletLayout"); //模板布局（0：显示所有产品栏目及所有子栏目/1：显示一级栏目）
            string HaveChildFileName = GetParamValue("GALVATRA:HaveChildFileName"); //栏目文件名（有子栏目）
            string NoChildFileName = GetParamValue("GALVATRA:NoChildFileName"); //栏目文件名（没有子栏目）
            // IsClassId decides whether the class ID parameters are read at all. When it parses to
            // 0, ClassId_Int stays 0 and GetList is called with 0.
            string IsClassId = GetParamValue("GALVATRA:IsClassId"); //是否栏目（默认为否0）

            //处理内容
            if (Label_ChildPageContent.Length != 0) Text = StringHelper.GetReplace(Text, Label_ChildPageContent, "");
            // One instance lists the outer classes. The inner loop creates a fresh instance for
            // each outer class and queries once per outer class.
            GALVATRA_EnProClass javaClassObj = new GALVATRA_EnProClass();
            int IsClassId_Int = 0;//是否栏目ID（0：否/1：栏目）
            IsClassId_Int = TypeCon.StrToInt(IsClassId, IsClassId_Int);
            int ClassId_Int = 0;//栏目ID
            // When enabled, class selection follows the same precedence as the video list: an
            // explicit ClassID first, then the URL ClassId, then DefaultClassID.
            if (IsClassId_Int != 0)
            {
                if (TypeCon.StrToInt(SClassId) == 0)
                {
                    ClassId_Int = UrlOper.GetInt("ClassId", TypeCon.StrToInt(ClassId));
                }
                else
                {
                    ClassId_Int = TypeCon.StrToInt(SClassId);
                }
            }
            int TempletLayout_Int = -1;//模板布局
            TempletLayout_Int = TypeCon.StrToInt(TempletLayout, TempletLayout_Int);

            //确定分页后的内容
            StringBuilder sbTempletLayout = new StringBuilder();
            // Repeat numbers the outer classes. Repeat1 numbers the inner classes and is never
            // reset, so inner numbering continues across groups: a first class with 3 children
            // yields 1–3, and the next group starts at 4.
            int Repeat = 0;
            int Repeat1 = 0;
            string Url = string.Empty;

            SourceList<EnProClass> rs = javaClassObj.GetList(ClassId_Int);
            foreach (EnProClass rsRow in rs)
            {
                Repeat++;

                string temtxt = "";
                StringBuilder trtxt = new StringBuilder();

                // The second level is the list returned for the outer class's own ID. Only these
                // two levels are rendered.
                SourceList<EnProClass> rss = new GALVATRA_EnProClass().GetList(rsRow.ID);
                foreach (EnProClass rsRows in rss)
                {
                    Repeat1++;
                    string temtxt_1 = "";
                    temtxt_1 = Label_ChildInserted;
                    temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Num]", Repeat1.ToString());
                    temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Numjs]", (Repeat1 - 1).ToString());
                    // Inner classes that report children link to the HaveChildFileName page. The
                    // rest link to the NoChildFileName page, both with ClassId set to the inner
                    // class.
                    if (rsRows.EnClassChildCount > 0 && rsRows.EnClassChildCount != null)
                    {
                        Url = Common.UrlStr(HaveChildFileName, "ClassId=" + rsRows.ID, "");
                    }
                    else
                    {
                        Url = Common.UrlStr(NoChildFileName, "ClassId=" + rsRows.ID, "");
                    }
                    temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Url]", Url);
                    if (TypeCon.StrToInt(NameCharacter) == 0)
                    {
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Name]", rsRows.EnClassName);
                    }
                    else
                    {
                        temtxt_1 = StringHelper.GetReplace(temtxt_1, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), rsRows.EnClassName));
                    }
                    trtxt.Append(temtxt_1);
                }
                // Each outer class renders one copy of the outer text, with its inner entries
                // placed where the child template stood.
                temtxt = Text;
                temtxt = StringHelper.GetReplace(temtxt, Label_ChildContent, trtxt.ToString());
                temtxt = StringHelper.GetReplace(temtxt, "[#ClassNum]", Repeat.ToString());
                temtxt = StringHelper.GetReplace(temtxt, "[#ClassNumjs]", (Repeat - 1).ToString());
                // Outer class links always use HaveChildFileName, and unlike the inner links they
                // pass "En/" as the third UrlStr argument.
                temtxt = StringHelper.GetReplace(temtxt, "[#ClassUrl]", Common.UrlStr(HaveChildFileName, "ClassId=" + rsRow.ID, "En/"));
                if (TypeCon.StrToInt(NameCharacter) == 0)
                {
                    temtxt = StringHelper.GetReplace(temtxt, "[#ClassName]", rsRow.EnClassName);
                }
                else
                {
                    temtxt = StringHelper.GetReplace(temtxt, "[#ClassName]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), rsRow.EnClassName));
                }
                sbTempletLayout.Append(temtxt);
            }

            // Unlike the list methods, there is no fallback text: with no outer classes the result
            // is an empty string.
            return sbTempletLayout.ToString();
        }
    }
}
