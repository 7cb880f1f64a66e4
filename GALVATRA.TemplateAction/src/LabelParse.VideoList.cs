/*
 * Renders two template labels for the LabelParse partial class: a paged video list, optionally
 * laid out in rows and columns, and a breadcrumb trail for the content item named by the URL.
 * VideoList reads label parameters through GetParamValue and filters videos by a category path. It
 * fetches one page from DbSession.Default and fills [#...] placeholders in the label template. It
 * renders either once per record or, when a child template exists, once per row of Columns
 * records, then appends an optional pager. PageNavContent picks a content type by the ChannelType
 * parameter and loads the record by the Id query value. It then walks the record's comma-separated
 * class path prefix by prefix, emitting one link per ancestor class before the item's own title.
 */
using System;
using System.Text;
using System.Web;
using System.Data;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Model;


namespace GALVATRA.TemplateAction
{
    public partial class LabelParse
    {
        /// <summary>
        /// 视频列表
        /// </summary>
        /// <returns></returns>
        public String VideoList()
        {
            // myStr starts as the label's inserted template; without a child template it is
            // rendered once per record, otherwise it wraps each rendered row.
            String myStr = Label_Inserted;
            //父分类解析
            ParseLabelChild();
            // These two calls run before any Label_Child* field is read below, so those reads see
            // whatever these calls leave in the shared fields.
            ParseLabelChildPage();
            // Every parameter arrives as text; each one is later either converted with
            // TypeCon.StrToInt or compared as a string, so an absent parameter falls to the
            // defaults set further down.
            string DefaultClassID = GetParamValue("GALVATRA:DefaultClassID");        // 默认分类ID
            string ClassID = GetParamValue("GALVATRA:ClassID");                      // 指定分类ID
            string ShowRows = GetParamValue("GALVATRA:ShowRows");                    // 显示行数
            string ShowColumns = GetParamValue("GALVATRA:ShowColumns");              // 显示列数
            string NameCharacter = GetParamValue("GALVATRA:NameCharacter");          // 名称长度
            string ShowType = GetParamValue("GALVATRA:ShowType");                    // 显示类型
            string WhetherPagination = GetParamValue("GALVATRA:WhetherPagination");  // 是否分页
            string PageUnit = GetParamValue("GALVATRA:PageUnit");                    // 每页条数
            string ContentCharcter = GetParamValue("GALVATRA:ContentCharacter");     //内容长度
            string TempletLayout = GetParamValue("GALVATRA:TempletLayout");          //模版布局
            // Strips the paging sub-template out of the main template so it is not repeated inside
            // every record; the pager is appended once, after all records are rendered.
            if (Label_ChildPageContent.Length != 0) 
                myStr = StringHelper.GetReplace(myStr, Label_ChildPageContent, "");
            //默认行列
            int Rows = 1;
            // Rows and Columns both default to 1 and use that value as the fallback when the
            // parameter does not convert.
            Rows = TypeCon.StrToInt(ShowRows, Rows); //默认为行
            int Columns = 1;
            Columns = TypeCon.StrToInt(ShowColumns, Columns);
            //如果为分类则设置
            int CId = 0;
            // An explicit ClassID takes priority; only when it converts to 0 is the ClassId query
            // value used, with DefaultClassID as its fallback. Example: ClassID empty,
            // DefaultClassID "5", URL ClassId=12 gives CId 12; with no ClassId in the URL it gives
            // 5.
            if (TypeCon.StrToInt(ClassID) == 0)
            {
                CId = UrlOper.GetInt("ClassId", TypeCon.StrToInt(DefaultClassID));
            }
            else
            {
                CId = TypeCon.StrToInt(ClassID);
            }
            int SType = 1;
            // ShowType 1, also the fallback, sorts newest ID first; any other value keeps
            // OrderByClip.Default.
            SType = TypeCon.StrToInt(ShowType, SType);
            int Pages = 1;
            String UrlName = UrlOper.GetUrlName();
            // Pagination is switched on only by the exact text "0"; the current page number is
            // then read from the "pages" query value, defaulting to 1.
            if (WhetherPagination == "0")
            {
                int page = UrlOper.GetInt("page", 1);
                Pages = UrlOper.GetInt("pages", Pages);
                // A request carrying an Action value is redirected to the same URL name with the
                // "page" value moved into "pages". The pager links built at the end of this method
                // carry Action=Page, so they pass through this redirect. Response.Redirect with
                // one argument ends the response, so nothing after it runs for that request.
                String Action = UrlOper.GetString("Action");
                if (!Utils.StrIsNullOrEmpty(Action))
                {
                    if (CId == 0)
                    {
                        // Without a category the redirect keeps only the page number; the other
                        // branch also keeps ClassId so the filter survives.
                        HttpContext.Current.Response.Redirect(Common.UrlStr(UrlName, "pages=" + page));
                    }
                    else
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(UrlName, "ClassId=" + CId + ";pages=" + page));
                    }
                }
            }

