/*
 * Renders template labels into HTML by replacing [#...] placeholders in Label_Inserted with
 * database values: a paged news or picture list, an English news detail view, and a map block.
 * NewsList reads label parameters through GetParamValue and query values through UrlOper. It
 * builds a WhereClip filter, loads one page of News through DbSession.Default, and renders each
 * item either with the whole template or with the child template grouped into rows. EnNewsContent
 * loads one EnNews by the Id query value, raises its hit count and links the neighbouring records
 * by ID. EnMapContent fills a map block from a label parameter and the first system settings row.
 */
using System;
using System.Text;
using System.Data;
using System.Web;

using GALVATRA.Common;
using GALVATRA.Model;
using PRINOFEN.Web;

using MySoft.Data;

namespace GALVATRA.TemplateAction
{
    public partial class LabelParse
    {
        #region///公用方法
        /// <summary>
        /// 新闻列表或图片列表
        /// </summary>
        /// <returns></returns>
        public string NewsList()
        {
            // Builds list HTML for one page of News rows, filtered by class, show type and picture
            // mode. Without a child template it repeats the whole template per item; with one, it
            // groups items into rows of ShowColumns inside the outer template, then appends an
            // optional pager. content keeps Label_Inserted as it was before the two parse calls
            // below.
            string content = Label_Inserted;
            // These calls run before any Label_Child* field is read further down
            // (Label_ChildPageContent, Label_ChildInserted, Label_ChildContent,
            // Label_ChildPageInserted).
            ParseLabelChild();
            ParseLabelChildPage();

            // Takes the first SystemData row; only its Dir is used, as the folder prefix for the
            // new-item image.
            SystemData models = ((ArrayList<SystemData>)new GALVATRA_SystemData().GetAllIlist())[0];

            //实始化参数
            string url = UrlOper.GetUrlName();
            string ShowMode = GetParamValue("GALVATRA:ShowMode");//页面显示模式
            string DefaultClassID = GetParamValue("GALVATRA:DefaultClassID");//初始栏目ID
            string ClassId = GetParamValue("GALVATRA:ClassID"); //当前栏目ID
            string ShowRows = GetParamValue("GALVATRA:ShowRows");//显示行数
            string ShowColumns = GetParamValue("GALVATRA:ShowColumns");//显示列数
            string NameCharacter = GetParamValue("GALVATRA:NameCharacter");//标题数目
            string ShowType = GetParamValue("GALVATRA:ShowType");//列表内容来源
            string WhetherPagination = GetParamValue("GALVATRA:WhetherPagination");//是否分页
            string PageUnit = GetParamValue("GALVATRA:PageUnit");//页码层次 
            string ContentCharacter = GetParamValue("GALVATRA:ContentCharacter");//内容简介数目
            string InfoName = GetParamValue("GALVATRA:InfoName");//指向页面名称
            string FirstClass = GetParamValue("GALVATRA:FirstClass");//首个设置
            string OtherClass = GetParamValue("GALVATRA:OtherClass");//其他设置
            string TempletLayout = GetParamValue("GALVATRA:TempletLayout"); //布局
            // The pager section is cut out of the item template so it is not repeated per item; it
            // is emitted once at the end from Label_ChildPageInserted.
            if (this.Label_ChildPageContent.Length > 0)
            {
                content = StringHelper.GetReplace(content, this.Label_ChildPageContent, "");
            }
            // Rows and columns default to 1 when missing or not numeric; their product is the page
            // size.
            int i = 1;
            i = TypeCon.StrToInt(ShowRows, i);
            int j = 1;
            j = TypeCon.StrToInt(ShowColumns, j);

            // The detail page name defaults to NewsInfo; each item link becomes that page with Id
            // set to the news ID.
            if (Utils.StrIsNullOrEmpty(InfoName))
            {
                InfoName = "NewsInfo";
            }

            int intClassId = 0;
            // A nonzero ClassID parameter pins the class; otherwise the ClassId query value is
            // used, falling back to DefaultClassID, and 0 means no class filter.
            if (TypeCon.StrToInt(ClassId) == 0)
            {
                intClassId = UrlOper.GetInt("ClassId", TypeCon.StrToInt(DefaultClassID));//设置栏目ID
            }
            else
            {
                intClassId = TypeCon.StrToInt(ClassId);//固定栏目ID
            }
            // 1 (default) lists all news, 2 only IsRec items, 3 only IsFirst items.
            int intShowType = 1;
            intShowType = TypeCon.StrToInt(ShowType, intShowType);
            int pageNO = 1;

            #region 分页
            // Pagination is on only when WhetherPagination is exactly "0"; otherwise pageNO stays
            // 1 and only the first page is fetched. The current page number comes from the pages
            // query value.
            if (WhetherPagination == "0")
            {
                int page = UrlOper.GetInt("page", 1);
                pageNO = UrlOper.GetInt("pages", pageNO);
                string Action = UrlOper.GetString("Action");
                // When an Action value is present, the request is redirected to the same page with
                // the page value passed as pages (and ClassId when set). Response.Redirect ends
                // the current response, so no list is rendered for that request.
                if (!Utils.StrIsNullOrEmpty(Action))
                {
                    if (intClassId == 0)
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(url, "pages=" + page, ""));
                    }
                    else
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(url, "ClassId=" + intClassId + ";pages=" + page, ""));
                    }
                }
            }
            #endregion

            #region 构造列表
            // TempletLayout chooses the filler for a partial last row: 0 pads with table cells, 1
            // with list items, and anything else (default -1) adds nothing.
            int currUlType = -1;
            currUlType = TypeCon.StrToInt(TempletLayout, currUlType);
            StringBuilder Strformat = new StringBuilder();
            StringBuilder Strformat1 = new StringBuilder();
            int MaxAmount = 0;
            int iPageRecordCount = 0;
            // Example: 5 rows by 4 columns gives 20 records per page.
            iPageRecordCount = i * j;//每页记录数

            WhereClip whereCondition = WhereClip.All;
            OrderByClip OrderByField = OrderByClip.Default;

            GALVATRA_NewClass newsBLL = new GALVATRA_NewClass();
            if (intClassId != 0)
            {
                NewClass classModel = new PRINOFEN.Web.GALVATRA_NewClass().GetModel(intClassId);
                // An unknown class id leaves the class filter off. Otherwise the filter matches
                // any news whose ClassPath contains the class's path.
                if (classModel != null)
                {
                    whereCondition = whereCondition && GALVATRA.Model.News._.ClassPath.Contains(classModel.ClassPath);//自身和子栏目新闻
                }
            }
            // Newest first, by ID descending.
            OrderByField = GALVATRA.Model.News._.ID.Desc;//默认新闻生成降序排列

            if (intShowType == 2)//推荐新闻
            {
                whereCondition = whereCondition && GALVATRA.Model.News._.IsRec == 1;
            }
            else if (intShowType == 3)//头条新闻
            {
                whereCondition = whereCondition && GALVATRA.Model.News._.IsFirst == 1;
            }

            switch (ShowMode)
            {
                case "3"://图片新闻
                    // Picture mode keeps items that have an index picture or a main picture. The
                    // bracket keeps the OR grouped under the AND conditions before it.
                    whereCondition = whereCondition && WhereClip.Bracket(GALVATRA.Model.News._.NewIndexPic != "" || GALVATRA.Model.News._.NewPic != "");
                    break;
                default:
                    break;
            }
            // MaxAmount is the total match count across all pages and is used only by the pager.
            // dt holds just the rows of the requested page, fetched with page size
            // iPageRecordCount and page number pageNO.
            MaxAmount = DbSession.Default.Count<GALVATRA.Model.News>(whereCondition);
            SourceList<GALVATRA.Model.News> dt = new SourceList<GALVATRA.Model.News>();
            dt = DbSession.Default.From<GALVATRA.Model.News>().Where(whereCondition).OrderBy(OrderByField).ToListPage(iPageRecordCount, pageNO).DataSource as SourceList<GALVATRA.Model.News>;//分页数据
            int RowNum = 0;
            // Number of full rows, by integer division. Example: 10 items in 4 columns gives 2
            // full rows with 2 items left over.
            int DataRowCount = dt.Count / j;

            // Without a child template, each item is rendered with the whole template and the
            // results collect in Strformat1.
            if (this.Label_ChildInserted.Length == 0)
            {
                foreach (GALVATRA.Model.News newsModel in dt)
                {
                    RowNum += 1;
                    string temp = "";
                    temp = content;
                    // Only the first item on the page gets FirstClass; RowNum keeps counting, so
                    // all later items use OtherClass.
                    if (RowNum == 1)
                    {
                        temp = this.MenuClassReplace(temp, FirstClass);
                    }
                    else
                    {
                        temp = this.MenuClassReplace(temp, OtherClass);
                    }
                    temp = StringHelper.GetReplace(temp, "[#Num]", RowNum.ToString());
                    // [#Num] is the 1-based position on the page, and [#Numjs] is the same
                    // position 0-based.
                    temp = StringHelper.GetReplace(temp, "[#Numjs]", (RowNum - 1).ToString());
                    temp = StringHelper.GetReplace(temp, "[#Date]", DTime.FormatDate((DateTime)newsModel.AddDate, 0));
                    temp = StringHelper.GetReplace(temp, "[#Url]", Common.UrlStr(InfoName, "Id=" + newsModel.ID, ""));
                    // In picture mode an index picture fills [#PhotoB] first; the NewPic
                    // replacement after it only fills a [#PhotoB] that is still in the text.
                    if (ShowMode == "3")
                    {
                        if (!Utils.StrIsNullOrEmpty(newsModel.NewIndexPic))
                        {
                            temp = StringHelper.GetReplace(temp, "[#PhotoB]", GetPhoto(newsModel.NewIndexPic, 1));
                        }
                    }
                    temp = StringHelper.GetReplace(temp, "[#PhotoB]", GetPhoto(newsModel.NewPic, 1));
                    // A NameCharacter of 0 or a non-numeric value keeps the full title; otherwise
                    // FixLengthB cuts the title to that length.
                    if (TypeCon.StrToInt(NameCharacter) == 0)
                    {
                        temp = StringHelper.GetReplace(temp, "[#Name]", newsModel.Title);
                    }
                    else
                    {
                        temp = StringHelper.GetReplace(temp, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), newsModel.Title));
                    }
                    // Shortened content has its HTML stripped before cutting; full content is
                    // inserted with its markup.
                    if (TypeCon.StrToInt(ContentCharacter) == 0)
                    {
                        temp = StringHelper.GetReplace(temp, "[#Content]", newsModel.NewContent);
                    }
                    else
                    {
                        temp = StringHelper.GetReplace(temp, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(ContentCharacter), StringHelper.NoHTML(newsModel.NewContent)));
                    }
                    // When DTime.CompareDate with 7 returns true for the current time and AddDate,
                    // a new.gif image from the site Dir is inserted; otherwise the placeholder is
                    // removed.
                    if (DTime.CompareDate(DateTime.Now.ToString(), newsModel.AddDate.ToString(), 7))
                    {
                        temp = StringHelper.GetReplace(temp, "[#NewSign]", "<img src=\"" + models.Dir + "images/new.gif\" />");
                    }
                    else
                    {
                        temp = StringHelper.GetReplace(temp, "[#NewSign]", "");

                    }
                    // The class lookup costs a query per item, so it runs only when the
                    // placeholder appears.
                    if (temp.IndexOf("[#ClassName]") > -1)
                    {
                        temp = StringHelper.GetReplace(temp, "[#ClassName]", newsBLL.GetModel(newsModel.ClassId.Value).ClassName);
                    }
                    else
                    {
                        temp = StringHelper.GetReplace(temp, "[#ClassName]", "");
                    }
                    Strformat1.Append(temp);
                }
            }
            else
            {
                // Child-template mode: each full row takes j consecutive items via GetRange(i1*j,
                // j) and renders Label_ChildInserted for each. The row's items then replace
                // Label_ChildContent in a copy of content, so the outer template wraps one row.
                for (int i1 = 0; i1 < DataRowCount; i1++)
                {

                    string temp = "";
                    StringBuilder Str = new StringBuilder();

                    SourceList<GALVATRA.Model.News> TempModel = dt.GetRange(i1 * j, j);
                    foreach (GALVATRA.Model.News newsModel in TempModel)
                    {
                        RowNum += 1;
                        temp = "";

                        temp = Label_ChildInserted;
                        if (RowNum == 1)
                        {
                            temp = this.MenuClassReplace(temp, FirstClass);
                        }
                        else
                        {
                            temp = this.MenuClassReplace(temp, OtherClass);
                        }
                        temp = StringHelper.GetReplace(temp, "[#Num]", RowNum.ToString());
                        temp = StringHelper.GetReplace(temp, "[#Numjs]", (RowNum - 1).ToString());
                        temp = StringHelper.GetReplace(temp, "[#Date]", DTime.FormatDate((DateTime)newsModel.AddDate, 0));
                        temp = StringHelper.GetReplace(temp, "[#Url]", Common.UrlStr(InfoName, "Id=" + newsModel.ID, ""));
                        if (ShowMode == "3")
                        {
                            if (!Utils.StrIsNullOrEmpty(newsModel.NewIndexPic))
                            {
                                temp = StringHelper.GetReplace(temp, "[#PhotoB]", GetPhoto(newsModel.NewIndexPic, 1));
                            }
                        }
                        temp = StringHelper.GetReplace(temp, "[#PhotoB]", GetPhoto(newsModel.NewPic, 1));
                        if (TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            temp = StringHelper.GetReplace(temp, "[#Name]", newsModel.Title);
                        }
                        else
                        {
                            temp = StringHelper.GetReplace(temp, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), newsModel.Title));
                        }
                        if (TypeCon.StrToInt(ContentCharacter) == 0)
                        {
                            temp = StringHelper.GetReplace(temp, "[#Content]", newsModel.NewContent);
                        }
                        else
                        {
                            temp = StringHelper.GetReplace(temp, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(ContentCharacter), StringHelper.NoHTML(newsModel.NewContent)));
                        }
                        if (DTime.CompareDate(DateTime.Now.ToString(), newsModel.AddDate.ToString(), 7))
                        {
                            temp = StringHelper.GetReplace(temp, "[#NewSign]", "<img src=\"" + models.Dir + "images/new.gif\" />");
                        }
                        else
                        {
                            temp = StringHelper.GetReplace(temp, "[#NewSign]", "");

                        }
                        if (temp.IndexOf("[#ClassName]") > -1)
                        {
                            temp = StringHelper.GetReplace(temp, "[#ClassName]", newsBLL.GetModel(newsModel.ClassId.Value).ClassName);
                        }
                        else
                        {
                            temp = StringHelper.GetReplace(temp, "[#ClassName]", "");
                        }
                        Str.Append(temp);
                    }
                    temp = "";
                    temp = content;
                    temp = StringHelper.GetReplace(temp, this.Label_ChildContent, Str.ToString());
                    Strformat.Append(temp);
                }
                // Items left over after the full rows form one last row. Example: 10 items in 4
                // columns gives GetRange(8, 2).
                if (dt.Count > DataRowCount * j)
                {
                    string temp = "";

                    StringBuilder Str = new StringBuilder();
                    SourceList<GALVATRA.Model.News> TempModel = dt.GetRange(DataRowCount * j, dt.Count - DataRowCount * j);
                    foreach (GALVATRA.Model.News newsModel in TempModel)
                    {
                        RowNum += 1;
                        temp = "";

                        temp = Label_ChildInserted;
                        if (RowNum == 1)
                        {
                            temp = this.MenuClassReplace(temp, FirstClass);
                        }
                        else
                        {
                            temp = this.MenuClassReplace(temp, OtherClass);
                        }
                        temp = StringHelper.GetReplace(temp, "[#Num]", RowNum.ToString());
                        temp = StringHelper.GetReplace(temp, "[#Numjs]", (RowNum - 1).ToString());
                        temp = StringHelper.GetReplace(temp, "[#Date]", DTime.FormatDate((DateTime)newsModel.AddDate, 0));
                        temp = StringHelper.GetReplace(temp, "[#Url]", Common.UrlStr(InfoName, "Id=" + newsModel.ID, ""));
                        if (ShowMode == "3")
                        {
                            if (!Utils.StrIsNullOrEmpty(newsModel.NewIndexPic))
                            {
                                temp = StringHelper.GetReplace(temp, "[#PhotoB]", GetPhoto(newsModel.NewIndexPic, 1));
                            }
                        }
                        temp = StringHelper.GetReplace(temp, "[#PhotoB]", GetPhoto(newsModel.NewPic, 1));
                        if (TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            temp = StringHelper.GetReplace(temp, "[#Name]", newsModel.Title);
                        }
                        else
                        {
                            temp = StringHelper.GetReplace(temp, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), newsModel.Title));
                        }
                        if (TypeCon.StrToInt(ContentCharacter) == 0)
                        {
                            temp = StringHelper.GetReplace(temp, "[#Content]", newsModel.NewContent);
                        }
                        else
                        {
                            temp = StringHelper.GetReplace(temp, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(ContentCharacter), StringHelper.NoHTML(newsModel.NewContent)));
                        }
                        if (DTime.CompareDate(DateTime.Now.ToString(), newsModel.AddDate.ToString(), 7))
                        {
                            temp = StringHelper.GetReplace(temp, "[#NewSign]", "<img src=\"" + models.Dir + "images/new.gif\" />");
                        }
                        else
                        {
                            temp = StringHelper.GetReplace(temp, "[#NewSign]", "");

                        }
                        if (temp.IndexOf("[#ClassName]") > -1)
                        {
                            temp = StringHelper.GetReplace(temp, "[#ClassName]", newsBLL.GetModel(newsModel.ClassId.Value).ClassName);
                        }
                        else
                        {
                            temp = StringHelper.GetReplace(temp, "[#ClassName]", "");
                        }
                        Str.Append(temp);
                    }

                    // Pads the last row to j cells. In the example above, (2+1)*4 - 10 = 2 empty
                    // cells.
                    for (int i1 = 0; i1 < (DataRowCount + 1) * j - dt.Count; i1++)
                    {
                        switch (currUlType)
                        {
                            case 0:
                                Str.Append("<td></td>");
                                break;
                            case 1:
                                Str.Append("<li></li>");
                                break;
                            default:
                                break;
                        }
                    }

                    temp = "";
                    temp = content;
                    temp = StringHelper.GetReplace(temp, this.Label_ChildContent, Str.ToString());
                    Strformat.Append(temp);
                }
            }
            #endregion

            #region 输出
            string Ret = "";
            if (!Utils.StrIsNullOrEmpty(Strformat1.ToString()) || !Utils.StrIsNullOrEmpty(Strformat.ToString()))
            {
                StringBuilder MyFinal = new StringBuilder();
                // Only one of the two builders is filled, depending on whether a child template
                // exists. MyFinal takes whichever has content, and the pager is appended to it.
                MyFinal = Strformat1;
                if (!Utils.StrIsNullOrEmpty(Strformat.ToString()))
                    MyFinal = Strformat;

                // The pager is added only when pagination is on and a pager template exists.
                // [#PageUrl] carries Action=Page with the current page, and [#NextPage] is built
                // by SetLink1 from the total count, the page number and the page size.
                if (WhetherPagination == "0" && this.Label_ChildPageContent.Length > 0)//分页面输出
                {
                    string str;
                    str = Label_ChildPageInserted;
                    if (intClassId != 0)
                    {
                        str = StringHelper.GetReplace(str, "[#PageUrl]", Common.UrlStr(url, "Action=Page;ClassId=" + intClassId + ";pages=" + pageNO, ""));
                        str = StringHelper.GetReplace(str, "[#NextPage]", this.SetLink1(MaxAmount, pageNO, iPageRecordCount, PageUnit, "", 0, "ClassId=" + intClassId));

                    }
                    else
                    {
                        str = StringHelper.GetReplace(str, "[#PageUrl]", Common.UrlStr(url, "Action=Page;pages=" + pageNO, ""));
                        str = StringHelper.GetReplace(str, "[#NextPage]", this.SetLink1(MaxAmount, pageNO, iPageRecordCount, PageUnit, "", 0, ""));
                    }
                    MyFinal.Append(str);
                }
                Ret = MyFinal.ToString();
            }
            else
            {
                // When nothing was rendered, a fixed no-news message is returned if
                // WhetherPagination parses to 0; otherwise empty text.
                if (TypeCon.StrToInt(WhetherPagination) == 0)
                {
                    return "暂无相关新闻";
                }
                else return string.Empty;
            }

            return Ret;
            #endregion
        }
        /// <summary>
        /// 新闻内容
        /// </summary>
        /// <returns></returns>
        public string EnNewsContent()
        {
            // Fills the English news detail template for the record named by the Id query value (0
            // when absent). Returns empty text when no record is found.
            string content = Label_Inserted;
            int ID = 0;
            ID = UrlOper.GetInt("Id", ID);

            GALVATRA_EnNewClass newsClassBLL = new GALVATRA_EnNewClass();
            GALVATRA_EnNews newsBLL = new GALVATRA_EnNews();
            EnNews newsModel = newsBLL.GetModel(ID);

            if (newsModel != null)
            {
                // The hit count is raised only when the template shows the body. newsModel was
                // loaded before this update, so [#Hits] shows the count without the current view.
                if (content.IndexOf("[#GALVATRA_Content]") > -1)
                {
                    DbSession.Default.Update<GALVATRA.Model.EnNews>(GALVATRA.Model.EnNews.EnNewsFields.EnNewRcount, GALVATRA.Model.EnNews.EnNewsFields.EnNewRcount + 1, GALVATRA.Model.EnNews.EnNewsFields.ID == ID);
                    content = StringHelper.GetReplace(content, "[#GALVATRA_Content]", newsModel.EnNewContent);
                }
                // The page title is the news title, an underscore, then the class name.
                content = StringHelper.GetReplace(content, "[#GALVATRA_Title]", newsModel.EnTitle + "_" + newsClassBLL.GetModel(newsModel.EnClassId.Value).EnClassName);
                content = StringHelper.GetReplace(content, "[#Name]", newsModel.EnTitle);

                content = StringHelper.GetReplace(content, "[#Date]", DTime.FormatDate((DateTime)newsModel.EnAddDate, 0));
                content = StringHelper.GetReplace(content, "[#Hits]", newsModel.EnNewRcount.ToString());
                content = StringHelper.GetReplace(content, "[#PhotoB]", GetPhoto(newsModel.EnNewPic, 1));//小图
                content = StringHelper.GetReplace(content, "[#NewSource]", newsModel.EnNewSource);

                int NexId = 0;
                // The next record is the one with the smallest ID above the current one, across
                // all English news regardless of class. The previous record below is the one with
                // the largest ID under it.
                NexId = DbSession.Default.Min<GALVATRA.Model.EnNews, int>(GALVATRA.Model.EnNews.EnNewsFields.ID, GALVATRA.Model.EnNews.EnNewsFields.ID > ID);//获取下一条记录                   
                // A result of 0 or less, or a record that cannot be loaded, falls back to a fixed
                // "none" title linking to the News list of the current class under En/; the
                // previous link follows the same rule.
                if (NexId > 0)
                {
                    GALVATRA.Model.EnNews NexModel = newsBLL.GetModel(NexId);
                    if (NexModel != null)
                    {
                        content = StringHelper.GetReplace(content, "[#NexName]", NexModel.EnTitle);
                        content = StringHelper.GetReplace(content, "[#NexUrl]", Common.UrlStr("NewsInfo", "Id=" + NexModel.ID, "En/"));
                    }
                    else
                    {
                        content = StringHelper.GetReplace(content, "[#NexName]", "没有了");
                        content = StringHelper.GetReplace(content, "[#NexUrl]", Common.UrlStr("News", "Classid=" + newsModel.EnClassId, "En/"));
                    }
                }
                else
                {
                    content = StringHelper.GetReplace(content, "[#NexName]", "没有了");
                    content = StringHelper.GetReplace(content, "[#NexUrl]", Common.UrlStr("News", "Classid=" + newsModel.EnClassId, "En/"));
                }

                int PreId = 0;
                PreId = DbSession.Default.Max<GALVATRA.Model.EnNews, int>(GALVATRA.Model.EnNews.EnNewsFields.ID, GALVATRA.Model.EnNews.EnNewsFields.ID < ID);//获取上一条记录
                if (PreId > 0)
                {
                    GALVATRA.Model.EnNews PreModel = newsBLL.GetModel(PreId);
                    if (PreModel != null)
                    {
                        content = StringHelper.GetReplace(content, "[#PreName]", PreModel.EnTitle);
                        content = StringHelper.GetReplace(content, "[#PreUrl]", Common.UrlStr("NewsInfo", "Id=" + PreModel.ID, "En/"));
                    }
                    else
                    {
                        content = StringHelper.GetReplace(content, "[#PreName]", "没有了");
                        content = StringHelper.GetReplace(content, "[#PreUrl]", Common.UrlStr("News", "Classid=" + newsModel.EnClassId, "En/"));
                    }
                }
                else
                {
                    content = StringHelper.GetReplace(content, "[#PreName]", "没有了");
                    content = StringHelper.GetReplace(content, "[#PreUrl]", Common.UrlStr("News", "Classid=" + newsModel.EnClassId, "En/"));
                }
                return content;
            }
            else return string.Empty;
        }
        /// <summary>
        /// 电子地图
        /// </summary>
        /// <returns></returns>
        public string EnMapContent()
        {
            // Fills the map template with the pinyin of the CityName label parameter, the
            // CurrentXY value from the system settings, and the EnGcName of the first SystemData
            // row.
            string content = Label_Inserted;
            CHSPinYin chs = new CHSPinYin();
            GALVATRA_SystemData systemBLL = new GALVATRA_SystemData();
            SystemData systemModel = ((ArrayList<SystemData>)systemBLL.GetAllIlist())[0];
            string fromCityName = GetParamValue("GALVATRA:CityName");
            content = StringHelper.GetReplace(content, "[#CityPY]", chs.GetPinYin(fromCityName));
            content = StringHelper.GetReplace(content, "[#CityZB]", systemBLL.GetAttributeValue("/SysSetting/CurrentXY", "value"));
            content = StringHelper.GetReplace(content, "[#CompanyName]", systemModel.EnGcName);
            return content;
        }
        #endregion
    }
}
