/*
 * Renders two template labels by filling placeholder tokens such as [#Name] or [#Url] in the
 * label's template text with database values: an English news list and a product detail view.
 * EnNewsList first calls ParseLabelChild and ParseLabelChildPage, then reads the label parameters
 * and resolves a category from the parameter or the query string. It builds a WhereClip filter,
 * counts the matching EnNews rows and fetches one database page, newest first. Each record fills
 * either Label_Inserted directly or Label_ChildInserted, and child output is grouped into rows of
 * ShowColumns items, each row wrapped in a copy of the outer template. ProContent loads one
 * product by the Id query value and fills its content, category and previous/next tokens. Both
 * methods work on the shared Label_* fields of this partial class and return the finished HTML.
 */
using System;
using System.Text;
using System.Web;
using System.Data;
using GALVATRA.Caches;
using GALVATRA.Common;
using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.Pager;
using MySoft.Data;

namespace GALVATRA.TemplateAction
{
    /// <summary>
    /// 新文解析类
    /// </summary>
    public partial class LabelParse
    {
        /// <summary>
        /// 英文文字列表(采用新分页的方式,数据库直接分页)
        /// </summary>
        /// <returns></returns>
        public string EnNewsList()
        {
            // Outer template, trimmed of its pager fragment below; it then serves either as the
            // per-record template or as the wrapper for each row of child output.
            string Parend = Label_Inserted;

            //解析子标签
            ParseLabelChild();
            //解析子分页标签
            ParseLabelChildPage();

            //获取系统信息
            SystemData SData = new PRINOFEN.Web.GALVATRA_SystemData().GetAllIlist()[0];

            //读取标签参数值
            string ShowMode = GetParamValue("GALVATRA:ShowMode");//显示方式
            string DefaultClassID = GetParamValue("GALVATRA:DefaultClassID");//默认栏目ID
            string ClassID = GetParamValue("GALVATRA:ClassID");//指定栏目ID
            string ShowRows = GetParamValue("GALVATRA:ShowRows");//显示行数
            string ShowColumns = GetParamValue("GALVATRA:ShowColumns");//显示列数
            string NameCharacter = GetParamValue("GALVATRA:NameCharacter");//显示名称的字符长度
            string ShowType = GetParamValue("GALVATRA:ShowType");//显示方式
            
            string WhetherPagination = GetParamValue("GALVATRA:WhetherPagination");//是否翻页 0:是 Else:否
            string PageUnit = GetParamValue("GALVATRA:PageUnit");//翻页单位
            string ContentCharacter = GetParamValue("GALVATRA:ContentCharacter");//内容的字符长度
            string InfoName = GetParamValue("GALVATRA:InfoName");//信息内容地址名称
            string FirstClass = GetParamValue("GALVATRA:FirstClass");//首个栏目html样式
            string OtherClass = GetParamValue("GALVATRA:OtherClass");//其他栏目html样式
            string TempletLayout = GetParamValue("GALVATRA:TempletLayout");//输出模板样式

            // The pager fragment is removed from the outer template so it is not copied into every
            // record or row; it is appended once, after the list, from Label_ChildPageInserted.
            if (Label_ChildPageContent != "")//判断是否删除多余字符
            {
                Parend = StringHelper.GetReplace(Parend, Label_ChildPageContent, "");
            }

            //指定每页显示数和长度
            int ShowRowsInt = 1;//每行显示数
            // 1 is passed as the fallback value for both counts; the two are multiplied into
            // PageSize below.
            ShowRowsInt = TypeCon.StrToInt(ShowRows, ShowRowsInt);
            int ShowColumnsInt = 1;//每列显示数
            ShowColumnsInt = TypeCon.StrToInt(ShowColumns, ShowColumnsInt);

            // With no InfoName parameter, detail links point to NewsInfo.
            if (Utils.StrIsNullOrEmpty(InfoName))
            {
                InfoName = "NewsInfo";
            }

            //定义栏目节点
            int ClassIdInt = 0;
            // A nonzero ClassID parameter fixes the category. Otherwise the ClassId query value is
            // used, with DefaultClassID as its fallback. Example: ClassID empty, DefaultClassID
            // "3" and no ClassId in the URL give ClassIdInt 3.
            if (TypeCon.StrToInt(ClassID) == 0)
            {
                ClassIdInt = UrlOper.GetInt("ClassId", TypeCon.StrToInt(DefaultClassID));
            }
            else
            {
                ClassIdInt = TypeCon.StrToInt(ClassID);
            }
            //定义查询新闻类型
            int ShowTypeInt = 1;//0:首页推荐 1:全部新闻 2:首页推荐 3:首页图文
            // Only 2 (EnIsRec = 1) and 3 (EnIsFirst = 1) add a filter below; any other value,
            // including the default 1, lists all news.
            ShowTypeInt = TypeCon.StrToInt(ShowType, ShowTypeInt);
            // 1-based page number passed to ToListPage and SetLink1; it stays 1 unless paging is
            // on.
            int Pages = 1;

            //获取Url元素
            string UrlFormat = UrlOper.GetUrlName();

            // Paging is on only when the parameter is exactly the string "0".
            if (WhetherPagination == "0")
            {
                //指定页数

                int PageNum = UrlOper.GetInt("page", 1);
                // The current page comes from the "pages" query value, not from "page".
                Pages = UrlOper.GetInt("pages", Pages);
                string Action = UrlOper.GetString("Action");
                // An Action query value is present when a pager URL built below (which adds
                // Action=Page) is followed. The request is then redirected to a URL that carries
                // "pages" taken from the "page" value. Response.Redirect(string) ends the
                // response, so the list is not rendered for that request.
                if (!Utils.StrIsNullOrEmpty(Action))
                {
                    // ClassId is added only when it is nonzero, so the redirected URL keeps the
                    // chosen category.
                    if (ClassIdInt == 0)
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(UrlFormat, "pages=" + PageNum, ""));
                    }
                    else
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(UrlFormat, "ClassId=" + ClassIdInt + ";pages="
                            + PageNum, ""));
                    }
                }
            }

            //定义布局类型
            int TempletLayoutInt = -1;
            // Selects the filler appended to pad an incomplete last row: 0 gives <td></td>, 1
            // gives <li></li>, and -1 (the default) or any other value adds nothing.
            TempletLayoutInt = TypeCon.StrToInt(TempletLayout, TempletLayoutInt);
            StringBuilder sbcontent = new StringBuilder();
            StringBuilder sbList = new StringBuilder();

            //记录总数
            int recordCount = 0;

            // Records per database page. Example: ShowRows 5 and ShowColumns 2 give 10.
            int PageSize = ShowRowsInt * ShowColumnsInt;

            // Starts from every row; each filter below is ANDed onto it.
            WhereClip where = WhereClip.All;

            // Category filtering uses a Contains match on EnClassPath, so news whose path contains
            // the category's path are included. If the category id has no model, no category
            // filter is applied.
            if (ClassIdInt != 0)
            {
                EnNewClass Model = new PRINOFEN.Web.GALVATRA_EnNewClass().GetModel(ClassIdInt);
                if (Model != null)
                {
                    where &= EnNews.EnNewsFields.EnClassPath.Contains(Model.EnClassPath);
                }
            }

            //定义排序方式
            OrderByClip order = OrderByClip.Default;
            // Newest first by ID; this order decides which records land on each page.
            order = EnNews.EnNewsFields.ID.Desc;

            // Reused inside the loops to look up each record's category name.
            PRINOFEN.Web.GALVATRA_EnNewClass BD = new PRINOFEN.Web.GALVATRA_EnNewClass();

            //绑定数据源
            if (ShowTypeInt == 2)
            {
                where &= EnNews.EnNewsFields.EnIsRec == 1;
            }
            else if (ShowTypeInt == 3)
            {
                where &= EnNews.EnNewsFields.EnIsFirst == 1;
            }
            // ShowMode "3" keeps only news that have an index picture or a picture.
            switch (ShowMode)
            {
                case "3":
                    where &= WhereClip.Bracket(EnNews.EnNewsFields.EnNewIndexPic != "" || EnNews.EnNewsFields.EnNewPic != "");
                    break;
            }

            // Total matching rows across all pages; only the pager uses it, through SetLink1.
            recordCount = DbSession.Default.Count<EnNews>(where);
            // Holds only the current page: at most PageSize records, fetched with the same filter
            // and order.
            SourceList<EnNews> list = new SourceList<EnNews>();
            //第一种方式获取datasource
            list = DbSession.Default.From<EnNews>().Where(where).OrderBy(order).ToListPage(PageSize, Pages).DataSource as SourceList<EnNews>;

            //计算分页
            int Num = 0;
            // Number of full rows in this page. Example: 7 records and 2 columns give 3 full rows,
            // with 1 record left over.
            int PageList = list.Count / ShowColumnsInt;

            // Without a child label, every record fills the outer template and the results are
            // concatenated into sbList. With a child label, records fill Label_ChildInserted and
            // are grouped into rows in sbcontent.
            if (Label_ChildInserted.Length == 0)
            {
                foreach (EnNews NewsInfo in list)
                {
                    Num++;
                    string parend1 = "";
                    parend1 = Parend;
                    // Num runs across the whole page, so only the first record gets the FirstClass
                    // style and every later one gets OtherClass.
                    if (Num == 1)
                    {
                        parend1 = MenuClassReplace(parend1, FirstClass);
                    }
                    else
                    {
                        parend1 = MenuClassReplace(parend1, OtherClass);
                    }
                    parend1 = StringHelper.GetReplace(parend1, "[#Num]", Num.ToString());//序列号
                    // Zero-based position for scripts: the first record gets 0.
                    parend1 = StringHelper.GetReplace(parend1, "[#Numjs]", (Num - 1).ToString());//序列号--js
                    parend1 = StringHelper.GetReplace(parend1, "[#Date]", DTime.FormatDate(NewsInfo.EnAddDate.Value, 0));//时间
                    parend1 = StringHelper.GetReplace(parend1, "[#Url]", Common.UrlStr(InfoName, "Id=" + NewsInfo.ID, "En/"));//信息url
                    // In ShowMode "3" a non-empty index picture fills [#PhotoB] first. The
                    // EnNewPic replacement on the next line then finds no token left, so the index
                    // picture wins when present.
                    if (ShowMode == "3")
                    {
                        if (!Utils.StrIsNullOrEmpty(NewsInfo.EnNewIndexPic))
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#PhotoB]", GetPhoto(NewsInfo.EnNewIndexPic, 1));//首页图片
                        }
                    }
                    parend1 = StringHelper.GetReplace(parend1, "[#PhotoB]", GetPhoto(NewsInfo.EnNewPic, 1));//图片
                    // A NameCharacter of 0, or one that converts to 0, shows the full title;
                    // otherwise FixLengthB shortens it to that length.
                    if (TypeCon.StrToInt(NameCharacter) == 0)
                    {
                        parend1 = StringHelper.GetReplace(parend1, "[#Name]", NewsInfo.EnTitle);//带截至的文章名称
                    }
                    else
                    {
                        parend1 = StringHelper.GetReplace(parend1, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), NewsInfo.EnTitle));//带截至的文章名称
                    }

                    // With no length set, the content goes out with its HTML. With a length, the
                    // HTML is stripped before truncating, so no tag is cut in half.
                    if (TypeCon.StrToInt(ContentCharacter) == 0)
                    {
                        parend1 = StringHelper.GetReplace(parend1, "[#Content]", NewsInfo.EnNewContent);//带截至的文章摘要
                    }
                    else
                    {
                        parend1 = StringHelper.GetReplace(parend1, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(ContentCharacter), StringHelper.NoHTML(NewsInfo.EnNewContent)));//带截至的文章摘要
                    }

                    // When DTime.CompareDate with argument 7 returns true for the current time and
                    // the add date, the new-item image from SData.Dir is inserted; otherwise the
                    // token is cleared.
                    if (DTime.CompareDate(DateTime.Now.ToString(), NewsInfo.EnAddDate.ToString(), 7))
                    {
                        parend1 = StringHelper.GetReplace(parend1, "[#NewSign]", "<img src=\""
                                    + SData.Dir + "images/new.gif\" />");
                    }
                    else
                    {
                        parend1 = StringHelper.GetReplace(parend1, "[#NewSign]", "");
                    }
                    // The category lookup is a query per record, so it runs only when the template
                    // actually uses [#ClassName].
                    if (parend1.IndexOf("[#ClassName]") > -1)
                    {
                        parend1 = StringHelper.GetReplace(parend1, "[#ClassName]", BD.GetModel(NewsInfo.EnClassId.Value).EnClassName);
                    }
                    else
                    {
                        parend1 = StringHelper.GetReplace(parend1, "[#ClassName]", "");
                    }
                    sbList.Append(parend1);
                }
            }
            else
            {
                // Each pass takes ShowColumns records from the page, renders each through the
                // child template, and puts their concatenation into a fresh copy of the outer
                // template in place of Label_ChildContent.
                for (int i = 0; i < PageList; i++)
                {
                    string _content = "";
                    StringBuilder sbtr = new StringBuilder();
                    // Example with 2 columns: i = 1 takes the records at indexes 2 and 3.
                    SourceList<EnNews> pageSourceProduct = list.GetRange(i * ShowColumnsInt, ShowColumnsInt);
                    foreach (EnNews NewsInfo in pageSourceProduct)
                    {
                        Num++;
                        string parend1 = "";
                        parend1 = Label_ChildInserted;
                        if (Num == 1)
                        {
                            parend1 = MenuClassReplace(parend1, FirstClass);
                        }
                        else
                        {
                            parend1 = MenuClassReplace(parend1, OtherClass);
                        }

                        parend1 = StringHelper.GetReplace(parend1, "[#Num]", Num.ToString());//序列号
                        parend1 = StringHelper.GetReplace(parend1, "[#Numjs]", (Num - 1).ToString());//序列号--js
                        parend1 = StringHelper.GetReplace(parend1, "[#Date]", DTime.FormatDate(NewsInfo.EnAddDate.Value, 0));//时间
                        parend1 = StringHelper.GetReplace(parend1, "[#Url]", Common.UrlStr(InfoName, "Id=" + NewsInfo.ID, "En/"));//信息url
                        if (ShowMode == "3")
                        {
                            if (!Utils.StrIsNullOrEmpty(NewsInfo.EnNewIndexPic))
                            {
                                parend1 = StringHelper.GetReplace(parend1, "[#PhotoB]", GetPhoto(NewsInfo.EnNewIndexPic, 1));//首页图片
                            }
                        }
                        parend1 = StringHelper.GetReplace(parend1, "[#PhotoB]", GetPhoto(NewsInfo.EnNewPic, 1));//图片
                        if (TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#Name]", NewsInfo.EnTitle);//带截至的文章名称
                        }
                        else
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), NewsInfo.EnTitle));//带截至的文章名称
                        }

                        if (TypeCon.StrToInt(ContentCharacter) == 0)
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#Content]", NewsInfo.EnNewContent);//带截至的文章摘要
                        }
                        else
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(ContentCharacter), StringHelper.NoHTML(NewsInfo.EnNewContent)));//带截至的文章摘要
                        }

                        if (DTime.CompareDate(DateTime.Now.ToString(), NewsInfo.EnAddDate.ToString(), 7))
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#NewSign]", "<img src=\""
                                        + SData.Dir + "images/new.gif\" />");
                        }
                        else
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#NewSign]", "");
                        }
                        if (parend1.IndexOf("[#ClassName]") > -1)
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#ClassName]", BD.GetModel(NewsInfo.EnClassId.Value).EnClassName);
                        }
                        else
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#ClassName]", "");
                        }
                        sbtr.Append(parend1);
                    }

                    _content = Parend;
                    // Replaces the child-label markup inside the outer template with this row's
                    // rendered items.
                    _content = StringHelper.GetReplace(_content, Label_ChildContent, sbtr.ToString());
                    sbcontent.Append(_content);
                }

                // Renders the records left over after the full rows. Example: 7 records and 2
                // columns give PageList 3, and the range starts at index 6 with a count of 1.
                if (list.Count > PageList * ShowColumnsInt)
                {
                    string _content = "";
                    StringBuilder sbtrs = new StringBuilder();
                    SourceList<EnNews> pageSourceProduct = list.GetRange(PageList * ShowColumnsInt, list.Count - (PageList * ShowColumnsInt));
                    foreach (EnNews NewsInfo in pageSourceProduct)
                    {
                        Num++;
                        string parend1 = "";
                        parend1 = Label_ChildInserted;
                        if (Num == 1)
                        {
                            parend1 = MenuClassReplace(parend1, FirstClass);
                        }
                        else
                        {
                            parend1 = MenuClassReplace(parend1, OtherClass);
                        }

                        parend1 = StringHelper.GetReplace(parend1, "[#Num]", Num.ToString());//序列号
                        parend1 = StringHelper.GetReplace(parend1, "[#Numjs]", (Num - 1).ToString());//序列号--js
                        parend1 = StringHelper.GetReplace(parend1, "[#Date]", DTime.FormatDate(NewsInfo.EnAddDate.Value, 0));//时间
                        parend1 = StringHelper.GetReplace(parend1, "[#Url]", Common.UrlStr(InfoName, "Id=" + NewsInfo.ID, "En/"));//信息url
                        if (ShowMode == "3")
                        {
                            if (!Utils.StrIsNullOrEmpty(NewsInfo.EnNewIndexPic))
                            {
                                parend1 = StringHelper.GetReplace(parend1, "[#PhotoB]", GetPhoto(NewsInfo.EnNewIndexPic, 1));//首页图片
                            }
                        }
                        parend1 = StringHelper.GetReplace(parend1, "[#PhotoB]", GetPhoto(NewsInfo.EnNewPic, 1));//图片
                        if (TypeCon.StrToInt(NameCharacter) == 0)
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#Name]", NewsInfo.EnTitle);//带截至的文章名称
                        }
                        else
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(NameCharacter), NewsInfo.EnTitle));//带截至的文章名称
                        }

                        if (TypeCon.StrToInt(ContentCharacter) == 0)
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#Content]", NewsInfo.EnNewContent);//带截至的文章摘要
                        }
                        else
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(ContentCharacter), StringHelper.NoHTML(NewsInfo.EnNewContent)));//带截至的文章摘要
                        }

                        if (DTime.CompareDate(DateTime.Now.ToString(), NewsInfo.EnAddDate.ToString(), 7))
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#NewSign]", "<img src=\""
                                        + SData.Dir + "images/new.gif\" />");
                        }
                        else
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#NewSign]", "");
                        }
                        if (parend1.IndexOf("[#ClassName]") > -1)
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#ClassName]", BD.GetModel(NewsInfo.EnClassId.Value).EnClassName);
                        }
                        else
                        {
                            parend1 = StringHelper.GetReplace(parend1, "[#ClassName]", "");
                        }
                        sbtrs.Append(parend1);
                    }

                    // Pads the short row to full width. Example: (3 + 1) * 2 - 7 = 1 filler cell,
                    // chosen by TempletLayoutInt.
                    for (int i = 0; i < ((PageList + 1) * ShowColumnsInt) - list.Count; i++)
                    {
                        switch (TempletLayoutInt)
                        {
                            case 0:
                                sbtrs.Append("<td></td>");
                                break;
                            case 1:
                                sbtrs.Append("<li></li>");
                                break;
                            case -1:
                                break;
                        }
                    }
                    _content = Parend;
                    _content = StringHelper.GetReplace(_content, Label_ChildContent, sbtrs.ToString());
                    sbcontent.Append(_content);
                }
            }

            // Only one of the two builders is filled, depending on whether a child label exists.
            if (!Utils.StrIsNullOrEmpty(sbList.ToString()) || !Utils.StrIsNullOrEmpty(sbcontent.ToString()))
            {
                StringBuilder sbContents = new StringBuilder();
                // sbContents takes sbList, or sbcontent when that one has content; the pager is
                // then appended to the chosen builder itself.
                sbContents = sbList;
                if (!Utils.StrIsNullOrEmpty(sbcontent.ToString()))
                    sbContents = sbcontent;
                if (WhetherPagination == "0")
                {
                    // The pager is added only when paging is on and the label had a pager child
                    // fragment.
                    if (Label_ChildPageContent.Length != 0)
                    {
                        string childPageInsertedTmp = Label_ChildPageInserted;
                        if (ClassIdInt != 0)
                        {
                            // [#PageUrl] carries Action=Page, which triggers the redirect branch
                            // near the top of this method on the next request.
                            childPageInsertedTmp = StringHelper.GetReplace(childPageInsertedTmp, "[#PageUrl]", Common.UrlStr(UrlFormat, "Action=Page;ClassId=" + ClassIdInt + ";pages="
                                        + Pages, ""));
                            // SetLink1 gets the total count, current page, page size and page
                            // unit, plus the ClassId fragment so page links stay in the category.
                            childPageInsertedTmp = StringHelper.GetReplace(childPageInsertedTmp, "[#NextPage]", SetLink1(recordCount, Pages, PageSize, PageUnit, "", 1, "ClassId="
                                 + ClassIdInt));
                        }
                        else
                        {
                            // No category is selected, so the page URLs carry only the page
                            // number.
                            childPageInsertedTmp = StringHelper.GetReplace(childPageInsertedTmp, "[#PageUrl]", Common.UrlStr(UrlFormat, "Action=Page;pages=" + Pages, ""));
                            childPageInsertedTmp = StringHelper.GetReplace(childPageInsertedTmp, "[#NextPage]", SetLink1(recordCount, Pages, PageSize, PageUnit, "", 1, ""));
                        }
                        sbContents.Append(childPageInsertedTmp);//列表插入页码
                    }
                }

                return sbContents.ToString();
            }
            else
            {
                // With no records, "No news" is returned when the paging parameter converts to 0;
                // otherwise the label renders as empty.
                if (TypeCon.StrToInt(WhetherPagination) == 0)
                {
                    return "No news";
                }
                else
                {
                    return string.Empty;
                }
            }
        }





        /// <summary>
        /// 产品信息
        /// </summary>
        /// <returns></returns>
        public string ProContent()
        {
            // Product-detail template; it is filled token by token and returned as a whole.
            string Parend = Label_Inserted;
            //获取Url元素
            string UrlFormat = UrlOper.GetUrlName();
            //读取标签参数值
            string HaveChildFileName = GetParamValue("GALVATRA:HaveChildFileName");//有子类文件名称
            // HaveChildFileName builds the top-level category link. NoChildFileName builds the
            // leaf category link and the fallback links for previous/next.
            string NoChildFileName = GetParamValue("GALVATRA:NoChildFileName");//无子类文件名称
            int ID = 0;
            // Product id from the Id query value, 0 when absent. With no matching product, the
            // method returns an empty string.
            ID = UrlOper.GetInt("Id", ID);
            PRINOFEN.Web.GALVATRA_ProClass bc = new PRINOFEN.Web.GALVATRA_ProClass();
            PRINOFEN.Web.GALVATRA_Products products = new PRINOFEN.Web.GALVATRA_Products();
            Products ItemModel = products.GetModel(ID);
            if (ItemModel != null)
            {
                // The view count is raised only for templates that show the content, so labels
                // that render only the title or links do not count a visit. ItemModel was loaded
                // before the update, so [#Hits] shows the count before this visit.
                if (Parend.IndexOf("[#GALVATRA_Content]") > -1)
                {
                    //更新访问数
                    DbSession.Default.Update<Products>(Products.ProductFields.ProLookCount, Products.ProductFields.ProLookCount + 1, Products.ProductFields.ID == ID);
                }

                // DelHtml runs on content, features and technical parameters before they are
                // inserted.
                Parend = StringHelper.GetReplace(Parend, "[#GALVATRA_Content]", StringHelper.DelHtml(ItemModel.ProContent));//排除html内容		
                Parend = StringHelper.GetReplace(Parend, "[#GALVATRA_Features]", StringHelper.DelHtml(ItemModel.ProFeatures));//排除html特征选项
                Parend = StringHelper.GetReplace(Parend, "[#GALVATRA_Technical]", StringHelper.DelHtml(ItemModel.ProTechnical));//排除html技术参数
                // The page title is made from the short name and the category name, joined with an
                // underscore; a missing category leaves the short name alone.
                var titleClass = bc.GetModel(ItemModel.ProClassId);
                // Example: short name "X1" in category "Pumps" gives the title "X1_Pumps".
                Parend = StringHelper.GetReplace(Parend, "[#GALVATRA_Title]", titleClass != null ? ItemModel.ProShortName + "_" + titleClass.ClassName : ItemModel.ProShortName);//标题title

                Parend = StringHelper.GetReplace(Parend, "[#Name]", ItemModel.ProShortName);//名称
                Parend = StringHelper.GetReplace(Parend, "[#Date]", DTime.FormatDate(ItemModel.ProAddDate.Value, 0));//时间
                Parend = StringHelper.GetReplace(Parend, "[#Hits]", ItemModel.ProLookCount.ToString());//点击次数
                // Price with two decimals; 12.5 becomes "12.50".
                Parend = StringHelper.GetReplace(Parend, "[#ProPPice]", TypeCon.CDecimal(ItemModel.ProPPice).ToString("f2"));//产品售价
                Parend = StringHelper.GetReplace(Parend, "[#ProNum]", ItemModel.ProNum.ToString());//所属型号
                Parend = StringHelper.GetReplace(Parend, "[#PhotoB]", GetPhoto(ItemModel.ProBigPic, 1));//大图
                Parend = StringHelper.GetReplace(Parend, "[#PhotoZS]", GetPhoto(ItemModel.ProZoomSPic, 2));//中图
                Parend = StringHelper.GetReplace(Parend, "[#PhotoS]", GetPhoto(ItemModel.ProSmallPic, 2));//小图

                //其他处理
                string FirstClassPath;
                GALVATRA.Model.ProClass Ses;
                // Top-level category: the class path is split on commas and element 1 is taken.
                // For a path such as ",3,17," (when the split keeps the leading empty entry) this
                // is "3", and the lookup key becomes ",3,".
                if (Parend.IndexOf("[#BigClassName]") > -1 || Parend.IndexOf("[#BigClassUrl]") > -1)
                {
                    // Index 1 must exist in the split path, or this line throws.
                    FirstClassPath = StringHelper.SplitString(ItemModel.ProClassPath, ",")[1];
                    Ses = bc.GetModel("," + FirstClassPath + ",");
                    if (Ses != null)
                    {
                        Parend = StringHelper.GetReplace(Parend, "[#BigClassName]", Ses.ClassName);
                        Parend = StringHelper.GetReplace(Parend, "[#BigClassUrl]", Common.UrlStr(HaveChildFileName, "ClassId=" + Ses.ID, ""));
                    }
                    else
                    {
                        Parend = StringHelper.GetReplace(Parend, "[#BigClassName]", "");
                        Parend = StringHelper.GetReplace(Parend, "[#BigClassUrl]", "");
                    }
                }

                // The leaf category is looked up by the product's full class path.
                if (Parend.IndexOf("[#SmallClassName]") > -1 || Parend.IndexOf("[#SmallClassUrl]") > -1)
                {
                    Ses = bc.GetModel(ItemModel.ProClassPath);
                    if (Ses != null)
                    {
                        Parend = StringHelper.GetReplace(Parend, "[#SmallClassName]", Ses.ClassName);
                        Parend = StringHelper.GetReplace(Parend, "[#SmallClassUrl]", Common.UrlStr(NoChildFileName, "ClassId=" + Ses.ID, ""));
                    }
                    else
                    {
                        Parend = StringHelper.GetReplace(Parend, "[#SmallClassName]", "");
                        Parend = StringHelper.GetReplace(Parend, "[#SmallClassUrl]", "");
                    }
                }

                // Next product: the smallest ID above the current one, across all products
                // whatever their category. A result of 0 or less counts as no next product.
                int NextID = DbSession.Default.Min<Products, int>(Products.ProductFields.ID, Products.ProductFields.ID > ItemModel.ID);
                if (NextID > 0)
                {
                    Products proItemModel = products.GetModel(NextID);
                    if (proItemModel != null)
                    {
                        Parend = StringHelper.GetReplace(Parend, "[#NexName]", proItemModel.ProShortName);
                        Parend = StringHelper.GetReplace(Parend, "[#NexUrl]", Common.UrlStr(UrlFormat, "Id=" + proItemModel.ID, ""));
                    }
                    else
                    {
                        // "没有了" means there is no next item; the link falls back to the product's
                        // category list.
                        Parend = StringHelper.GetReplace(Parend, "[#NexName]", "没有了");
                        Parend = StringHelper.GetReplace(Parend, "[#NexUrl]", Common.UrlStr(NoChildFileName, "Classid=" + ItemModel.ProClassId, ""));
                    }
                }
                else
                {
                    Parend = StringHelper.GetReplace(Parend, "[#NexName]", "没有了");
                    Parend = StringHelper.GetReplace(Parend, "[#NexUrl]", Common.UrlStr(NoChildFileName, "Classid=" + ItemModel.ProClassId, ""));
                }

                // Previous product: the largest ID below the current one, handled the same way as
                // the next product above.
                int PreID = DbSession.Default.Max<Products, int>(Products.ProductFields.ID, Products.ProductFields.ID < ItemModel.ID);
                if (PreID > 0)
                {
                    Products proItemModel = products.GetModel(PreID);
                    if (proItemModel != null)
                    {
                        Parend = StringHelper.GetReplace(Parend, "[#PreName]", proItemModel.ProShortName);
                        Parend = StringHelper.GetReplace(Parend, "[#PreUrl]", Common.UrlStr(UrlFormat, "Id=" + proItemModel.ID, ""));
                    }
                    else
                    {
                        Parend = StringHelper.GetReplace(Parend, "[#PreName]", "没有了");
                        Parend = StringHelper.GetReplace(Parend, "[#PreUrl]", Common.UrlStr(NoChildFileName, "Classid=" + ItemModel.ProClassId, ""));
                    }
                }
                else
                {
                    Parend = StringHelper.GetReplace(Parend, "[#PreName]", "没有了");
                    Parend = StringHelper.GetReplace(Parend, "[#PreUrl]", Common.UrlStr(NoChildFileName, "Classid=" + ItemModel.ProClassId, ""));
                }
                // Tokens not covered above are left in the template as they stand.
                return Parend;
            }
            else
                return string.Empty;
        }


    }
}