            int tdRank;
            // tdRank selects the filler appended to a short last row: 0 adds "<td></td>", 1 adds
            // "<li></li>", and the fallback -1 or any other value adds nothing.
            tdRank = TypeCon.StrToInt(TempletLayout, -1);
            StringBuilder DetailStr = new StringBuilder();
            StringBuilder SonDetailStr = new StringBuilder();
            int Start = 0;
            int PSize = 0;
            // Page size is Rows × Columns; for example, 3 rows of 4 columns fetch 12 records per
            // page.
            PSize = Rows * Columns;

            // With no category the filter stays WhereClip.All and matches every video.
            WhereClip where = WhereClip.All;
            if (CId != 0)
            {
                // The category filter keeps videos whose VClasspath text contains the class's
                // ClassPath. An unknown CId leaves the filter at All.
                var Model = new PRINOFEN.Web.GALVATRA_VideoClass().GetModel(CId);
                if (Model != null)
                {
                    where = where && GALVATRA.Model.Videos.VideoColumns.VClasspath.Contains(Model.ClassPath);
                }
            }

            OrderByClip order = OrderByClip.Default;

            if (SType == 1)
            {
                order = GALVATRA.Model.Videos.VideoColumns.ID.Desc;
            }

            // Start holds the total number of matching records, not an offset; it is passed to
            // SetLink1 for the pager.
            Start = DbSession.Default.Count<Videos>(where);

            SourceList<Videos> dtSource = new SourceList<Videos>();
            // Fetches page number Pages of size PSize. The DataSource is cast with "as", so
            // dtSource is null if the source is not a SourceList<Videos>.
            dtSource = DbSession.Default.From<GALVATRA.Model.Videos>().Where(where).OrderBy(order).ToListPage(PSize, Pages).DataSource
                as SourceList<Videos>;

            int n = 0;
            // x counts the full rows; for example, 10 records with 4 columns gives x = 2, with 2
            // records left over.
            int x = dtSource.Count / Columns;

