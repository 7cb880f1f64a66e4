/*
 * Builds HTML for three template labels by filling placeholder tokens such as [#Name] and [#Url]
 * with data, then returning the finished markup for the page. ProClassList lists product classes
 * in one of two ways. It either nests each class's top products inside its class block, or it
 * pages the class list into rows of a fixed column count. EnFeedBackList does the same row and
 * page layout for comment records read through DbSession. BrandContent fills one brand's detail
 * template, adds previous and next brand links, and increments the brand's hit count. Each list
 * method parses the label's child templates first, then reads its parameters, then builds rows,
 * then adds paging navigation.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;

namespace GALVATRA.TemplateAction
{
    /// <summary>
    /// 解析标签类
    /// </summary>
    public partial class LabelParse
    {
        #region 产品分类列表
        /// <summary>
        /// 产品分类列表
        /// </summary>
        /// <returns></returns>
        public string ProClassList()
        {
            #region 全局变量
            // Works on a local copy of the label template, so removing the paging sub-template
            // below leaves the Label_Inserted field unchanged.
            string Label_Inserted_Page = Label_Inserted;
            // These run before Label_ChildContent, Label_ChildInserted, Label_ChildPageContent and
            // Label_ChildPageInserted are read further down.
            ParseLabelChild();
            ParseLabelChildPage();
            #endregion

            #region 标签参数
            // Every tag parameter arrives as a string. Numeric ones are converted below with
            // TypeCon.StrToInt, so a missing or non-numeric value falls back to the default given
            // there.
            string DefaultClassID = GetParamValue("GALVATRA:DefaultClassID");
            string ClassID = GetParamValue("GALVATRA:ClassID");
            string ColumnContent = GetParamValue("GALVATRA:ColumnContent");
            string ShowRows = GetParamValue("GALVATRA:ShowRows");
            string ShowColumns = GetParamValue("GALVATRA:ShowColumns");
            string NameCharacter = GetParamValue("GALVATRA:NameCharacter");
            string ContentCharacter = GetParamValue("GALVATRA:ContentCharacter");
            string WhetherPagination = GetParamValue("GALVATRA:WhetherPagination");
            string PageUnit = GetParamValue("GALVATRA:PageUnit");
            string HaveChildFileName = GetParamValue("GALVATRA:HaveChildFileName");
            string NoChildFileName = GetParamValue("GALVATRA:NoChildFileName");
            string TempletLayout = GetParamValue("GALVATRA:TempletLayout");

            // The paging sub-template is cut out of the row template here so it is not repeated in
            // every row. It is filled once and appended after all rows in the paging-navigation
            // step.
            if (Label_ChildPageContent.Length != 0)
                Label_Inserted_Page = StringHelper.GetReplace(Label_Inserted_Page, Label_ChildPageContent, "");
            #endregion

            #region 参数初始化

            // Data source for both branches: GetList(classId) returns the class list used for the
            // nested product layout and for paging.
            PRINOFEN.Web.GALVATRA_ProClass bll = new PRINOFEN.Web.GALVATRA_ProClass();

            // ShowRows and ShowColumns default to 1. Their product is the number of classes per
            // page, for example 3 rows × 4 columns = 12.
            int PageSize = 1;
            PageSize = TypeCon.StrToInt(ShowRows, PageSize);

            int Columns = 1;
            Columns = TypeCon.StrToInt(ShowColumns, Columns);

            int ColumnContent2 = 1;
            ColumnContent2 = TypeCon.StrToInt(ColumnContent, ColumnContent2);

            // A non-zero ClassID parameter fixes the class. Otherwise the ClassId query-string
            // value is used, falling back to DefaultClassID. For example, ClassID=0, a query of
            // ClassId=5 and DefaultClassID=2 give 5, and the same with no ClassId in the query
            // gives 2.
            int CurrClassId2 = 0;
            if (TypeCon.StrToInt(ClassID) == 0)
            {
                CurrClassId2 = UrlOper.GetInt("ClassId", TypeCon.StrToInt(DefaultClassID));
            }
            else
            {
                CurrClassId2 = TypeCon.StrToInt(ClassID);
            }

            // Pages is the current page number, read from the "pages" query value. It stays 1 when
            // pagination is off, so only the first page is ever shown then.
            int Pages = 1;
            string currUrl = UrlOper.GetUrlName();
            if (WhetherPagination == "0")
            {
                int Page = UrlOper.GetInt("page", 1);

                Pages = UrlOper.GetInt("pages", Pages);

                // A request carrying Action is redirected to the same page with the submitted
                // "page" value moved into "pages". ClassId is kept when it is non-zero.
                // Response.Redirect ends the current request, so nothing after this runs for that
                // call.
                string Action = UrlOper.GetString("Action");
                if (!Utils.StrIsNullOrEmpty(Action))
                {
                    if (CurrClassId2 == 0)
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(currUrl, "pages=" + Page, ""));
                    }
                    else
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(currUrl, "ClassId=" + CurrClassId2 + ";pages=" + Page, ""));
                    }
                }
            }
            // Chooses the filler appended to a short last row: 0 adds empty table cells, 1 adds
            // empty list items, and any other value adds nothing.
            int templateLayout = -1;

            templateLayout = TypeCon.StrToInt(TempletLayout, templateLayout);

            // labelValue collects output built with a child template, and labelValue1 collects
            // output built without one. The paging step later picks whichever is non-empty.
            StringBuilder labelValue = new StringBuilder();
            StringBuilder labelValue1 = new StringBuilder();

            // Running counters: i numbers the classes and j numbers products or row indexes,
            // depending on the branch.
            int i = 0;
            int j = 0;
            #endregion

            #region //无分页方式production系统
            // ColumnContent 0 selects the nested layout: each class gets its own block with its
            // products inside, and no paging is applied. Any other value, including the default of
            // 1, takes the paged branch.
            if (ColumnContent2 == 0)
            {
                var result = bll.GetList(CurrClassId2);

                foreach (var item in result)
                {
                    i = i + 1;
                    string Label_ChildInserted_List = "";
                    System.Text.StringBuilder childList = new System.Text.StringBuilder();
                    // In this layout ShowColumns sets how many products are fetched per class,
                    // selected by the class's ClassPath.
                    var list = new PRINOFEN.Web.GALVATRA_Products().GetTopList(Columns, item.ClassPath);
                    foreach (var item12 in list)
                    {
                        // j is not reset per class, so [#Num] keeps counting across classes. With
                        // two classes of 3 products each, the second class's products are numbered
                        // 4 to 6.
                        j = j + 1;
                        string protemplate = "";

                        protemplate = Label_ChildInserted;
                        //[#Num]:序号 [#Numjs]序号js [#Url]:产品URL [#Date]:发布时间 [#PhotoB]:产品大图片 [#PhotoS]:产品小图片 [#Name]:产品名称 

                        protemplate = StringHelper.GetReplace(protemplate, "[#Num]", j.ToString());
                        // [#Numjs] is the same counter starting from zero, so product 1 gets 0.
                        protemplate = StringHelper.GetReplace(protemplate, "[#Numjs]", (j - 1).ToString());
                        protemplate = StringHelper.GetReplace(protemplate, "[#Url]", Common.UrlStr("ProInfo", "Id=" + item12.ID, ""));
                        protemplate = StringHelper.GetReplace(protemplate, "[#Date]", DTime.FormatDate(item12.ProAddDate.Value, 0));
                        protemplate = StringHelper.GetReplace(protemplate, "[#PhotoB]", GetPhoto(item12.ProBigPic, 1));
                        protemplate = StringHelper.GetReplace(protemplate, "[#PhotoS]", GetPhoto(item12.ProSmallPic, 1));

                        // NameCharacter 0 inserts the full short name. Any other value is passed
                        // as the length argument to StringHelper.FixLengthB.
                        if (TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            protemplate = StringHelper.GetReplace(protemplate, "[#Name]", item12.ProShortName);
                        }
                        else
                        {
                            protemplate = StringHelper.GetReplace(protemplate, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), item12.ProShortName));
                        }
                        childList.Append(protemplate);

                    }
                    // The class block is the row template with Label_ChildContent replaced by the
                    // product markup built above. The class-level tokens are filled after that.
                    string cTemplate = "";
                    cTemplate = Label_Inserted_Page;
                    //[#ClassNum]:分类序号 [#ClassNumjs]:分类序号js [#ClassUrl]:分类地址 [#ClassName]:分类名称
                    cTemplate = StringHelper.GetReplace(cTemplate, Label_ChildContent, childList.ToString());
                    cTemplate = StringHelper.GetReplace(cTemplate, "[#ClassNum]", i.ToString());
                    cTemplate = StringHelper.GetReplace(cTemplate, "[#ClassNumjs]", (i - 1).ToString());
                    string ChildUrl = string.Empty;
                    // Classes with children link to the HaveChildFileName page and classes without
                    // children link to NoChildFileName, both carrying the class ID.
                    if (item.ClassChildCount > 0 && item.ClassChildCount != null)
                    {
                        ChildUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + item.ID, "");
                    }
                    else
                    {
                        ChildUrl = Common.UrlStr(NoChildFileName, "ClassId=" + item.ID, "");
                    }
                    cTemplate = StringHelper.GetReplace(cTemplate, "[#ClassUrl]", ChildUrl);
                    if (TypeCon.StrToInt(NameCharacter) == 0)
                    {
                        cTemplate = StringHelper.GetReplace(cTemplate, "[#ClassName]", item.ClassName);
                    }
                    else
                    {
                        cTemplate = StringHelper.GetReplace(cTemplate, "[#ClassName]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), item.ClassName));
                    }

                    labelValue.Append(cTemplate);
                }
                // Returns straight away, so the paging navigation below never applies to this
                // layout.
                return labelValue.ToString();
            }
            #endregion

            #region //有分页方式
            else
            {
                int Count = 0;
                int PageNum = 0;
                // PageNum is the number of classes per page and also the page size given to
                // SetLink1.
                PageNum = PageSize * Columns;

                OrderByClip order = OrderByClip.Default;

                #region 进行排序

                order = ProClass._.ClassOrder.Desc;
                #endregion

                // Count is the total number of classes before paging and drives the page-number
                // links.
                Count = bll.GetList(CurrClassId2).Count();

                // Page n starts at offset PageNum * (n - 1). With 12 per page, page 2 reads items
                // 12 to 23. The range is clipped to the class list, so a page number past the end
                // of the list gives an empty page.
                var allList = bll.GetList(CurrClassId2);
                int start = Math.Max(0, Math.Min(PageNum * (Pages - 1), allList.Count()));
                // The take count is the smaller of one full page and what remains after start.
                // With 17 classes, 12 per page and page 2, start is 12 and 5 classes are taken.
                var pageList = allList.GetRange(start, Math.Min(PageNum, allList.Count() - start));

                #region 数据计算
                //总行数
                int ClassSumRow = pageList.Count / Columns;
                #endregion

                #region 没有子模板
                // With no child template, each class is rendered with the whole row template and
                // the output goes to labelValue1, ignoring the column grouping.
                if (Label_ChildInserted.Length == 0)
                {
                    foreach (var item in pageList)
                    {
                        i = i + 1;
                        string iTemplate = "";
                        iTemplate = Label_Inserted_Page;
                        //[#Num]:序号 [#Numjs]序号js [#Url]:地址 [#PhotoB]:图片地址 [#Name]:分类名称
                        iTemplate = StringHelper.GetReplace(iTemplate, "[#Num]", i.ToString());
                        iTemplate = StringHelper.GetReplace(iTemplate, "[#Numjs]", (i - 1).ToString());
                        iTemplate = StringHelper.GetReplace(iTemplate, "[#Url]", Common.UrlStr("Pro", "ClassId=" + item.ID, ""));
                        iTemplate = StringHelper.GetReplace(iTemplate, "[#PhotoB]", GetPhoto(item.PhotoUrl, 1));

                        if (TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            iTemplate = StringHelper.GetReplace(iTemplate, "[#Name]", item.ClassName);
                        }
                        else
                        {
                            iTemplate = StringHelper.GetReplace(iTemplate, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), item.ClassName));
                        }
                        labelValue1.Append(iTemplate);

                    }
                }
                #endregion

                #region 有子模板
                else
                {
                    #region 循环输出整行
                    // Full rows come first. ClassSumRow is pageList.Count / Columns with integer
                    // division, so 5 classes in 4 columns give 1 full row.
                    for (j = 0; j < ClassSumRow; j++)
                    {
                        string cTemplate = "";
                        System.Text.StringBuilder childList = new System.Text.StringBuilder();
                        // Slices exactly Columns items starting at j * Columns. This stays inside
                        // the list because j < ClassSumRow.
                        var listFull = pageList.GetRange(j * Columns, Columns);
                        #region 整行
                        foreach (var item in listFull)
                        {
                            i = i + 1;
                            string iTemplate = "";
                            iTemplate = Label_ChildInserted;

                            //[#Num]:序号 [#Numjs]序号js [#Url]:地址 [#PhotoB]:图片地址 [#Name]:分类名称

                            //实现分类序号
                            iTemplate = StringHelper.GetReplace(iTemplate, "[#Num]", i.ToString());
                            iTemplate = StringHelper.GetReplace(iTemplate, "[#Numjs]", (i - 1).ToString());
                            iTemplate = StringHelper.GetReplace(iTemplate, "[#Url]", Common.UrlStr("Pro", "ClassId=" + item.ID, ""));
                            iTemplate = StringHelper.GetReplace(iTemplate, "[#PhotoB]", GetPhoto(item.PhotoUrl, 1));

                            if (TypeCon.StrToInt(NameCharacter) == 0)
                            {
                                iTemplate = StringHelper.GetReplace(iTemplate, "[#Name]", item.ClassName);
                            }
                            else
                            {
                                iTemplate = StringHelper.GetReplace(iTemplate, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), item.ClassName));
                            }
                            childList.Append(iTemplate);


                        }
                        #endregion
                        cTemplate = Label_Inserted_Page;
                        cTemplate = StringHelper.GetReplace(cTemplate, Label_ChildContent, childList.ToString());
                        labelValue.Append(cTemplate);

                    }
                    #endregion

                    #region 最后一行
                    // Runs only when classes are left over after the full rows. With 5 classes and
                    // 4 columns, 1 class is left and forms the last row.
                    if (pageList.Count > ClassSumRow * Columns)
                    {
                        string cTemplate = "";
                        System.Text.StringBuilder childList = new System.Text.StringBuilder();
                        // Takes everything from the first index after the full rows to the end of
                        // the page.
                        var list = pageList.GetRange(ClassSumRow * Columns, pageList.Count - ClassSumRow * Columns);
                        #region 最后一行
                        foreach (var item in list)
                        {
                            i = i + 1;
                            string iTemplate = "";
                            iTemplate = Label_ChildInserted;

                            //[#Num]:序号 [#Numjs]序号js [#Url]:地址 [#PhotoB]:图片地址 [#Name]:分类名称

                            //实现分类序号
                            iTemplate = StringHelper.GetReplace(iTemplate, "[#Num]", i.ToString());
                            iTemplate = StringHelper.GetReplace(iTemplate, "[#Numjs]", (i - 1).ToString());
                            iTemplate = StringHelper.GetReplace(iTemplate, "[#Url]", Common.UrlStr("Pro", "ClassId=" + item.ID, ""));
                            iTemplate = StringHelper.GetReplace(iTemplate, "[#PhotoB]", GetPhoto(item.PhotoUrl, 1));

                            if (TypeCon.StrToInt(NameCharacter) == 0)
                            {
                                iTemplate = StringHelper.GetReplace(iTemplate, "[#Name]", item.ClassName);
                            }
                            else
                            {
                                iTemplate = StringHelper.GetReplace(iTemplate, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), item.ClassName));
                            }
                            childList.Append(iTemplate);
                        }

                        #endregion

                        #region 补充空格
                        // Pads the last row out to Columns cells. With 5 classes and 4 columns, (1
                        // + 1) * 4 - 5 = 3 fillers are added.
                        for (j = 0; j < (ClassSumRow + 1) * Columns - pageList.Count; j++)
                        {
                            switch (templateLayout)
                            {
                                case 0: childList.Append("<td></td>"); break;
                                case 1: childList.Append("<li></li>"); break;
                                case -1: break;
                                default:
                                    break;
                            }
                        }
                        #endregion
                        cTemplate = Label_Inserted_Page;
                        cTemplate = StringHelper.GetReplace(cTemplate, Label_ChildContent, childList.ToString());
                        labelValue.Append(cTemplate);
                    }
                    #endregion

                }
                #endregion

                #region 分页导航

                #region 计算最后一行是否存在补充空格
                // Paging navigation is added only when some markup was produced. An empty page
                // falls through to the message below.
                if (!Utils.StrIsNullOrEmpty(labelValue1.ToString()) || !Utils.StrIsNullOrEmpty(labelValue.ToString()))
                {
                    StringBuilder pageValue = new StringBuilder();
                    // pageValue refers to the chosen builder rather than copying it, so the paging
                    // markup is appended to that same builder. labelValue wins when both builders
                    // hold text.
                    pageValue = labelValue1;

                    if (!Utils.StrIsNullOrEmpty(labelValue.ToString()))
                        pageValue = labelValue;
                    #endregion

                    #region 生成分页页码
                    // Navigation is produced only when pagination is on and the label defined a
                    // paging sub-template.
                    if (WhetherPagination == "0" && Label_ChildPageContent.Length != 0)
                    {
                        string PageTemplate = Label_ChildPageInserted;
                        // The page URL and links carry ClassId only when a class is selected,
                        // matching the redirect built earlier.
                        if (CurrClassId2 != 0)
                        {
                            PageTemplate = StringHelper.GetReplace(PageTemplate, "[#PageUrl]", Common.UrlStr(currUrl, "Action=Page;ClassId=" + CurrClassId2 + ";pages=" + Pages, ""));

                            // Receives the total count, the current page, the per-page size and
                            // PageUnit, plus the ClassId query fragment for the links.
                            PageTemplate = StringHelper.GetReplace(PageTemplate, "[#NextPage]", SetLink1(Count, Pages, PageNum, PageUnit, "", 0, "ClassId=" + CurrClassId2));
                        }
                        else
                        {
                            PageTemplate = StringHelper.GetReplace(PageTemplate, "[#PageUrl]", Common.UrlStr(currUrl, "Action=Page;pages=" + Pages, ""));
                            PageTemplate = StringHelper.GetReplace(PageTemplate, "[#NextPage]", SetLink1(Count, Pages, PageNum, PageUnit, "", 0, ""));
                        }
                        pageValue.Append(PageTemplate);

                    }
                    #endregion
                    return pageValue.ToString();
                }
                #region 无分页时提示
                else
                {
                    // When nothing rendered, text is shown only if WhetherPagination converts to
                    // 0. Otherwise an empty string is returned.
                    if (TypeCon.StrToInt(WhetherPagination) == 0)
                    {
                        return "暂无相关产品分类";
                    }
                    else
                        return string.Empty;
                }
                #endregion
                #endregion

            }
            #endregion
        }
        #endregion

        #region 英文留言列表
        /// <summary>
        /// 英文留言列表
        /// </summary>
        /// <returns></returns>
        public string EnFeedBackList()
        {
            #region 全局变量
            //全局变量
            string Label_Inserted_Page = Label_Inserted;
            // Also parses the reply sub-template, so Label_ChildReContent and
            // Label_ChildReInserted can be read for answered comments.
            ParseLabelChild();
            ParseLabelChildPage();
            ParseLabelChildRe();
            //传入参数
            string ShowType = GetParamValue("GALVATRA:ShowType");
            //每次展示多少行
            string ShowRows = GetParamValue("GALVATRA:ShowRows");

            string ShowColumns = GetParamValue("GALVATRA:ShowColumns");

            string WhetherPagination = GetParamValue("GALVATRA:WhetherPagination");
            //分页单位
            string PageUnit = GetParamValue("GALVATRA:PageUnit");
            //状态
            string State = GetParamValue("GALVATRA:State");
            string TempletLayout = GetParamValue("GALVATRA:TempletLayout");

            if (Label_ChildPageContent.Length != 0)
                Label_Inserted_Page = StringHelper.GetReplace(Label_Inserted_Page, Label_ChildPageContent, "");
            #endregion

            #region 参数初始化
            //每次展示多少行
            int PageSize = 1;
            PageSize = TypeCon.StrToInt(ShowRows, PageSize);

            int Columns = 1;
            Columns = TypeCon.StrToInt(ShowColumns, Columns);

            // Same page handling as ProClassList, except that the redirect never carries a
            // ClassId.
            int Pages = 1;
            string currUrl = UrlOper.GetUrlName();
            if (WhetherPagination == "0")
            {
                int Page = UrlOper.GetInt("page", 1);
                Pages = UrlOper.GetInt("pages", Pages);

                string Action = UrlOper.GetString("Action");
                if (!Utils.StrIsNullOrEmpty(Action))
                {
                    HttpContext.Current.Response.Redirect(Common.UrlStr(currUrl, "pages=" + Page, ""));
                }
            }

            int templateLayout = -1;

            templateLayout = TypeCon.StrToInt(TempletLayout, templateLayout);
            // State selects comments by their State value, and 2 turns the state filter off. The
            // default is 0.
            int CState = 0;
            CState = TypeCon.StrToInt(State, CState);

            #endregion

            #region 定义全局变量

            StringBuilder labelValue = new StringBuilder();
            StringBuilder labelValue1 = new StringBuilder();
            int Count = 0;
            int PageNum = 0;
            // Number of comments per page, for example 2 rows × 3 columns = 6.
            PageNum = PageSize * Columns;

            #region 定义条件
            // Only comments with Languangs equal to 0 are read. The state and CType filters are
            // combined with this condition.
            WhereClip DataWhere = Comment._.Languangs == 0;
            if (CState != 2)
            {
                DataWhere = DataWhere && Comment._.State == CState;
            }
            // An empty ShowType applies no CType filter.
            if (!Utils.StrIsNullOrEmpty(ShowType))
            {
                DataWhere = DataWhere && Comment._.CType == ShowType;
            }
            #endregion
            OrderByClip order = OrderByClip.Default;
            #region 进行排序
            order = Comment._.ID.Desc;
            #endregion

            // Counts with the same filter as the page query, so the paging links match the listed
            // records.
            Count = DbSession.Default.Count<Comment>(DataWhere);
            #endregion

            SourceList<Comment> dataList = new SourceList<Comment>();
            #region 数据初始化
            // Reads one page of PageNum records for page number Pages, newest ID first, from
            // MySoft.Data's paged query.
            dataList = DbSession.Default.From<Comment>().Where(DataWhere).OrderBy(order).ToListPage(PageNum, Pages).DataSource as SourceList<Comment>;
            #endregion

            #region 数据计算
            int i = 0;
            //总行数
            int ProSumRow = dataList.Count / Columns;
            #endregion

            #region 没有子模板
            // With no child template, each comment fills the whole row template into labelValue1.
            // Otherwise the comments are grouped into rows of Columns like the class list.
            if (Label_ChildInserted.Length == 0)
            {
                foreach (Comment item in dataList)
                {
                    i = i + 1;
                    string itemStr = "";
                    itemStr = Label_Inserted_Page;
                    itemStr = StringHelper.GetReplace(itemStr, "[#Id]", item.ID.ToString());
                    itemStr = StringHelper.GetReplace(itemStr, "[#Num]", i.ToString());
                    itemStr = StringHelper.GetReplace(itemStr, "[#Numjs]", (i - 1).ToString());
                    itemStr = StringHelper.GetReplace(itemStr, "[#Date]", item.AddDate.ToString());
                    // The IP and title are HTML-encoded, while the contents go through
                    // StringHelper.DelHtml before insertion.
                    itemStr = StringHelper.GetReplace(itemStr, "[#IP]", HttpUtility.HtmlEncode(item.UsserIp));
                    itemStr = StringHelper.GetReplace(itemStr, "[#Name]", HttpUtility.HtmlEncode(item.Title));
                    itemStr = StringHelper.GetReplace(itemStr, "[#Content]", StringHelper.DelHtml(item.CContent));
                    //已回复
                    if (!Utils.StrIsNullOrEmpty(item.ReContent))
                    {
                        // An answered comment gets the reply sub-template filled with its reply
                        // date and text, and that fills the reply slot. An unanswered one has the
                        // slot removed.
                        string itemReStr = Label_ChildReInserted;
                        itemReStr = StringHelper.GetReplace(itemReStr, "[#ReDate]", item.ReAddDate.ToString());
                        itemReStr = StringHelper.GetReplace(itemReStr, "[#ReContent]", StringHelper.DelHtml(item.ReContent));
                        itemStr = StringHelper.GetReplace(itemStr, Label_ChildReContent, itemReStr);
                    }
                    //未回复
                    else
                    {
                        itemStr = StringHelper.GetReplace(itemStr, Label_ChildReContent, "");
                    }
                    labelValue1.Append(itemStr);
                }
            }
            #endregion

            #region 有子模板
            else
            {
                #region 循环输出整行
                // Full rows: with 7 comments and 3 columns, ProSumRow is 2, covering indexes 0 to
                // 5.
                for (int j = 0; j < ProSumRow; j++)
                {
                    string itemStr = "";
                    StringBuilder childList = new StringBuilder();
                    var list = dataList.GetRange(j * Columns, Columns);
                    #region 整行
                    foreach (Comment item in list)
                    {
                        i = i + 1;
                        itemStr = "";
                        itemStr = Label_ChildInserted;
                        #region 解析标签
                        itemStr = StringHelper.GetReplace(itemStr, "[#Id]", item.ID.ToString()); ;
                        itemStr = StringHelper.GetReplace(itemStr, "[#Num]", i.ToString());
                        itemStr = StringHelper.GetReplace(itemStr, "[#Numjs]", (i - 1).ToString());

                        itemStr = StringHelper.GetReplace(itemStr, "[#Date]", item.AddDate.ToString());
                        itemStr = StringHelper.GetReplace(itemStr, "[#IP]", HttpUtility.HtmlEncode(item.UsserIp));
                        itemStr = StringHelper.GetReplace(itemStr, "[#Name]", HttpUtility.HtmlEncode(item.Title));
                        itemStr = StringHelper.GetReplace(itemStr, "[#Content]", StringHelper.DelHtml(item.CContent));
                        //已回复
                        if (!Utils.StrIsNullOrEmpty(item.ReContent))
                        {
                            string itemReStr = Label_ChildReInserted;
                            itemReStr = StringHelper.GetReplace(itemReStr, "[#ReDate]", item.ReAddDate.ToString());
                            itemReStr = StringHelper.GetReplace(itemReStr, "[#ReContent]", StringHelper.DelHtml(item.ReContent));
                            itemStr = StringHelper.GetReplace(itemStr, Label_ChildReContent, itemReStr);
                        }
                        //未回复
                        else
                        {
                            itemStr = StringHelper.GetReplace(itemStr, Label_ChildReContent, "");
                        }
                        #endregion
                        childList.Append(itemStr);
                    }
                    #endregion
                    itemStr = Label_Inserted_Page;
                    itemStr = StringHelper.GetReplace(itemStr, Label_ChildContent, childList.ToString());
                    labelValue.Append(itemStr);

                }
                #endregion

                #region 最后一行
                // The remainder row. With 7 comments and 3 columns it holds the single comment at
                // index 6.
                if (dataList.Count > ProSumRow * Columns)
                {
                    string itemStr = "";
                    StringBuilder childList = new StringBuilder();
                    var list = dataList.GetRange(ProSumRow * Columns, dataList.Count - ProSumRow * Columns);
                    #region 最后一行
                    foreach (Comment item in list)
                    {
                        i = i + 1;
                        itemStr = "";
                        itemStr = Label_ChildInserted;
                        #region 解析标签
                        itemStr = StringHelper.GetReplace(itemStr, "[#Id]", item.ID.ToString()); ;
                        itemStr = StringHelper.GetReplace(itemStr, "[#Num]", i.ToString());
                        itemStr = StringHelper.GetReplace(itemStr, "[#Numjs]", (i - 1).ToString());

                        itemStr = StringHelper.GetReplace(itemStr, "[#Date]", item.AddDate.ToString());
                        itemStr = StringHelper.GetReplace(itemStr, "[#IP]", HttpUtility.HtmlEncode(item.UsserIp));
                        itemStr = StringHelper.GetReplace(itemStr, "[#Name]", HttpUtility.HtmlEncode(item.Title));
                        itemStr = StringHelper.GetReplace(itemStr, "[#Content]", StringHelper.DelHtml(item.CContent));
                        //已回复
                        if (!Utils.StrIsNullOrEmpty(item.ReContent))
                        {
                            string itemReStr = Label_ChildReInserted;
                            itemReStr = StringHelper.GetReplace(itemReStr, "[#ReDate]", item.ReAddDate.ToString());
                            itemReStr = StringHelper.GetReplace(itemReStr, "[#ReContent]", StringHelper.DelHtml(item.ReContent));
                            itemStr = StringHelper.GetReplace(itemStr, Label_ChildReContent, itemReStr);
                        }
                        //未回复
                        else
                        {
                            itemStr = StringHelper.GetReplace(itemStr, Label_ChildReContent, "");
                        }

                        #endregion
                        childList.Append(itemStr);
                    }


                    #endregion
                    #region 补充空格
                    // With 7 comments and 3 columns, (2 + 1) * 3 - 7 = 2 empty cells are appended,
                    // depending on templateLayout.
                    for (int j = 0; j < (ProSumRow + 1) * Columns - dataList.Count; j++)
                    {
                        switch (templateLayout)
                        {
                            case 0: childList.Append("<td></td>"); break;
                            case 1: childList.Append("<li></li>"); break;
                            case -1: break;
                            default:
                                break;
                        }
                    }
                    #endregion
                    itemStr = Label_Inserted_Page;
                    itemStr = StringHelper.GetReplace(itemStr, Label_ChildContent, childList.ToString());
                    labelValue.Append(itemStr);
                }
                #endregion

            }
            #endregion

            #region 分页导航

            #region 计算最后一行是否存在补充空格
            if (!Utils.StrIsNullOrEmpty(labelValue.ToString()) || !Utils.StrIsNullOrEmpty(labelValue1.ToString()))
            {
                StringBuilder pageValue = new StringBuilder();
                // Either builder can hold the output. labelValue1 is taken when non-empty, and the
                // navigation is appended to that builder itself.
                pageValue = labelValue;

                if (!Utils.StrIsNullOrEmpty(labelValue1.ToString()))
                    pageValue = labelValue1;
                #endregion

                #region 生成分页页码
                if (WhetherPagination == "0" && Label_ChildPageContent.Length != 0)
                {
                    string PageTemplate = Label_ChildPageInserted;
                    PageTemplate = StringHelper.GetReplace(PageTemplate, "[#PageUrl]", Common.UrlStr(currUrl, "Action=Page;pages=" + Pages, ""));
                    // The same call as in ProClassList but with 1 in the sixth argument and no
                    // query fragment.
                    PageTemplate = StringHelper.GetReplace(PageTemplate, "[#NextPage]", SetLink1(Count, Pages, PageNum, PageUnit, "", 1, ""));
                    pageValue.Append(PageTemplate);

                }
                #endregion

                return pageValue.ToString();
            }
            #region 无分页时提示
            else
            {
                // Text for an empty result when WhetherPagination converts to 0. Otherwise nothing
                // is output.
                if (TypeCon.StrToInt(WhetherPagination) == 0)
                {
                    return "No message";
                }
                else
                    return string.Empty;
            }
            #endregion
            #endregion


        }
        #endregion

        #region 品牌内容
        /// <summary>
        /// 品牌内容
        /// </summary>
        /// <returns></returns>
        public string BrandContent()
        {
            // The brand ID comes from the Id query value. An unknown or missing ID returns an
            // empty string, leaving the template unrendered.
            string p = Label_Inserted;
            int GetId = 0;
            GetId = UrlOper.GetInt("Id", GetId);

            var bllClass = new PRINOFEN.Web.GALVATRA_BrandClass();
            var bll = new PRINOFEN.Web.GALVATRA_Brand();
            Brand modelpro = bll.GetModel(GetId);
            if (modelpro != null)
            {
                // The hit count is incremented only when the template shows [#GALVATRA_Content],
                // so other templates using this label do not count views. The increment runs in
                // the database after modelpro was loaded.
                if (p.IndexOf("[#GALVATRA_Content]") > -1)
                {
                    DbSession.Default.Update<Brand>(Brand._.Hits, Brand._.Hits + 1, Brand._.ID == GetId);
                    p = StringHelper.GetReplace(p, "[#GALVATRA_Content]", modelpro.BContent);
                }

                // The title joins the brand name and its class name with an underscore, for
                // example "Name_ClassName". This needs BClassID to have a value and that class to
                // exist.
                p = StringHelper.GetReplace(p, "[#GALVATRA_Title]", modelpro.BName + "_" + bllClass.GetModel(modelpro.BClassID.Value).ClassName);
                //[#BNo]: 品牌编号,[#BExpirationDate]: 品牌有效期至,[#Name]: 品牌名称,[#BServices]: 品牌服务项目,[#BPrice]: 加盟费用,[#BKey]: 品牌关键字,[#BDescp]: 品牌介绍信息,[#Date]: 发布时间,[#Hits]: 访问次数,[#PhotoB]: 品牌图片,[#PhotoS]: 品牌小图片
                //[#NexName]: 下一篇品牌的名称 [#PreName]: 上一篇品牌的名称 [#NexUrl]: 下一篇品牌的URL [#PreUrl]: 上一篇品牌的URL
                p = StringHelper.GetReplace(p, "[#BNo]", modelpro.BNo);
                p = StringHelper.GetReplace(p, "[#BExpirationDate]", modelpro.BExpirationDate.ToString());
                p = StringHelper.GetReplace(p, "[#Name]", modelpro.BName);
                p = StringHelper.GetReplace(p, "[#BServices]", modelpro.BServices);
                p = StringHelper.GetReplace(p, "[#BPrice]", modelpro.BPrice);
                p = StringHelper.GetReplace(p, "[#BKey]", modelpro.BKey);
                p = StringHelper.GetReplace(p, "[#BDescp]", modelpro.BDescp);
                p = StringHelper.GetReplace(p, "[#Date]", DTime.FormatDate(modelpro.AddDate.Value, 0));
                // Shows the Hits value loaded before the increment above, so the first view of a
                // brand with 10 hits shows 10 while the database holds 11.
                p = StringHelper.GetReplace(p, "[#Hits]", modelpro.Hits.ToString());
                // GetPhoto is given 1 for the large image and 2 for the small one.
                p = StringHelper.GetReplace(p, "[#PhotoB]", GetPhoto(modelpro.BPhotoUrl, 1));
                p = StringHelper.GetReplace(p, "[#PhotoS]", GetPhoto(modelpro.BPhotoSmallUrl, 2));

                int BrandIdNext = 0;

                // The next brand is the smallest ID above the current one across all brands, not
                // only the current class. For IDs 3, 7 and 9 with current 7, next is 9.
                BrandIdNext = DbSession.Default.Min<Brand, int>(Brand._.ID, Brand._.ID > modelpro.ID);

                // A result of 0 or below is taken as no next brand. The fallback text is then
                // shown and the link goes to the brand list for the current class.
                if (BrandIdNext > 0)
                {
                    Brand brandN = bll.GetModel(BrandIdNext);
                    if (brandN != null)
                    {
                        p = StringHelper.GetReplace(p, "[#NexName]", brandN.BName);
                        p = StringHelper.GetReplace(p, "[#NexUrl]", Common.UrlStr("BrandInfo", "Id=" + brandN.ID, ""));
                    }
                    else
                    {
                        p = StringHelper.GetReplace(p, "[#NexName]", "没有了");
                        p = StringHelper.GetReplace(p, "[#NexUrl]", Common.UrlStr("Brand", "Classid=" + modelpro.BClassID, ""));
                    }
                }
                else
                {
                    p = StringHelper.GetReplace(p, "[#NexName]", "没有了");
                    p = StringHelper.GetReplace(p, "[#NexUrl]", Common.UrlStr("Brand", "Classid=" + modelpro.BClassID, ""));
                }

                int BrandIdpve = 0;

                // The previous brand is the largest ID below the current one. For IDs 3, 7 and 9
                // with current 7, previous is 3, and with current 3 the fallback is used.
                BrandIdpve = DbSession.Default.Max<Brand, int>(Brand._.ID, Brand._.ID < modelpro.ID);
                if (BrandIdpve > 0)
                {
                    Brand brandN = bll.GetModel(BrandIdpve);
                    if (brandN != null)
                    {
                        p = StringHelper.GetReplace(p, "[#PreName]", brandN.BName);
                        p = StringHelper.GetReplace(p, "[#PreUrl]", Common.UrlStr("BrandInfo", "Id=" + brandN.ID, ""));
                    }
                    else
                    {
                        p = StringHelper.GetReplace(p, "[#PreName]", "没有了");
                        p = StringHelper.GetReplace(p, "[#PreUrl]", Common.UrlStr("Brand", "Classid=" + modelpro.BClassID, ""));
                    }
                }
                else
                {
                    // Same fallback as for the next link: the fallback text and a link to the
                    // current brand class listing.
                    p = StringHelper.GetReplace(p, "[#PreName]", "没有了");
                    p = StringHelper.GetReplace(p, "[#PreUrl]", Common.UrlStr("Brand", "Classid=" + modelpro.BClassID, ""));
                }

                return p;
            }
            else
                return string.Empty;
        }
        #endregion
    }
}
