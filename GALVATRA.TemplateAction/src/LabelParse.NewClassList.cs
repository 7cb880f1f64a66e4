/*
 * Renders two list labels of the template engine into HTML: a list of news classes and a list of
 * feedback comments. Each method starts from the label's outer template in Label_Inserted, runs
 * the ParseLabelChild helpers so the Label_Child* values it reads afterwards are in place, and
 * reads its settings from GALVATRA: parameters through GetParamValue. Records come from
 * GALVATRA_NewClass and GALVATRA_News, or from a DbSession query on Comment, and each record fills
 * [#...] placeholders. In grid mode the records are cut into rows of ShowColumns, and each row is
 * wrapped in a copy of the outer template. When the pagination parameter is "0", the page number
 * comes from the query string, a request carrying Action is redirected first, and a pager built by
 * SetLink1 is appended once at the end.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using GALVATRA.Pager;
using MySoft.Data;
using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.Common;

namespace GALVATRA.TemplateAction
{
    /// <summary>
    /// 标签解析类
    /// </summary>
    public partial class LabelParse
    {
        #region 预解析方法

        /// <summary>
        /// 新闻分类列表标签标签解析
        /// </summary>
        /// <returns></returns>
        public string NewClassList()
        {
            // Working copy of the outer label template. It is changed once below, when the pager
            // block is removed. After that it is copied for each class or row, so Label_Inserted
            // itself is not reassigned in this method.
            string NewClassList_Inserted1 = Label_Inserted;
            MySoft.Data.ArrayList<GALVATRA.Model.SystemData> SystemModel1 = (MySoft.Data.ArrayList<GALVATRA.Model.SystemData>)new GALVATRA_SystemData().GetAllIlist();
            // Only the Dir value of this first settings entry is used. It is the path prefix of
            // the new.gif marker in the all-classes branch.
            GALVATRA.Model.SystemData SModel1 = (GALVATRA.Model.SystemData)SystemModel1[0];

            //解析内三亚标签
            ParseLabelChild();
            // Every Label_Child* value used later in this method is read after these calls, so
            // they must stay ahead of the parameter reads and the replacements below.
            ParseLabelChildPage();

            // Numeric settings stay strings here and are converted later with StrToInt. Most of
            // those conversions pass a fallback value.
            string ParseLabel_DefaultClassID = GetParamValue("GALVATRA:DefaultClassID");        //默认栏目ID
            string ParseLabel_ClassID = GetParamValue("GALVATRA:ClassID");                      //栏目ID
            string ParseLabel_ColumnContent = GetParamValue("GALVATRA:ColumnContent");          //栏目分类显示内容
            string ParseLabel_ShowRows = GetParamValue("GALVATRA:ShowRows");                    //显示行
            string ParseLabel_ShowColumns = GetParamValue("GALVATRA:ShowColumns");              //显示列
            string ParseLabel_NameCharacter = GetParamValue("GALVATRA:NameCharacter");          //标题截取字符数
            string ParseLabel_ContentCharacter = GetParamValue("GALVATRA:ContentCharacter");    //内容截取字符数
            string ParseLabel_WhetherPagination = GetParamValue("GALVATRA:WhetherPagination");  //是否分页
            string ParseLabel_HaveChildFileName = GetParamValue("GALVATRA:HaveChildFileName");  //有子元素分类列表文件名
            string ParseLabel_NoChildFileName = GetParamValue("GALVATRA:NoChildFileName");      //无子元素分类列表文件名
            string ParseLabel_InfoName = GetParamValue("GALVATRA:InfoName");                    //新闻详细页文件名
            string ParseLabel_PageUnit = GetParamValue("GALVATRA:PageUnit");                    //分页单位
            string ParseLabel_TempletLayout = GetParamValue("GALVATRA:TempletLayout");          //模板布局方式

            // Removes the pager block from the outer template so it does not repeat inside every
            // class or row. The pager is filled separately from Label_ChildPageInserted and
            // appended once at the end.
            if (Label_ChildPageContent.Length != 0) NewClassList_Inserted1 = StringHelper.GetReplace(NewClassList_Inserted1, Label_ChildPageContent, "");

            // Data access for news classes. Its GetList(varClassId) feeds both branches, and the
            // grid branch calls it twice: once for the total count and once for the page slice.
            GALVATRA_NewClass yc = new GALVATRA_NewClass();

            // 赋基本数值
            int ShowRows = 1;
            // Rows and columns get 1 as the StrToInt fallback. Their product is the grid page
            // size, and ShowColumns is also the number of news items fetched for each class in the
            // all-classes branch.
            ShowRows = ParseLabel_ShowRows.StrToInt(ShowRows);
            int ShowColumns = 1;
            ShowColumns = ParseLabel_ShowColumns.StrToInt(ShowColumns);
            int ColumnContent = 0;
            // ColumnContent 0 selects the all-classes branch, which nests news under each class.
            // Any other value selects the paged grid of classes without news.
            ColumnContent = ParseLabel_ColumnContent.StrToInt(ColumnContent);
            // When no page names are set, class links go to NewsList, whether or not the class has
            // children, and news detail links go to NewsInfo.
            if (ParseLabel_HaveChildFileName.StrIsNullOrEmpty())
            {
                ParseLabel_HaveChildFileName = "NewsList";
            }
            if (ParseLabel_NoChildFileName.StrIsNullOrEmpty())
            {
                ParseLabel_NoChildFileName = "NewsList";
            }
            if (ParseLabel_InfoName.StrIsNullOrEmpty())
            {
                ParseLabel_InfoName = "NewsInfo";
            }
            int varClassId = 0;
            // A fixed ClassID parameter wins, so ClassID 3 gives 3 whatever the URL says. When it
            // converts to 0, the ClassId query value is read instead, with DefaultClassID passed
            // as GetInt's fallback.
            if (ParseLabel_ClassID.StrToInt() == 0)
            {
                varClassId = GALVATRA.Common.UrlOper.GetInt("ClassId", ParseLabel_DefaultClassID.StrToInt());
            }
            else
            {
                varClassId = ParseLabel_ClassID.StrToInt();
            }

            int page = 1;
            // pageurl is the current page name. It is the base for both the redirect and the pager
            // links.
            string pageurl = GALVATRA.Common.UrlOper.GetUrlName();

            // Pagination is on only for the exact string "0". Any other value leaves page at 1,
            // skips the redirect and adds no pager.
            if (ParseLabel_WhetherPagination == "0")
            {
                // The page query value becomes the redirect target, while the current page is read
                // from pages. If an Action query value is present, the request is redirected to
                // the same page with pages set to that target, and ClassId is kept when it is
                // nonzero. Response.Redirect ends the current response, so the rest of this method
                // does not reach the client.
                int oldpage = GALVATRA.Common.UrlOper.GetInt("page", 1);
                page = GALVATRA.Common.UrlOper.GetInt("pages", page);
                string Action = GALVATRA.Common.UrlOper.GetString("Action");
                if (Action.StrIsNullOrEmpty() == false)
                {
                    if (varClassId == 0)
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(pageurl, "pages=" + oldpage));
                    }
                    else
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(pageurl, "ClassId=" + varClassId.ToString() + ";pages=" + oldpage));
                    }
                }
            }
            // Controls how the last grid row is padded: 0 pads with <td></td>, 1 with <li></li>,
            // and -1 (the fallback) or any other value adds nothing.
            int ParseLabel_TempletLayouta = -1;
            ParseLabel_TempletLayouta = ParseLabel_TempletLayout.StrToInt(ParseLabel_TempletLayouta);

            // FinalReturn1I collects output built with the inner item template, either rows or
            // classes with their news. returna1 collects output when there is no inner template
            // and each class fills the whole outer template.
            StringBuilder FinalReturn1I = new StringBuilder();//最后做为返回值的StringBuilder
            StringBuilder returna1 = new StringBuilder();//最内层列表的StringBuilder
            int ColumnCounti = 0;//表格数量
            // Running news index shared by all classes, not reset per class. With 3 news items per
            // class, the first news item of the second class gets [#Num] 4.
            int NewsCounti = 0;//新闻数量
            if (ColumnContent == 0)//取出所有栏目
            {
                // Renders every class GetList returns, with no paging or row layout. The result is
                // returned directly, so the pager and the empty-list text further down never apply
                // to this branch.
                SourceList<GALVATRA.Model.NewClass> NClassList1 = yc.GetList(varClassId);
                foreach (GALVATRA.Model.NewClass Ci in NClassList1)
                {
                    GALVATRA.Model.NewClass NClassModel1 = Ci;
                    ColumnCounti++;
                    string TempReturn1 = "";
                    StringBuilder ReturnNewsList1 = new StringBuilder();
                    // Fetches ShowColumns news items for this class by its ClassPath, so
                    // ShowColumns acts here as a per-class item count rather than a grid width.
                    SourceList<GALVATRA.Model.News> Newslist1 = new GALVATRA_News().GetTopList(ShowColumns, NClassModel1.ClassPath);
                    foreach (GALVATRA.Model.News Ni in Newslist1)
                    {
                        NewsCounti++;
                        string TempNews1 = "";
                        TempNews1 = Label_ChildInserted;
                        // [#Num] is 1-based and [#Numjs] 0-based, so the fifth news item gets 5
                        // and 4.
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Num]", NewsCounti.ToString());
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Numjs]", (NewsCounti - 1).ToString());
                        // The detail link points to the InfoName page with Id set to the news ID.
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Url]", Common.UrlStr(ParseLabel_InfoName, "Id=" + Ni.ID.ToString()));
                        // The date goes through .Value and FormatDate(0), while the comment list
                        // below prints its dates with plain ToString.
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Date]", Ni.AddDate.Value.FormatDate(0));
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#PhotoB]", GetPhoto(Ni.NewPic, 1));
                        // A NameCharacter of 0 inserts the full title; any other value trims it
                        // with FixLengthB. The same setting also trims class names further down.
                        if (ParseLabel_NameCharacter.StrToInt() == 0)
                        {
                            TempNews1 = StringHelper.GetReplace(TempNews1, "[#Name]", Ni.Title);
                        }
                        else
                        {
                            TempNews1 = StringHelper.GetReplace(TempNews1, "[#Name]", StringHelper.FixLengthB(ParseLabel_NameCharacter.StrToInt(), Ni.Title));
                        }
                        // With no length set, content is inserted as stored, HTML included. With a
                        // length set, HTML is first removed with NoHTML and the remaining text is
                        // then trimmed, so the trim counts text only.
                        if (ParseLabel_ContentCharacter.StrToInt() == 0)
                        {
                            TempNews1 = StringHelper.GetReplace(TempNews1, "[#Content]", Ni.NewContent);
                        }
                        else
                        {
                            TempNews1 = StringHelper.GetReplace(TempNews1, "[#Content]", StringHelper.FixLengthB(ParseLabel_ContentCharacter.StrToInt(), Ni.NewContent.NoHTML()));
                        }
                        // When DTime.CompareDate on the current time, the add date and 7 returns
                        // true, [#NewSign] becomes the new.gif image under SModel1.Dir. Otherwise
                        // the placeholder is cleared so it never shows as raw text.
                        if (DTime.CompareDate(DateTime.Now.ToString(), Ni.AddDate.ToString(), 7))
                        {
                            TempNews1 = StringHelper.GetReplace(TempNews1, "[#NewSign]", "<img src=\"" + SModel1.Dir + "images/new.gif\" />");
                        }
                        else
                        {
                            TempNews1 = StringHelper.GetReplace(TempNews1, "[#NewSign]", "");
                        }
                        ReturnNewsList1.Append(TempNews1);
                    }
                    // Each class gets its own copy of the outer template. Its news list replaces
                    // the inner block, and its number, link and name are filled in.
                    TempReturn1 = NewClassList_Inserted1;
                    TempReturn1 = StringHelper.GetReplace(TempReturn1, Label_ChildContent, ReturnNewsList1.ToString());
                    TempReturn1 = StringHelper.GetReplace(TempReturn1, "[#ClassNum]", ColumnCounti.ToString());
                    // Class numbering follows the same 1-based and 0-based pair as the news
                    // numbering.
                    TempReturn1 = StringHelper.GetReplace(TempReturn1, "[#ClassNumjs]", (ColumnCounti - 1).ToString());

                    string Powerv = string.Empty;
                    // Classes with a positive child count link to the HaveChildFileName page; a
                    // zero or missing count links to the NoChildFileName page. Both pass the class
                    // ID as ClassId, and every class rendering below repeats this rule.
                    if (NClassModel1.ClassChildCount > 0 && NClassModel1.ClassChildCount != null)
                    {
                        Powerv = Common.UrlStr(ParseLabel_HaveChildFileName, "ClassId=" + NClassModel1.ID.ToString());
                    }
                    else
                    {
                        Powerv = Common.UrlStr(ParseLabel_NoChildFileName, "ClassId=" + NClassModel1.ID.ToString());
                    }
                    TempReturn1 = StringHelper.GetReplace(TempReturn1, "[#ClassUrl]", Powerv);

                    if (ParseLabel_NameCharacter.StrToInt() == 0)
                    {
                        TempReturn1 = StringHelper.GetReplace(TempReturn1, "[#ClassName]", NClassModel1.ClassName);
                    }
                    else
                    {
                        TempReturn1 = StringHelper.GetReplace(TempReturn1, "[#ClassName]", StringHelper.FixLengthB(ParseLabel_NameCharacter.StrToInt(), NClassModel1.ClassName));
                    }
                    FinalReturn1I.Append(TempReturn1);
                }
                // An empty class list returns an empty string here, not the empty-list text used
                // by the grid branch.
                return FinalReturn1I.ToString();
            }
            else
            {
                ///变量
                int counti = 0;
                int TempShowI = 0;
                // Grid page size: ShowRows times ShowColumns, so 2 rows of 3 give 6 classes per
                // page. The same value is passed to SetLink1 as the page size.
                TempShowI = ShowRows * ShowColumns;

                //排序
                OrderByClip _orderby = OrderByClip.Default;
                _orderby = GALVATRA.Model.NewClass._.ClassOrder.Desc;

                //取得当前栏目下的总性质数
                counti = yc.GetList(varClassId).Count<GALVATRA.Model.NewClass>();
                // Only the grid branch slices by page: it skips (page - 1) * TempShowI classes and
                // keeps TempShowI of them. With 2 rows and 3 columns, page 2 keeps classes 6 to
                // 11. The start and count are kept within the list, so a page beyond the last one
                // yields no classes and a short final page keeps only what remains.
                int startIndex = Math.Max(0, Math.Min(TempShowI * (page - 1), counti));
                SourceList<GALVATRA.Model.NewClass> NClassList = yc.GetList(varClassId).GetRange(startIndex, Math.Min(TempShowI, counti - startIndex));
                // Number of complete rows on this page. With 7 classes and 3 columns it is 2,
                // leaving 1 class for the padded last row.
                int statent = NClassList.Count / ShowColumns;

                // With no inner item template, each class fills a full copy of the outer template.
                // The copies are concatenated into returna1 with no rows or padding.
                if (Label_ChildInserted.Length == 0)
                {
                    foreach (GALVATRA.Model.NewClass Ci in NClassList)
                    {
                        GALVATRA.Model.NewClass NClassModel = Ci;

                        // ColumnCounti counts within this page only, so the first class on page 2
                        // is again [#ClassNum] 1.
                        ColumnCounti++;
                        string TempReturn = "";
                        TempReturn = NewClassList_Inserted1;
                        TempReturn = StringHelper.GetReplace(TempReturn, "[#ClassNum]", ColumnCounti.ToString());
                        TempReturn = StringHelper.GetReplace(TempReturn, "[#ClassNumjs]", (ColumnCounti - 1).ToString());

                        string Powerv = string.Empty;
                        if (NClassModel.ClassChildCount > 0 && NClassModel.ClassChildCount != null)
                        {
                            Powerv = Common.UrlStr(ParseLabel_HaveChildFileName, "ClassId=" + NClassModel.ID.ToString());
                        }
                        else
                        {
                            Powerv = Common.UrlStr(ParseLabel_NoChildFileName, "ClassId=" + NClassModel.ID.ToString());
                        }
                        TempReturn = StringHelper.GetReplace(TempReturn, "[#ClassUrl]", Powerv);

                        if (ParseLabel_NameCharacter.StrToInt() == 0)
                        {
                            TempReturn = StringHelper.GetReplace(TempReturn, "[#ClassName]", NClassModel.ClassName);
                        }
                        else
                        {
                            TempReturn = StringHelper.GetReplace(TempReturn, "[#ClassName]", StringHelper.FixLengthB(ParseLabel_NameCharacter.StrToInt(), NClassModel.ClassName));
                        }
                        returna1.Append(TempReturn);
                    }
                }
                else
                {
                    //分行显示
                    for (int i = 0; i < statent; i++)
                    {
                        // Each full row takes ShowColumns consecutive classes and renders each
                        // with the inner template. The joined HTML goes into one copy of the outer
                        // template, which acts as the row wrapper.
                        string TempReturn = "";
                        StringBuilder Returnc = new StringBuilder();

                        // Row i covers indices i * ShowColumns up to ShowColumns items further.
                        // For i = 1 with 3 columns, that is classes 3, 4 and 5 of this page.
                        SourceList<GALVATRA.Model.NewClass> CurrentRow = NClassList.GetRange(i * ShowColumns, ShowColumns);

                        foreach (GALVATRA.Model.NewClass Ci in CurrentRow)
                        {
                            GALVATRA.Model.NewClass NClassModel = Ci;

                            ColumnCounti++;
                            string TempReturnc = "";
                            // Cells use the inner template and fill the same class number, link
                            // and name placeholders as the flat list.
                            TempReturnc = Label_ChildInserted;
                            TempReturnc = StringHelper.GetReplace(TempReturnc, "[#ClassNum]", ColumnCounti.ToString());
                            TempReturnc = StringHelper.GetReplace(TempReturnc, "[#ClassNumjs]", (ColumnCounti - 1).ToString());

                            string Powerv = string.Empty;
                            if (NClassModel.ClassChildCount > 0 && NClassModel.ClassChildCount != null)
                            {
                                Powerv = Common.UrlStr(ParseLabel_HaveChildFileName, "ClassId=" + NClassModel.ID.ToString());
                            }
                            else
                            {
                                Powerv = Common.UrlStr(ParseLabel_NoChildFileName, "ClassId=" + NClassModel.ID.ToString());
                            }
                            TempReturnc = StringHelper.GetReplace(TempReturnc, "[#ClassUrl]", Powerv);

                            if (ParseLabel_NameCharacter.StrToInt() == 0)
                            {
                                TempReturnc = StringHelper.GetReplace(TempReturnc, "[#ClassName]", NClassModel.ClassName);
                            }
                            else
                            {
                                TempReturnc = StringHelper.GetReplace(TempReturnc, "[#ClassName]", StringHelper.FixLengthB(ParseLabel_NameCharacter.StrToInt(), NClassModel.ClassName));
                            }
                            Returnc.Append(TempReturnc);
                        }
                        // The row's joined cells replace the inner block in a fresh copy of the
                        // outer template.
                        TempReturn = NewClassList_Inserted1;
                        TempReturn = StringHelper.GetReplace(TempReturn, Label_ChildContent, Returnc.ToString());
                        FinalReturn1I.Append(TempReturn);
                    }
                    // Classes left after the full rows form one more row. It is rendered the same
                    // way and then padded to full width.
                    if (NClassList.Count > statent * ShowColumns)//最后剩余行
                    {
                        string TempReturn = "";
                        StringBuilder Returnc = new StringBuilder();

                        // Starts right after the last full row and takes the remainder. With 7
                        // classes in 3 columns, that is index 6, count 1.
                        SourceList<GALVATRA.Model.NewClass> CurrentRow = NClassList.GetRange(statent * ShowColumns, NClassList.Count - statent * ShowColumns);

                        foreach (GALVATRA.Model.NewClass Ci in CurrentRow)
                        {
                            GALVATRA.Model.NewClass NClassModel = Ci;

                            ColumnCounti++;
                            string TempReturnc = "";
                            TempReturnc = Label_ChildInserted;
                            TempReturnc = StringHelper.GetReplace(TempReturnc, "[#ClassNum]", ColumnCounti.ToString());
                            TempReturnc = StringHelper.GetReplace(TempReturnc, "[#ClassNumjs]", (ColumnCounti - 1).ToString());

                            string Powerv = string.Empty;
                            if (NClassModel.ClassChildCount > 0 && NClassModel.ClassChildCount != null)
                            {
                                Powerv = Common.UrlStr(ParseLabel_HaveChildFileName, "ClassId=" + NClassModel.ID.ToString());
                            }
                            else
                            {
                                Powerv = Common.UrlStr(ParseLabel_NoChildFileName, "ClassId=" + NClassModel.ID.ToString());
                            }
                            TempReturnc = StringHelper.GetReplace(TempReturnc, "[#ClassUrl]", Powerv);

                            if (ParseLabel_NameCharacter.StrToInt() == 0)
                            {
                                TempReturnc = StringHelper.GetReplace(TempReturnc, "[#ClassName]", NClassModel.ClassName);
                            }
                            else
                            {
                                TempReturnc = StringHelper.GetReplace(TempReturnc, "[#ClassName]", StringHelper.FixLengthB(ParseLabel_NameCharacter.StrToInt(), NClassModel.ClassName));
                            }
                            Returnc.Append(TempReturnc);
                        }

                        // Adds (statent + 1) * ShowColumns - Count empty cells. With 7 classes and
                        // 3 columns that is 3 * 3 - 7 = 2 padding cells.
                        for (int i = 0; i < (statent + 1) * ShowColumns - NClassList.Count; i++)//补足一行
                        {
                            switch (ParseLabel_TempletLayouta)
                            {
                                case 0:
                                    Returnc.Append("<td></td>");
                                    break;
                                case 1:
                                    Returnc.Append("<li></li>");
                                    break;
                                case -1:
                                    break;
                                default:
                                    break;
                            }
                        }

                        TempReturn = NewClassList_Inserted1;
                        TempReturn = StringHelper.GetReplace(TempReturn, Label_ChildContent, Returnc.ToString());
                        FinalReturn1I.Append(TempReturn);
                    }
                }
                // Exactly one builder gets content, depending on whether an inner template exists.
                // The filled one is chosen, with FinalReturn1I preferred, and Returnb refers to
                // that builder itself, so the pager is appended to it.
                if (returna1.ToString().StrIsNullOrEmpty() == false || FinalReturn1I.ToString().StrIsNullOrEmpty() == false)
                {
                    StringBuilder Returnb = new StringBuilder();
                    Returnb = returna1;
                    if (FinalReturn1I.ToString().StrIsNullOrEmpty() == false) Returnb = FinalReturn1I;

                    // The pager is added only when pagination is on and the template had a pager
                    // block. [#PageUrl] gets the current page with Action=Page and the current
                    // pages value, keeping ClassId when nonzero. [#NextPage] gets SetLink1's
                    // output, built from the total class count, current page and page size.
                    if (ParseLabel_WhetherPagination == "0" && Label_ChildPageContent.Length != 0)
                    {
                        string temppage = Label_ChildPageInserted;
                        if (varClassId != 0)
                        {
                            temppage = StringHelper.GetReplace(temppage, "[#PageUrl]", Common.UrlStr(pageurl, "Action=Page;ClassId=" + varClassId.ToString() + ";pages=" + page));
                            temppage = StringHelper.GetReplace(temppage, "[#NextPage]", SetLink1(counti, page, TempShowI, ParseLabel_PageUnit, "", 0, "ClassId=" + varClassId.ToString()));
                        }
                        else
                        {
                            temppage = StringHelper.GetReplace(temppage, "[#PageUrl]", Common.UrlStr(pageurl, "Action=Page;pages=" + page));
                            temppage = StringHelper.GetReplace(temppage, "[#NextPage]", SetLink1(counti, page, TempShowI, ParseLabel_PageUnit, "", 0, ""));
                        }


                        Returnb.Append(temppage);
                    }
                    return Returnb.ToString();
                }
                else
                {
                    // When nothing was rendered: if the pagination parameter converts to 0, a
                    // fixed text meaning no related news classes is returned; otherwise an empty
                    // string.
                    if (ParseLabel_WhetherPagination.StrToInt() == 0)
                    {
                        return "暂无相关新闻分类";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// 留言模块标签解析
        /// </summary>
        /// <returns></returns>
        public string FeedBackList()
        {
            // Working copy of the outer feedback template. When there is no inner item template,
            // it also serves as the per-comment template.
            string FeedBack_Inserted1 = Label_Inserted;

            //解析内三亚标签
            ParseLabelChild();
            ParseLabelChildPage();
            // ParseLabelChildRe is the extra step here. The Label_ChildReContent and
            // Label_ChildReInserted values used for replies are read after it.
            ParseLabelChildRe();

            string ParseLabel_ShowType = GetParamValue("GALVATRA:ShowType");                    //留言显示类型
            string ParseLabel_ShowRows = GetParamValue("GALVATRA:ShowRows");                    //显示行
            string ParseLabel_ShowColumns = GetParamValue("GALVATRA:ShowColumns");              //显示列
            string ParseLabel_WhetherPagination = GetParamValue("GALVATRA:WhetherPagination");  //是否分页
            string ParseLabel_PageUnit = GetParamValue("GALVATRA:PageUnit");                    //分页单位
            string ParseLabel_State = GetParamValue("GALVATRA:State");                          //留言是否回复
            string ParseLabel_TempletLayout = GetParamValue("GALVATRA:TempletLayout");          //模板布局方式

            // As in the class list, the pager block is taken out of the outer template and
            // appended once at the end.
            if (Label_ChildPageContent.Length != 0) FeedBack_Inserted1 = StringHelper.GetReplace(FeedBack_Inserted1, Label_ChildPageContent, "");

            //赋基本数值
            int ShowRows = 1;
            ShowRows = ParseLabel_ShowRows.StrToInt(ShowRows);
            int ShowColumns = 1;
            ShowColumns = ParseLabel_ShowColumns.StrToInt(ShowColumns);
            // A fixed ShowType wins. When it is empty, the Type query value is used, and when that
            // is empty too, no type filter is applied.
            string Type = ParseLabel_ShowType;
            if (Type.StrIsNullOrEmpty())
            {
                Type = GALVATRA.Common.UrlOper.GetString("Type");
            }

            int page = 1;
            string pageurl = GALVATRA.Common.UrlOper.GetUrlName();
            // Same pagination handling as the class list, except the redirect never carries a
            // ClassId.
            if (ParseLabel_WhetherPagination == "0")
            {
                int oldpage = GALVATRA.Common.UrlOper.GetInt("page", 1);
                page = GALVATRA.Common.UrlOper.GetInt("pages", page);
                string Action = GALVATRA.Common.UrlOper.GetString("Action");
                if (Action.StrIsNullOrEmpty() == false)
                {
                    HttpContext.Current.Response.Redirect(Common.UrlStr(pageurl, "pages=" + oldpage));
                }
            }
            int ParseLabel_TempletLayouta = -1;
            ParseLabel_TempletLayouta = ParseLabel_TempletLayout.StrToInt(ParseLabel_TempletLayouta);

            int State = 0;
            // State falls back to 0. It selects comments with that State value, except 2, which
            // removes the state filter.
            State = ParseLabel_State.StrToInt(State);

            StringBuilder FinalReturn1I = new StringBuilder();//最后做为返回值的StringBuilder
            StringBuilder returna1 = new StringBuilder();//最内层列表的StringBuilder

            ///变量
            int counti = 0;
            int TempShowI = 0;
            // Page size, e.g. 3 rows of 2 gives 6 comments per page.
            TempShowI = ShowRows * ShowColumns;
            //取得当前栏目下的总性质数
            WhereClip _where = GALVATRA.Model.Comment._.Languangs == 1;
            // Only comments with Languangs 1 are listed. The state and type conditions are
            // combined with it by AND when they apply.
            if (State != 2)
            {
                _where = _where && GALVATRA.Model.Comment._.State == State;
            }

            if (Type.StrIsNullOrEmpty() == false)
            {
                _where = _where && GALVATRA.Model.Comment._.CType == Type;
            }
            //排序
            OrderByClip _orderby = OrderByClip.Default;
            _orderby = GALVATRA.Model.Comment._.ID.Desc;

            // counti is the total number of matching comments and is used only by the pager. The
            // query below fetches only the current page, with the newest ID first.
            counti = DbSession.Default.Count<GALVATRA.Model.Comment>(_where);
            SourceList<GALVATRA.Model.Comment> NClassList = new SourceList<GALVATRA.Model.Comment>();
            // ToListPage(TempShowI, page) takes the page numbered page with TempShowI rows. Unlike
            // the class grid, slicing happens in this call rather than on a fully loaded list.
            NClassList = DbSession.Default.From<GALVATRA.Model.Comment>().Where(_where).OrderBy(_orderby).ToListPage(TempShowI, page).DataSource as SourceList<GALVATRA.Model.Comment>;
            int NewsCounti = 0;//新闻数量
            // Full rows on this page, counted as in the class grid.
            int statent = NClassList.Count / ShowColumns;

            // With no inner template, each comment fills a full copy of the outer template into
            // returna1.
            if (Label_ChildInserted.Length == 0)
            {
                foreach (GALVATRA.Model.Comment Ci in NClassList)
                {
                    GALVATRA.Model.Comment Model = Ci;

                    NewsCounti++;
                    string TempNews1 = "";
                    TempNews1 = FeedBack_Inserted1;
                    TempNews1 = StringHelper.GetReplace(TempNews1, "[#Id]", Model.ID.ToString());
                    TempNews1 = StringHelper.GetReplace(TempNews1, "[#Num]", NewsCounti.ToString());
                    TempNews1 = StringHelper.GetReplace(TempNews1, "[#Numjs]", (NewsCounti - 1).ToString());
                    TempNews1 = StringHelper.GetReplace(TempNews1, "[#Date]", Model.AddDate.ToString());
                    // IP and title are HTML-encoded with HttpUtility.HtmlEncode. The comment body
                    // and reply text go through DelHtml instead.
                    TempNews1 = StringHelper.GetReplace(TempNews1, "[#IP]", HttpUtility.HtmlEncode(Model.UsserIp));
                    TempNews1 = StringHelper.GetReplace(TempNews1, "[#Name]", HttpUtility.HtmlEncode(Model.Title));
                    TempNews1 = StringHelper.GetReplace(TempNews1, "[#Content]", Model.CContent.DelHtml());

                    // When a comment has reply text, the reply template is filled with [#ReDate]
                    // and [#ReContent] and replaces the reply placeholder. Without a reply, the
                    // placeholder is removed.
                    if (Model.ReContent.StrIsNullOrEmpty() == false)
                    {
                        string Recontent = Label_ChildReInserted;
                        Recontent = StringHelper.GetReplace(Recontent, "[#ReDate]", Model.ReAddDate.ToString());
                        Recontent = StringHelper.GetReplace(Recontent, "[#ReContent]", Model.ReContent.DelHtml());
                        TempNews1 = StringHelper.GetReplace(TempNews1, Label_ChildReContent, Recontent);
                    }
                    else
                    {
                        TempNews1 = StringHelper.GetReplace(TempNews1, Label_ChildReContent, "");
                    }

                    returna1.Append(TempNews1);
                }
            }
            else
            {
                //分行显示
                for (int i = 0; i < statent; i++)
                {
                    string TempReturn = "";
                    StringBuilder Returnc = new StringBuilder();

                    SourceList<GALVATRA.Model.Comment> CurrentRow = NClassList.GetRange(i * ShowColumns, ShowColumns);

                    foreach (GALVATRA.Model.Comment Ci in CurrentRow)
                    {
                        GALVATRA.Model.Comment Model = Ci;

                        NewsCounti++;
                        string TempNews1 = "";
                        // In row mode each comment uses the inner template with the same fields
                        // and reply handling. NewsCounti numbers comments across the whole page.
                        TempNews1 = Label_ChildInserted;
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Id]", Model.ID.ToString());
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Num]", NewsCounti.ToString());
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Numjs]", (NewsCounti - 1).ToString());
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Date]", Model.AddDate.ToString());
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#IP]", HttpUtility.HtmlEncode(Model.UsserIp));
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Name]", HttpUtility.HtmlEncode(Model.Title));
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Content]", Model.CContent.DelHtml());

                        if (Model.ReContent.StrIsNullOrEmpty() == false)
                        {
                            string Recontent = Label_ChildReInserted;
                            Recontent = StringHelper.GetReplace(Recontent, "[#ReDate]", Model.ReAddDate.ToString());
                            Recontent = StringHelper.GetReplace(Recontent, "[#ReContent]", Model.ReContent.DelHtml());
                            TempNews1 = StringHelper.GetReplace(TempNews1, Label_ChildReContent, Recontent);
                        }
                        else
                        {
                            TempNews1 = StringHelper.GetReplace(TempNews1, Label_ChildReContent, "");
                        }
                        Returnc.Append(TempNews1);
                    }
                    // The joined row replaces the inner block in a fresh copy of the outer
                    // template.
                    TempReturn = FeedBack_Inserted1;
                    TempReturn = StringHelper.GetReplace(TempReturn, Label_ChildContent, Returnc.ToString());
                    FinalReturn1I.Append(TempReturn);
                }
                // Leftover comments form a last row padded like the class grid. With 5 comments in
                // 2 columns, there are 2 full rows and 1 leftover, padded with (2 + 1) * 2 - 5 = 1
                // empty cell.
                if (NClassList.Count > statent * ShowColumns)//最后剩余行
                {
                    string TempReturn = "";
                    StringBuilder Returnc = new StringBuilder();

                    SourceList<GALVATRA.Model.Comment> CurrentRow = NClassList.GetRange(statent * ShowColumns, NClassList.Count - statent * ShowColumns);

                    foreach (GALVATRA.Model.Comment Ci in CurrentRow)
                    {
                        GALVATRA.Model.Comment Model = Ci;

                        NewsCounti++;
                        string TempNews1 = "";
                        TempNews1 = Label_ChildInserted;
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Id]", Model.ID.ToString());
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Num]", NewsCounti.ToString());
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Numjs]", (NewsCounti - 1).ToString());
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Date]", Model.AddDate.ToString());
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#IP]", HttpUtility.HtmlEncode(Model.UsserIp));
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Name]", HttpUtility.HtmlEncode(Model.Title));
                        TempNews1 = StringHelper.GetReplace(TempNews1, "[#Content]", Model.CContent.DelHtml());

                        if (Model.ReContent.StrIsNullOrEmpty() == false)
                        {
                            string Recontent = Label_ChildReInserted;
                            Recontent = StringHelper.GetReplace(Recontent, "[#ReDate]", Model.ReAddDate.ToString());
                            Recontent = StringHelper.GetReplace(Recontent, "[#ReContent]", Model.ReContent.DelHtml());
                            TempNews1 = StringHelper.GetReplace(TempNews1, Label_ChildReContent, Recontent);
                        }
                        else
                        {
                            TempNews1 = StringHelper.GetReplace(TempNews1, Label_ChildReContent, "");
                        }
                        Returnc.Append(TempNews1);
                    }

                    for (int i = 0; i < (statent + 1) * ShowColumns - NClassList.Count; i++)//补足一行
                    {
                        switch (ParseLabel_TempletLayouta)
                        {
                            case 0:
                                Returnc.Append("<td></td>");
                                break;
                            case 1:
                                Returnc.Append("<li></li>");
                                break;
                            case -1:
                                break;
                            default:
                                break;
                        }
                    }

                    TempReturn = FeedBack_Inserted1;
                    TempReturn = StringHelper.GetReplace(TempReturn, Label_ChildContent, Returnc.ToString());
                    FinalReturn1I.Append(TempReturn);
                }
            }
            if (returna1.ToString().StrIsNullOrEmpty() == false || FinalReturn1I.ToString().StrIsNullOrEmpty() == false)
            {
                StringBuilder Returnb = new StringBuilder();
                Returnb = returna1;
                // Picks whichever builder was filled, preferring FinalReturn1I, and the pager is
                // appended to that same builder.
                if (FinalReturn1I.ToString().StrIsNullOrEmpty() == false) Returnb = FinalReturn1I;

                // The pager links never carry a ClassId. SetLink1 gets the total comment count,
                // the current page and the page size.
                if (ParseLabel_WhetherPagination == "0" && Label_ChildPageContent.Length != 0)
                {
                    string temppage = Label_ChildPageInserted;
                    temppage = StringHelper.GetReplace(temppage, "[#PageUrl]", Common.UrlStr(pageurl, "Action=Page;pages=" + page));
                    temppage = StringHelper.GetReplace(temppage, "[#NextPage]", SetLink1(counti, page, TempShowI, ParseLabel_PageUnit, "", 0, ""));


                    Returnb.Append(temppage);
                }
                return Returnb.ToString();
            }
            else
            {
                // When nothing was rendered: if the pagination parameter converts to 0, a fixed
                // text meaning there are no messages is returned; otherwise an empty string.
                if (ParseLabel_WhetherPagination.StrToInt() == 0)
                {
                    return "没有留言!";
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