            // With no child template, each record is rendered through the whole template and
            // concatenated into SonDetailStr, with no row grouping.
            if (Label_ChildInserted.Length == 0)
            {
                foreach (Videos model in dtSource)
                {
                    n++;
                    String newsLine = "";
                    newsLine = myStr;
                    // [#Num] is a running 1-based number across the current page; [#Numjs] is the
                    // same number minus one, for 0-based use.
                    newsLine = StringHelper.GetReplace(newsLine, "[#Num]", n.ToString());
                    newsLine = StringHelper.GetReplace(newsLine, "[#Numjs]", (n - 1).ToString());
                    // AddDate must hold a value, because .Value on an empty nullable throws
                    // InvalidOperationException.
                    newsLine = StringHelper.GetReplace(newsLine, "[#Date]", DTime.FormatDate(model.AddDate.Value, 0));
                    // [#Url] links to the VideoInfo page, with the record's ID passed as Id.
                    newsLine = StringHelper.GetReplace(newsLine, "[#Url]", Common.UrlStr("VideoInfo", "Id=" + model.ID));
                    // The large photo is formatted with GetPhoto mode 1 and the small photo with
                    // mode 2.
                    newsLine = StringHelper.GetReplace(newsLine, "[#PhotoB]", GetPhoto(model.PhotoUrl, 1));
                    newsLine = StringHelper.GetReplace(newsLine, "[#PhotoS]", GetPhoto(model.PhotoSmallUrl, 2));
                    // A NameCharacter that is 0 or does not convert leaves the name whole;
                    // otherwise FixLengthB cuts the name to that length.
                    if (TypeCon.StrToInt(NameCharacter) == 0)
                    {
                        newsLine = StringHelper.GetReplace(newsLine, "[#Name]", model.VName);
                    }
                    else
                    {
                        newsLine = StringHelper.GetReplace(newsLine, "[#Name]", StringHelper.FixLengthB
                            (TypeCon.StrToInt(NameCharacter), model.VName));
                    }
                    if (TypeCon.StrToInt(ContentCharcter) == 0)
                    {
                        // Content always passes through NoHTML before it is placed, and it is
                        // optionally cut to ContentCharacter in the same way as the name.
                        newsLine = StringHelper.GetReplace(newsLine, "[#Content]", StringHelper.NoHTML(model.VContent));
                    }
                    else
                    {
                        newsLine = StringHelper.GetReplace(newsLine, "[#Content]", StringHelper.FixLengthB
                            (TypeCon.StrToInt(ContentCharcter), StringHelper.NoHTML(model.VContent)));
                    }
                    SonDetailStr.Append(newsLine);
                }
            }
            else
            {
                // Each full row takes Columns records starting at i × Columns, renders them with
                // the child template, and puts the joined result in place of Label_ChildContent
                // inside a fresh copy of myStr.
                for (int i = 0; i < x; i++)
                {
                    String newsStr = "";
                    StringBuilder newsSonStr = new StringBuilder();
                    // With 10 records and 4 columns this takes GetRange(0, 4) and then GetRange(4,
                    // 4).
                    SourceList<Videos> newlist = dtSource.GetRange(i * Columns, Columns);
                    foreach (Videos model in newlist)
                    {
                        n++;
                        String newsLine = "";
                        // Each record starts from a fresh copy of the child template, so
                        // placeholders replaced for one record do not leak into the next.
                        newsLine = Label_ChildInserted;
                        newsLine = StringHelper.GetReplace(newsLine, "[#Num]", n.ToString());
                        newsLine = StringHelper.GetReplace(newsLine, "[#Numjs]", (n - 1).ToString());
                        newsLine = StringHelper.GetReplace(newsLine, "[#Date]", DTime.FormatDate(model.AddDate.Value, 0));
                        newsLine = StringHelper.GetReplace(newsLine, "[#Url]", Common.UrlStr("VideoInfo", "Id=" + model.ID));
                        newsLine = StringHelper.GetReplace(newsLine, "[#PhotoB]", GetPhoto(model.PhotoUrl, 1));
                        newsLine = StringHelper.GetReplace(newsLine, "[#PhotoS]", GetPhoto(model.PhotoSmallUrl, 2));
                        if (TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            newsLine = StringHelper.GetReplace(newsLine, "[#Name]", model.VName);
                        }
                        else
                        {
                            newsLine = StringHelper.GetReplace(newsLine, "[#Name]", StringHelper.FixLengthB
                                (TypeCon.StrToInt(NameCharacter), model.VName));
                        }
                        if (TypeCon.StrToInt(ContentCharcter) == 0)
                        {
                            newsLine = StringHelper.GetReplace(newsLine, "[#Content]", StringHelper.NoHTML(model.VContent));
                        }
                        else
                        {
                            newsLine = StringHelper.GetReplace(newsLine, "[#Content]", StringHelper.FixLengthB
                                (TypeCon.StrToInt(ContentCharcter), StringHelper.NoHTML(model.VContent)));
                        }
                        newsSonStr.Append(newsLine);
                    }
                    newsStr = myStr;
                    // Label_ChildContent is the child section's text inside myStr; replacing it
                    // with the row's output produces one wrapper per row.
                    newsStr = StringHelper.GetReplace(newsStr, Label_ChildContent, newsSonStr.ToString());
                    DetailStr.Append(newsStr);
                }

                // Records beyond the full rows form one final partial row, rendered the same way.
                if (dtSource.Count > x * Columns)
                {
                    String newsStr = "";
                    StringBuilder newsSonStr = new StringBuilder();
                    // The remainder count is Count − x × Columns; with 10 records and 4 columns
                    // this is GetRange(8, 2).
                    SourceList<Videos> newlist = dtSource.GetRange(x * Columns, dtSource.Count - x * Columns);
                    foreach (Videos model in newlist)
                    {
                        n++;
                        String newsLine = "";
                        newsLine = Label_ChildInserted;
                        newsLine = StringHelper.GetReplace(newsLine, "[#Num]", n.ToString());
                        newsLine = StringHelper.GetReplace(newsLine, "[#Numjs]", (n - 1).ToString());
                        newsLine = StringHelper.GetReplace(newsLine, "[#Date]", DTime.FormatDate(model.AddDate.Value, 0));
                        newsLine = StringHelper.GetReplace(newsLine, "[#Url]", Common.UrlStr("VideoInfo", "Id=" + model.ID));
                        newsLine = StringHelper.GetReplace(newsLine, "[#PhotoB]", GetPhoto(model.PhotoUrl, 1));
                        newsLine = StringHelper.GetReplace(newsLine, "[#PhotoS]", GetPhoto(model.PhotoSmallUrl, 2));
                        if (TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            newsLine = StringHelper.GetReplace(newsLine, "[#Name]", model.VName);
                        }
                        else
                        {
                            newsLine = StringHelper.GetReplace(newsLine, "[#Name]", StringHelper.FixLengthB
                                (TypeCon.StrToInt(NameCharacter), model.VName));
                        }
                        if (TypeCon.StrToInt(ContentCharcter) == 0)
                        {
                            newsLine = StringHelper.GetReplace(newsLine, "[#Content]", StringHelper.NoHTML(model.VContent));
                        }
                        else
                        {
                            newsLine = StringHelper.GetReplace(newsLine, "[#Content]", StringHelper.FixLengthB
                                (TypeCon.StrToInt(ContentCharcter), StringHelper.NoHTML(model.VContent)));
                        }
                        newsSonStr.Append(newsLine);
                    }
                    // Pads the short row up to a full row: (x + 1) × Columns − Count fillers, for
                    // example 12 − 10 = 2 when 10 records fill 4 columns.
                    for (int i = 0; i < (x + 1) * Columns - dtSource.Count; i++)
                    {
                        switch (tdRank)
                        {
                            case 0:
                                newsSonStr.Append("<td></td>");
                                break;
                            case 1:
                                newsSonStr.Append("<li></li>");
                                break;
                            default:
                                break;
                        }

                    }
                    newsStr = myStr;
                    newsStr = StringHelper.GetReplace(newsStr, Label_ChildContent, newsSonStr.ToString());
                    DetailStr.Append(newsStr);
                }
            }

            // Output exists when either builder holds text. The grid builder DetailStr takes
            // precedence over SonDetailStr when it is non-empty.
            if (!Utils.StrIsNullOrEmpty(SonDetailStr.ToString()) || !Utils.StrIsNullOrEmpty(DetailStr.ToString()))
            {
                StringBuilder inlineStr = new StringBuilder();
                // inlineStr refers to the chosen builder itself, so appending the pager below
                // extends that same builder.
                inlineStr = SonDetailStr;
                if (!Utils.StrIsNullOrEmpty(DetailStr.ToString()))
                    inlineStr = DetailStr;
                if (WhetherPagination == "0")
                {
                    // The pager is added only when pagination is on and the label actually had a
                    // paging sub-template.
                    if (Label_ChildPageContent.Length != 0)
                    {
                        // The pager is built from the paging sub-template. [#PageUrl] carries
                        // Action=Page and the current page, which triggers the redirect near the
                        // top of this method when followed.
                        String NewsPage = Label_ChildPageInserted;

                        if (CId != 0)
                        {
                            NewsPage = StringHelper.GetReplace(NewsPage, "[#PageUrl]", Common.UrlStr(UrlName, "Action=Page;ClassId=" + CId + ";pages=" + Pages));
                            // SetLink1 receives the total count, current page, page size and
                            // PageUnit, plus a "ClassId=" argument, and its output is placed at
                            // [#NextPage].
                            NewsPage = StringHelper.GetReplace(NewsPage, "[#NextPage]",
                            SetLink1(Start, Pages, PSize, PageUnit, "", 0, "ClassId=" + CId));
                        }
                        else
                        {
                            // Without a category the same pager is built with no ClassId in either
                            // link.
                            NewsPage = StringHelper.GetReplace(NewsPage, "[#PageUrl]", Common.UrlStr(UrlName, "Action=Page;pages=" + Pages));
                            NewsPage = StringHelper.GetReplace(NewsPage, "[#NextPage]",
                            SetLink1(Start, Pages, PSize, PageUnit, "", 0, ""));
                        }
                        inlineStr.Append(NewsPage);
                    }
                }
                // The returned markup holds all records and, when present, the pager at the end.
                return inlineStr.ToString();
            }
            else
            {
                // This check converts WhetherPagination with TypeCon.StrToInt instead of comparing
                // the text to "0", so the choice between the fixed no-results message and an empty
                // string follows that conversion.
                if (TypeCon.StrToInt(WhetherPagination) == 0)
                    return "暂无相关视频";
                else
                    return string.Empty;
            }


        }

        /// <summary>
        /// 当前位置
        /// </summary>
        /// <returns></returns>
        public String PageNavContent()
        {
            // The label template is returned unchanged when the channel type is unknown or the
            // record is not found.
            String myStr = Label_Inserted;
            String ChannelType = GetParamValue("GALVATRA:ChannelType");//栏目频道英文简写
            String FirstClassFileName = GetParamValue("GALVATRA:FirstClassFileName");//一级目录英文简写
            String FirstClassName = GetParamValue("GALVATRA:FirstClassName");//一级目录名称
            String OtherClassFileName = GetParamValue("GALVATRA:OtherClassFileName");//其他目录英文简写
            //一级导航
            String PageNav = "<a href=\"/\">首页</a> >> ";
            if (ChannelType.StartsWith("En"))
                PageNav = "<a href=\"/En/\">Index</a> >> ";
            // The first-level link is added when either its file name or its display name is set.
            // English channels pass "En/" as the third UrlStr argument.
            if (!Utils.StrIsNullOrEmpty(FirstClassFileName) || !Utils.StrIsNullOrEmpty(FirstClassName))
            {
                if (ChannelType.StartsWith("En"))
                    PageNav = PageNav + "<a href='" + Common.UrlStr(FirstClassFileName, "", "En/") + "'>" + FirstClassName + "</a> >> ";
                else
                    PageNav = PageNav + "<a href='" + Common.UrlStr(FirstClassFileName, "", "") + "'>" + FirstClassName + "</a> >> ";
            }
            int Id = 0;
            //URL中阅读内容信息的编号参数
            Id = UrlOper.GetInt("Id", Id);
            // strNewClassPath builds up the class path one prefix at a time, starting with ",".
            // Each non-empty segment is appended with a trailing comma, and the prefix is passed
            // to GetModel. Example: path ",3,7," gives lookups ",3," and then ",3,7,", producing
            // up to two class links. Only one case runs per call, so the shared variable starts
            // fresh each time.
            string strNewClassPath = ",";
            switch (ChannelType)
            {
                case "Video":
                    PRINOFEN.Web.GALVATRA_VideoClass ctrVideoClass = new PRINOFEN.Web.GALVATRA_VideoClass();
                    PRINOFEN.Web.GALVATRA_Videos shop = new PRINOFEN.Web.GALVATRA_Videos();
                    // Looks up the video from the URL Id; if it is missing, the case breaks and
                    // the template is returned.
                    Videos chaVideo = shop.GetModel(Id);
                    if (chaVideo != null)
                    {
                        // VClassID must hold a value, because .Value throws on an empty nullable.
                        VideoClass CnvCln = ctrVideoClass.GetModel(chaVideo.VClassID.Value);
                        // Ancestor links are built only when the record's own class exists; the
                        // item's name is appended either way.
                        if (CnvCln != null)
                        {
                            string[] strArrVideoClassPath = StringHelper.SplitString(chaVideo.VClasspath, ",");
                            for (int i = 0; i < strArrVideoClassPath.Length; i++)
                            {
                                // Split leaves empty entries around the leading and trailing
                                // commas, and these are skipped so the prefix never gains ",,".
                                if (Utils.StrIsNullOrEmpty(strArrVideoClassPath[i]))
                                    continue;
                                strNewClassPath = strNewClassPath + strArrVideoClassPath[i] + ",";
                                VideoClass chrVideoClass = ctrVideoClass.GetModel(strNewClassPath);
                                if (chrVideoClass != null)
                                {
                                    // A prefix with no matching class adds no link, while the
                                    // prefix keeps growing for the next segment.
                                    PageNav = PageNav + "<a href='" + Common.UrlStr(OtherClassFileName, "ClassId=" + chrVideoClass.ID) +
                                        "'>" + chrVideoClass.ClassName + "</a> >> ";
                                }
                            }
                        }
                        // The item's own name ends the trail without a link, and returning here
                        // bypasses the template fallback.
                        PageNav += chaVideo.VName;
                        return PageNav;
                    }
                    break;
                case "EnVideo":
                    PRINOFEN.Web.GALVATRA_EnVideoClass ctrEnVideoClass = new PRINOFEN.Web.GALVATRA_EnVideoClass();
                    PRINOFEN.Web.GALVATRA_EnVideos enshop = new PRINOFEN.Web.GALVATRA_EnVideos();
                    EnVideos envideo = enshop.GetModel(Id);
                    if (envideo != null)
                    {
                        // English video classes are loaded through their own controller, and their
                        // links are built with the "En/" prefix.
                        EnVideoClass enVideoClss = ctrEnVideoClass.GetModel(envideo.VClassID.Value);
                        if (enVideoClss != null)
                        {
                            string[] strArrVideoClassPath = StringHelper.SplitString(envideo.VClasspath, ",");
                            for (int i = 0; i < strArrVideoClassPath.Length; i++)
                            {
                                if (Utils.StrIsNullOrEmpty(strArrVideoClassPath[i]))
                                    continue;
                                strNewClassPath = strNewClassPath + strArrVideoClassPath[i] + ",";
                                EnVideoClass entVideoClass = ctrEnVideoClass.GetModel(strNewClassPath);
                                if (entVideoClass != null)
                                {
                                    PageNav = PageNav + "<a href='" + Common.UrlStr(OtherClassFileName, "ClassId=" + entVideoClass.ID, "En/") +
                                        "'>" + entVideoClass.ClassName + "</a> >> ";
                                }
                            }
                        }
                        PageNav += envideo.VName;
                        return PageNav;
                    }
                    break;
                case "Pro":
                    PRINOFEN.Web.GALVATRA_ProClass ctrProClass = new PRINOFEN.Web.GALVATRA_ProClass();
                    // The Id is re-read from the URL; with the shared default of 0 this gives the
                    // same value as the earlier read.
                    Id = UrlOper.GetInt("Id", 0);
                    PRINOFEN.Web.GALVATRA_Products ctrProduct = new PRINOFEN.Web.GALVATRA_Products();
                    Products prod = ctrProduct.GetModel(Id);
                    if (prod != null)
                    {
                        // ProClassId is passed without .Value, unlike the nullable class ids in
                        // the other cases.
                        ProClass clsConent = ctrProClass.GetModel(prod.ProClassId);
                        if (clsConent != null)
                        {
                            string[] strArrConProClass = StringHelper.SplitString(prod.ProClassPath, ",");
                            for (int i = 0; i < strArrConProClass.Length; i++)
                            {
                                if (Utils.StrIsNullOrEmpty(strArrConProClass[i]))
                                    continue;
                                strNewClassPath = strNewClassPath + strArrConProClass[i] + ",";
                                ProClass proProClss = ctrProClass.GetModel(strNewClassPath);
                                if (proProClss != null)
                                {
                                    PageNav = PageNav + "<a href='" + Common.UrlStr(OtherClassFileName, "ClassId=" + proProClss.ID) +
                                    "'>" + proProClss.ClassName + "</a> >> ";
                                }
                            }
                        }
                        // Products end the trail with ProShortName rather than a full name.
                        PageNav += prod.ProShortName;
                        return PageNav;
                    }
                    break;
                case "EnPro":
                    PRINOFEN.Web.GALVATRA_EnProClass ctrEnProClass = new PRINOFEN.Web.GALVATRA_EnProClass();
                    Id = UrlOper.GetInt("Id", 0);
                    PRINOFEN.Web.GALVATRA_EnProducts ctrEnProduct = new PRINOFEN.Web.GALVATRA_EnProducts();
                    EnProducts enProd = ctrEnProduct.GetModel(Id);
                    if (enProd != null)
                    {
                        // EnProClassId and EnProClassPath play the same roles as the Chinese
                        // product fields.
                        EnProClass enClsConent = ctrEnProClass.GetModel(enProd.EnProClassId);
                        if (enClsConent != null)
                        {
                            string[] strArrConProClass = StringHelper.SplitString(enProd.EnProClassPath, ",");
                            for (int i = 0; i < strArrConProClass.Length; i++)
                            {
                                if (Utils.StrIsNullOrEmpty(strArrConProClass[i]))
                                    continue;
                                strNewClassPath = strNewClassPath + strArrConProClass[i] + ",";
                                EnProClass enProProClss = ctrEnProClass.GetModel(strNewClassPath);
                                if (enProProClss != null)
                                {
                                    // English product class links use EnClassName as their text.
                                    PageNav = PageNav + "<a href='" + Common.UrlStr(OtherClassFileName, "ClassId=" + enProProClss.ID, "En/") +
                                    "'>" + enProProClss.EnClassName + "</a> >> ";
                                }
                            }
                        }
                        PageNav += enProd.EnProShortName;
                        return PageNav;
                    }
                    break;
                case "New":
                    PRINOFEN.Web.GALVATRA_NewClass ctrConentClass = new PRINOFEN.Web.GALVATRA_NewClass();
                    Id = UrlOper.GetInt("Id", 0);
                    PRINOFEN.Web.GALVATRA_News ctrNews = new PRINOFEN.Web.GALVATRA_News();
                    News newC = ctrNews.GetModel(Id);
                    if (newC != null)
                    {
                        // ClassId must hold a value for .Value to succeed.
                        NewClass clsConent = ctrConentClass.GetModel(newC.ClassId.Value);
                        if (clsConent != null)
                        {
                            string[] strArrConClsPath = StringHelper.SplitString(newC.ClassPath, ",");
                            for (int i = 0; i < strArrConClsPath.Length; i++)
                            {
                                if (Utils.StrIsNullOrEmpty(strArrConClsPath[i]))
                                    continue;
                                strNewClassPath = strNewClassPath + strArrConClsPath[i] + ",";
                                NewClass newClss = ctrConentClass.GetModel(strNewClassPath);
                                if (newClss != null)
                                {
                                    PageNav = PageNav + "<a href='" + Common.UrlStr(OtherClassFileName, "ClassId=" + newClss.ID) +
                                    "'>" + newClss.ClassName + "</a> >> ";
                                }
                            }
                        }
                        // News items end the trail with their Title.
                        PageNav += newC.Title;
                        return PageNav;
                    }
                    break;
                case "EnNew":
                    PRINOFEN.Web.GALVATRA_EnNewClass ctrEnConentClass = new PRINOFEN.Web.GALVATRA_EnNewClass();
                    Id = UrlOper.GetInt("Id", 0);
                    PRINOFEN.Web.GALVATRA_EnNews ctrEnNews = new PRINOFEN.Web.GALVATRA_EnNews();
                    EnNews newEn = ctrEnNews.GetModel(Id);
                    if (newEn != null)
                    {
                        EnNewClass enClsConent = ctrEnConentClass.GetModel(newEn.EnClassId.Value);
                        if (enClsConent != null)
                        {
                            string[] strArrConClsPath = StringHelper.SplitString(newEn.EnClassPath, ",");
                            for (int i = 0; i < strArrConClsPath.Length; i++)
                            {
                                if (Utils.StrIsNullOrEmpty(strArrConClsPath[i]))
                                    continue;
                                strNewClassPath = strNewClassPath + strArrConClsPath[i] + ",";
                                EnNewClass enNewClss = ctrEnConentClass.GetModel(strNewClassPath);
                                if (enNewClss != null)
                                {
                                    PageNav = PageNav + "<a href='" + Common.UrlStr(OtherClassFileName, "ClassId=" + enNewClss.ID, "En/") +
                                    "'>" + enNewClss.EnClassName + "</a> >> ";
                                }
                            }
                        }
                        // English news ends the trail with EnTitle.
                        PageNav += newEn.EnTitle;
                        return PageNav;
                    }
                    break;
                case "Other":
                    PRINOFEN.Web.GALVATRA_OtherClass ctrOtherClass = new PRINOFEN.Web.GALVATRA_OtherClass();
                    Id = UrlOper.GetInt("Id", 0);
                    PRINOFEN.Web.GALVATRA_OtherInfo ctrOtherInfo = new PRINOFEN.Web.GALVATRA_OtherInfo();
                    OtherInfo ocln = ctrOtherInfo.GetModel(Id);
                    if (ocln != null)
                    {
                        // OtherClassId is converted with TypeCon.StrToInt before the lookup.
                        OtherClass OtherClsCon = ctrOtherClass.GetModel(TypeCon.StrToInt(ocln.OtherClassId));
                        if (OtherClsCon != null)
                        {
                            string[] strArrOtherCln = StringHelper.SplitString(ocln.OtherClassPath, ",");
                            for (int i = 0; i < strArrOtherCln.Length; i++)
                            {
                                if (Utils.StrIsNullOrEmpty(strArrOtherCln[i]))
                                    continue;
                                strNewClassPath = strNewClassPath + strArrOtherCln[i] + ",";
                                OtherClass otherCln = ctrOtherClass.GetModel(strNewClassPath);
                                if (otherCln != null)
                                {
                                    PageNav = PageNav + "<a href='" + Common.UrlStr(OtherClassFileName, "ClassId=" + otherCln.ID) +
                                    "'>" + otherCln.ClassName + "</a> >> ";
                                }
                            }
                        }
                        // Other items end the trail with OtherTitle.
                        PageNav += ocln.OtherTitle;
                        return PageNav;
                    }
                    break;
                case "Brand":
                    PRINOFEN.Web.GALVATRA_BrandClass ctrBrandClass = new PRINOFEN.Web.GALVATRA_BrandClass();
                    PRINOFEN.Web.GALVATRA_Brand ctrBrand = new PRINOFEN.Web.GALVATRA_Brand();
                    // Brand uses the Id read at the start of the method, like the video cases.
                    Brand brand = ctrBrand.GetModel(Id);
                    if (brand != null)
                    {
                        BrandClass BrandClss = ctrBrandClass.GetModel(brand.BClassID.Value);
                        if (BrandClss != null)
                        {
                            string[] strArrBClss = StringHelper.SplitString(brand.BClasspath, ",");
                            for (int i = 0; i < strArrBClss.Length; i++)
                            {
                                if (Utils.StrIsNullOrEmpty(strArrBClss[i]))
                                    continue;
                                strNewClassPath = strNewClassPath + strArrBClss[i] + ",";
                                BrandClass brandClss = ctrBrandClass.GetModel(strNewClassPath);
                                if (brandClss != null)
                                {
                                    PageNav = PageNav + "<a href='" + Common.UrlStr(OtherClassFileName, "ClassId=" + brandClss.ID) +
                                    "'>" + brandClss.ClassName + "</a> >> ";
                                }
                            }
                        }
                        // Brands end the trail with BName.
                        PageNav += brand.BName;
                        return PageNav;
                    }
                    break;
                default:
                    break;
            }
            // When the channel type is unknown or the record does not exist, the raw label
            // template is returned.
            return myStr;
        }
    }
}
