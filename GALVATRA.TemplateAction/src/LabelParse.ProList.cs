/*
 * Turns template labels into HTML: a product list, one job posting and one company-introduction
 * entry. ProList calls ParseLabelChild and ParseLabelChildPage before it reads the Label_Child*
 * values, reads its GALVATRA:* parameters through GetParamValue, and builds a MySoft.Data where
 * clause from the class, the flag type and the search query values. It then fetches one page of
 * products and fills the item placeholders, either by repeating the whole label for each item or
 * by laying the child template into rows of ShowColumns items. Last it appends the page-navigation
 * block once. EnJobContent and EnAboutContent load a single record by id and fill its fields,
 * returning an empty string when no record is found.
 */
using System;
using System.Web;
using System.Text;
using System.Web.UI.WebControls;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Model;
using PRINOFEN.Web;

namespace GALVATRA.TemplateAction
{
    /// <summary>
    /// 标签解析类
    /// </summary>
    public partial class LabelParse
    {
        #region 产品标签

        /// <summary>
        /// 调用列表
        /// </summary>
        public string ProList()
        {
            string resultcontent = this.Label_Inserted; // 标签内容赋值给变量，避免影响原模板内容的替换
            // These two calls must come before the child-template and page-block values are read
            // below, since ProList reads those values right after them.
            this.ParseLabelChild(); // 解析分页列表
            this.ParseLabelChildPage(); // 解析分页翻页
            string showmode = GetParamValue("GALVATRA:ShowMode"); // 调用类型
            string defaultclassid = GetParamValue("GALVATRA:DefaultClassID"); // 默认大类
            string classid = GetParamValue("GALVATRA:ClassID"); // 大类
            string showrows = GetParamValue("GALVATRA:ShowRows"); // 调用行数
            string showcolumns = GetParamValue("GALVATRA:ShowColumns"); // 调用列数
            string namecharacter = GetParamValue("GALVATRA:NameCharacter"); // 产品名称字数
            string showtype = GetParamValue("GALVATRA:ShowType"); // 调用类型
            // Paging is on only when this text is exactly "0"; both the redirect branch and the
            // page-navigation block depend on it.
            string whetherpagination = GetParamValue("GALVATRA:WhetherPagination"); // 是否分页调用
            string infoname = GetParamValue("GALVATRA:InfoName"); // 内容页面名称
            string pageunit = GetParamValue("GALVATRA:PageUnit"); // 分页单位
            string contentcharacter = GetParamValue("GALVATRA:ContentCharacter"); // 内容字符
            string firstclass = GetParamValue("GALVATRA:FirstClass"); // 第一条记录的栏目样式（无此样式时默认用otherclass样式）
            string otherclass = GetParamValue("GALVATRA:OtherClass"); // 其它记录的栏目样式
            string templatelayout = GetParamValue("GALVATRA:TempletLayout"); // 调用模式
            // The page-navigation block is cut out of the per-item content so it is not repeated
            // for every product; its filled copy is appended once at the end.
            if (this.Label_ChildPageContent.Length != 0) resultcontent = StringHelper.GetReplace(resultcontent, this.Label_ChildPageContent, "");

            // Rows and columns start at 1 and are passed to StrToInt as its second argument; they
            // set the page size and the width of each grid row.
            int showr = 1;
            showr = TypeCon.StrToInt(showrows, showr); // 调用行数
            int showc = 1;
            showc = TypeCon.StrToInt(showcolumns, showc); // 调用列数
            // The detail page name is the target of every [#Url] link, so an empty InfoName falls
            // back to "ProInfo".
            if (Utils.StrIsNullOrEmpty(infoname))
            {
                infoname = "ProInfo";
            }
            int classid2 = 0; // 修改条件后 大类ID

            // A nonzero ClassID in the label fixes the class whatever the URL says; otherwise the
            // ClassId query value is used, with DefaultClassID as its fallback, so 0 means no
            // class filter.
            if (TypeCon.StrToInt(classid) == 0)
            {
                // 自动获取的classid
                classid2 = UrlOper.GetInt("ClassId", TypeCon.StrToInt(defaultclassid));
            }
            else
            {
                // 调用指定的classid
                classid2 = TypeCon.StrToInt(classid);
            }
            int showtype2 = 1;
            showtype2 = TypeCon.StrToInt(showtype, showtype2);
            // pages is the page number actually queried and put into the paging links; url is the
            // current page, the base for redirects and links.
            int pages = 1;
            string url = UrlOper.GetUrlName();
            if (whetherpagination == "0")
            {
                // The "page" value is read only to carry it into the redirect below, where it is
                // renamed to "pages".
                int page = UrlOper.GetInt("page", 1);
                pages = UrlOper.GetInt("pages", pages);
                string action = UrlOper.GetString("Action");

                // A request carrying Action is redirected to a clean URL with ClassId and pages
                // (plus the search values in mode "4"). Response.Redirect with one argument ends
                // the current response, so the rest of the method does not run for that request.
                if (!Utils.StrIsNullOrEmpty(action))
                {
                    switch (showmode)
                    {
                        case "4": // 搜索产品
                            if (classid2 != 0)
                            {
                                // Search terms are URL-encoded again so they survive the redirect;
                                // ClassId is added only when a class is in effect.
                                HttpContext.Current.Response.Redirect(Common.UrlStr(url, "ClassId=" + classid2 + ";pages=" + page + ";q_prokey=" + HttpUtility.UrlEncode(UrlOper.GetString("q_prokey")) + ";q_proname=" + HttpUtility.UrlEncode(UrlOper.GetString("q_proname")) + ";q_type=" + HttpUtility.UrlEncode(UrlOper.GetString("q_type")) + ";q_proclassid=" + HttpUtility.UrlEncode(UrlOper.GetString("q_proclassid")), ""));
                            }
                            else
                            {
                                HttpContext.Current.Response.Redirect(Common.UrlStr(url, "pages=" + page + ";q_prokey=" + HttpUtility.UrlEncode(UrlOper.GetString("q_prokey")) + ";q_proname=" + HttpUtility.UrlEncode(UrlOper.GetString("q_proname")) + ";q_type=" + HttpUtility.UrlEncode(UrlOper.GetString("q_type")) + ";q_proclassid=" + HttpUtility.UrlEncode(UrlOper.GetString("q_proclassid")), ""));
                            }
                            break;
                        default:
                            if (classid2 == 0)
                            {
                                HttpContext.Current.Response.Redirect(Common.UrlStr(url, "pages=" + page, ""));
                            }
                            else
                            {
                                HttpContext.Current.Response.Redirect(Common.UrlStr(url, "ClassId=" + classid2 + ";pages=" + page, ""));
                            }
                            break;
                    }
                }
            }
            // -1 means no layout: the last grid row gets no padding and the empty-result message
            // has no wrapper tag.
            int listcontentlayout = -1; // 1=单行调用 0=表格行列调用（表格布局）
            listcontentlayout = TypeCon.StrToInt(templatelayout, listcontentlayout);

            StringBuilder strcontent1 = new StringBuilder(); // 第一种内容列表形式
            StringBuilder strcontent2 = new StringBuilder(); // 第二种单行内容列表形式
            int _recordCount = 0; // 记录总数
            int _pageSize = 0;
            // One page holds a full grid, for example 3 rows by 4 columns gives 12 products per
            // page.
            _pageSize = showr * showc;
            // The filter starts as all rows, and each step below narrows it with an AND.
            WhereClip wc = WhereClip.All;
            if (classid2 != 0)
            {
                // If the class id does not load a class, no class condition is added and every
                // class is listed.
                ProClass galvaTraProClass = new GALVATRA_ProClass().GetModel(classid2);
                if (galvaTraProClass != null)
                {
                    // Matches any product whose class path contains this class's path text.
                    wc &= Products.ProductFields.ProClassPath.Contains(galvaTraProClass.ClassPath);
                }
            }
            OrderByClip order = OrderByClip.Default;
            // Products sort by ProSortOrder ascending, and ties go newest ID first.
            order = Products.ProductFields.ProSortOrder.Asc & Products.ProductFields.ID.Desc;
            // ShowType 2 keeps only products with ProIsRec set and 3 only those with ProIsNew set;
            // any other value adds no flag filter.
            if (showtype2 == 2)
            {
                wc &= Products.ProductFields.ProIsRec == 1;
            }
            else if (showtype2 == 3)
            {
                wc &= Products.ProductFields.ProIsNew == 1;
            }
            switch (showmode)
            {
                case "3":
                    // Mode "3" keeps only products that have an index picture or a big picture.
                    wc &= (Products.ProductFields.ProIndexPic != "" | Products.ProductFields.ProBigPic != "");
                    break;
                case "4":
                    string txt_keyword = UrlOper.GetString("q_prokey");
                    if (!Utils.StrIsNullOrEmpty(txt_keyword))
                    {
                        // The processed keyword is checked again, so a value that comes back empty
                        // adds no condition.
                        txt_keyword = DataSecurity.InputTexts(txt_keyword);
                        if (!Utils.StrIsNullOrEmpty(txt_keyword))
                        {
                            // One keyword is looked for in the short name, the content or the key
                            // field, any of them.
                            wc &= (Products.ProductFields.ProShortName.Contains(txt_keyword) | Products.ProductFields.ProContent.Contains(txt_keyword) | Products.ProductFields.ProKey.Contains(txt_keyword));
                        }
                    }

                    string txt_keyword_name = UrlOper.GetString("q_proname"); // 名称
                    string txt_keyword_type = UrlOper.GetString("q_type"); // 搜索类型

                    if (!Utils.StrIsNullOrEmpty(txt_keyword_name))
                    {
                        txt_keyword_name = DataSecurity.InputTexts(txt_keyword_name);
                        // Search type "1" treats the name as a class name and filters by that
                        // class's path; any other type, "2" included, matches the product short
                        // name.
                        switch (txt_keyword_type)
                        {
                            case "1":
                                GALVATRA_ProClass ybbj = new GALVATRA_ProClass();
                                ProClass pj = ybbj.GetNameModel(txt_keyword_name);
                                // An unknown class name adds no condition, so the search is not
                                // narrowed by it.
                                if (pj != null)
                                {
                                    wc &= Products.ProductFields.ProClassPath.Contains(pj.ClassPath);
                                }
                                break;
                            case "2":
                                if (!Utils.StrIsNullOrEmpty(txt_keyword_name))
                                {
                                    wc &= Products.ProductFields.ProShortName.Contains(txt_keyword_name);
                                }
                                break;
                            default:
                                if (!Utils.StrIsNullOrEmpty(txt_keyword_name))
                                {
                                    wc &= Products.ProductFields.ProShortName.Contains(txt_keyword_name);
                                }
                                break;
                        }
                    }
                    string SClassID = UrlOper.GetString("q_proclassid");

                    if (!Utils.StrIsNullOrEmpty(SClassID))
                    {
                        // Only a positive class id from the search form narrows the list; it is
                        // ANDed with any class filter already set above.
                        if (TypeCon.StrToInt(SClassID) > 0)
                        {
                            ProClass pj = new GALVATRA_ProClass().GetModel(TypeCon.StrToInt(SClassID));
                            if (pj != null)
                            {
                                string classpath = pj.ClassPath;
                                wc &= Products.ProductFields.ProClassPath.Contains(classpath);
                            }
                        }
                    }
                    break;
            }
            // The total count uses the same filter as the page query, and the paging links are
            // built from it.
            _recordCount = DbSession.Default.Count<Products>(wc);
            SourceList<Products> list1 = new SourceList<Products>();
            // Only the page numbered by pages is fetched, holding at most _pageSize rows.
            list1 = DbSession.Default.From<Products>()
                             .Where(wc)
                             .OrderBy(order)
                             .ToListPage(_pageSize, pages)
                             .DataSource as SourceList<Products>;
            int i = 0;
            // j is the number of full grid rows on this page, for example 10 items with 4 columns
            // gives j = 2; the 2 items left over are handled after the loop.
            int j = list1.Count / showc;
            // With no child template, the whole label content is repeated once per product; with
            // one, the child template is repeated per product and grouped into rows.
            if (this.Label_ChildInserted.Length == 0)
            {
                foreach (Products galvaTraProducts in list1)
                {
                    Products infoResult = galvaTraProducts;
                    i++;
                    string msg = "";
                    msg = resultcontent;

                    #region 替换常量
                    // Only the first product on the page gets the FirstClass style; the rest get
                    // OtherClass.
                    if (i == 1)
                    {
                        msg = MenuClassReplace(msg, firstclass);
                    }
                    else
                    {
                        msg = MenuClassReplace(msg, otherclass);
                    }
                    // [#Num] is 1-based and [#Numjs] 0-based, so the third product gives 3 and 2.
                    msg = StringHelper.GetReplace(msg, "[#Num]", i.ToString());
                    msg = StringHelper.GetReplace(msg, "[#Numjs]", (i - 1).ToString());
                    msg = StringHelper.GetReplace(msg, "[#Date]", DTime.FormatDate(infoResult.ProAddDate.Value, 0));
                    // Each item links to the detail page with its own Id.
                    msg = StringHelper.GetReplace(msg, "[#Url]", Common.UrlStr(infoname, "Id=" + infoResult.ID, ""));
                    // In mode "3" the index picture fills the photo placeholders first when
                    // present; the big and small picture calls below then find nothing left to
                    // replace, so the index picture takes precedence.
                    if (showmode == "3")
                    {
                        if (!Utils.StrIsNullOrEmpty(infoResult.ProIndexPic))
                        {
                            msg = StringHelper.GetReplace(msg, "[#PhotoB]", GetPhoto(infoResult.ProIndexPic, 1));
                            msg = StringHelper.GetReplace(msg, "[#PhotoS]", GetPhoto(infoResult.ProIndexPic, 2));
                        }
                    }
                    msg = StringHelper.GetReplace(msg, "[#PhotoB]", GetPhoto(infoResult.ProBigPic, 1));
                    msg = StringHelper.GetReplace(msg, "[#PhotoS]", GetPhoto(infoResult.ProSmallPic, 2));
                    // Prices are written with two decimals, for example 12.5 becomes "12.50".
                    msg = StringHelper.GetReplace(msg, "[#Price]", TypeCon.CDecimal(infoResult.ProPrice).ToString("f2"));
                    msg = StringHelper.GetReplace(msg, "[#PPrice]", TypeCon.CDecimal(infoResult.ProPPice).ToString("f2"));
                    // The class name is looked up from the database once for every product shown.
                    msg = StringHelper.GetReplace(msg, "[#ClassName]", new GALVATRA_ProClass().GetModel(infoResult.ProClassId).ClassName);
                    // NameCharacter 0 prints the full short name; any other value cuts it with
                    // FixLengthB.
                    if (TypeCon.StrToInt(namecharacter) == 0)
                    {
                        msg = StringHelper.GetReplace(msg, "[#Name]", infoResult.ProShortName);
                    }
                    else
                    {
                        msg = StringHelper.GetReplace(msg, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(namecharacter), infoResult.ProShortName));
                    }
                    // A positive ContentCharacter shortens the summary with subStringHTML and
                    // appends "..."; zero or less prints it whole.
                    if (TypeCon.StrToInt(contentcharacter) > 0)
                    {
                        msg = StringHelper.GetReplace(msg, "[#ProJJ]", StringHelper.subStringHTML(infoResult.ProJianJie, TypeCon.StrToInt(contentcharacter), "..."));
                    }
                    else
                    {
                        msg = StringHelper.GetReplace(msg, "[#ProJJ]", infoResult.ProJianJie);
                    }
                    // Zero prints the content with its HTML; any other value strips the HTML first
                    // and then cuts it with FixLengthB.
                    if (TypeCon.StrToInt(contentcharacter) == 0)
                    {
                        msg = StringHelper.GetReplace(msg, "[#Content]", infoResult.ProContent);
                    }
                    else
                    {
                        msg = StringHelper.GetReplace(msg, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(contentcharacter), StringHelper.NoHTML(infoResult.ProContent)));
                    }
                    #endregion

                    strcontent2.Append(msg);
                }
                // [#Count] becomes the number of products on this page, not the total record
                // count.
                strcontent2.Replace("[#Count]", list1.Count.ToString());
            }
            else
            {
                // Each pass builds one full row of showc products and wraps it in the label
                // content.
                for (int r = 0; r < j; r++)
                {
                    string msg = "";
                    StringBuilder results = new StringBuilder();
                    // Row r takes items r*showc through r*showc+showc-1, for example row 1 with 4
                    // columns takes items 4 to 7.
                    SourceList<Products> list2 = list1.GetRange(r * showc, showc);
                    foreach (Products galvaTraProducts2 in list2)
                    {
                        Products infoResult = galvaTraProducts2;
                        i++;
                        string msglist1 = "";
                        msglist1 = this.Label_ChildInserted;
                        #region 替换常量
                        // i is not reset per row, so FirstClass still goes only to the first
                        // product of the page.
                        if (i == 1)
                        {
                            msglist1 = MenuClassReplace(msglist1, firstclass);
                        }
                        else
                        {
                            msglist1 = MenuClassReplace(msglist1, otherclass);
                        }
                        msglist1 = StringHelper.GetReplace(msglist1, "[#Num]", i.ToString());
                        msglist1 = StringHelper.GetReplace(msglist1, "[#Numjs]", (i - 1).ToString());
                        msglist1 = StringHelper.GetReplace(msglist1, "[#Date]", DTime.FormatDate(infoResult.ProAddDate.Value, 0));
                        msglist1 = StringHelper.GetReplace(msglist1, "[#Url]", Common.UrlStr(infoname, "Id=" + infoResult.ID, ""));

                        if (showmode == "3")
                        {
                            if (!Utils.StrIsNullOrEmpty(infoResult.ProIndexPic))
                            {
                                msglist1 = StringHelper.GetReplace(msglist1, "[#PhotoB]", GetPhoto(infoResult.ProIndexPic, 1));
                                msglist1 = StringHelper.GetReplace(msglist1, "[#PhotoS]", GetPhoto(infoResult.ProIndexPic, 2));
                            }
                        }
                        msglist1 = StringHelper.GetReplace(msglist1, "[#PhotoB]", GetPhoto(infoResult.ProBigPic, 1));
                        msglist1 = StringHelper.GetReplace(msglist1, "[#PhotoS]", GetPhoto(infoResult.ProSmallPic, 2));
                        msglist1 = StringHelper.GetReplace(msglist1, "[#Price]", TypeCon.CDecimal(infoResult.ProPrice).ToString("f2"));
                        msglist1 = StringHelper.GetReplace(msglist1, "[#PPrice]", TypeCon.CDecimal(infoResult.ProPPice).ToString("f2"));
                        msglist1 = StringHelper.GetReplace(msglist1, "[#ClassName]", new GALVATRA_ProClass().GetModel(infoResult.ProClassId).ClassName);

                        if (TypeCon.StrToInt(namecharacter) == 0)
                        {
                            msglist1 = StringHelper.GetReplace(msglist1, "[#Name]", infoResult.ProShortName);
                        }
                        else
                        {
                            msglist1 = StringHelper.GetReplace(msglist1, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(namecharacter), infoResult.ProShortName));
                        }
                        if (TypeCon.StrToInt(contentcharacter) > 0)
                        {
                            msglist1 = StringHelper.GetReplace(msglist1, "[#ProJJ]", StringHelper.subStringHTML(infoResult.ProJianJie, TypeCon.StrToInt(contentcharacter), "..."));
                        }
                        else
                        {
                            msglist1 = StringHelper.GetReplace(msglist1, "[#ProJJ]", infoResult.ProJianJie);
                        }
                        if (TypeCon.StrToInt(contentcharacter) == 0)
                        {
                            msglist1 = StringHelper.GetReplace(msglist1, "[#Content]", infoResult.ProContent);
                        }
                        else
                        {
                            msglist1 = StringHelper.GetReplace(msglist1, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(contentcharacter), StringHelper.NoHTML(infoResult.ProContent)));
                        }
                        #endregion

                        results.Append(msglist1);
                    }
                    msg = resultcontent;
                    // The row's items replace the child block inside a copy of the label content,
                    // so each row carries the label's outer markup.
                    msg = StringHelper.GetReplace(msg, this.Label_ChildContent, results.ToString());
                    strcontent1.Append(msg);
                }

                // 不能整除的行
                if (list1.Count > j * showc)
                {
                    string msg = "";
                    StringBuilder results = new StringBuilder();
                    // The partial last row takes the items after the full rows, for example items
                    // 8 and 9 of 10 with 4 columns.
                    SourceList<Products> list2 = list1.GetRange(j * showc, list1.Count - j * showc);
                    foreach (Products galvaTraProducts2 in list2)
                    {
                        Products infoResult = galvaTraProducts2;
                        i++;
                        string msglist1 = "";
                        msglist1 = this.Label_ChildInserted;
                        #region 替换常量
                        if (i == 1)
                        {
                            msglist1 = MenuClassReplace(msglist1, firstclass);
                        }
                        else
                        {
                            msglist1 = MenuClassReplace(msglist1, otherclass);
                        }
                        msglist1 = StringHelper.GetReplace(msglist1, "[#Num]", i.ToString());
                        msglist1 = StringHelper.GetReplace(msglist1, "[#Numjs]", (i - 1).ToString());
                        msglist1 = StringHelper.GetReplace(msglist1, "[#Date]", DTime.FormatDate(infoResult.ProAddDate.Value, 0));
                        msglist1 = StringHelper.GetReplace(msglist1, "[#Url]", Common.UrlStr(infoname, "Id=" + infoResult.ID, ""));
                        if (showmode == "3")
                        {
                            if (!Utils.StrIsNullOrEmpty(infoResult.ProIndexPic))
                            {
                                msglist1 = StringHelper.GetReplace(msglist1, "[#PhotoB]", GetPhoto(infoResult.ProIndexPic, 1));
                                msglist1 = StringHelper.GetReplace(msglist1, "[#PhotoS]", GetPhoto(infoResult.ProIndexPic, 2));
                            }
                        }
                        msglist1 = StringHelper.GetReplace(msglist1, "[#PhotoB]", GetPhoto(infoResult.ProBigPic, 1));
                        msglist1 = StringHelper.GetReplace(msglist1, "[#PhotoS]", GetPhoto(infoResult.ProSmallPic, 2));
                        msglist1 = StringHelper.GetReplace(msglist1, "[#Price]", TypeCon.CDecimal(infoResult.ProPrice).ToString("f2"));
                        msglist1 = StringHelper.GetReplace(msglist1, "[#PPrice]", TypeCon.CDecimal(infoResult.ProPPice).ToString("f2"));
                        msglist1 = StringHelper.GetReplace(msglist1, "[#ClassName]", new GALVATRA_ProClass().GetModel(infoResult.ProClassId).ClassName);
                        if (TypeCon.StrToInt(namecharacter) == 0)
                        {
                            msglist1 = StringHelper.GetReplace(msglist1, "[#Name]", infoResult.ProShortName);
                        }
                        else
                        {
                            msglist1 = StringHelper.GetReplace(msglist1, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(namecharacter), infoResult.ProShortName));
                        }
                        if (TypeCon.StrToInt(contentcharacter) > 0)
                        {
                            msglist1 = StringHelper.GetReplace(msglist1, "[#ProJJ]", StringHelper.subStringHTML(infoResult.ProJianJie, TypeCon.StrToInt(contentcharacter), "..."));
                        }
                        else
                        {
                            msglist1 = StringHelper.GetReplace(msglist1, "[#ProJJ]", infoResult.ProJianJie);
                        }
                        if (TypeCon.StrToInt(contentcharacter) == 0)
                        {
                            msglist1 = StringHelper.GetReplace(msglist1, "[#Content]", infoResult.ProContent);
                        }
                        else
                        {
                            msglist1 = StringHelper.GetReplace(msglist1, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(contentcharacter), StringHelper.NoHTML(infoResult.ProContent)));
                        }
                        #endregion

                        results.Append(msglist1);

                    }
                    // Empty cells pad the last row to a full width: (2+1)*4-10 = 2 cells for 10
                    // items in 4 columns. Layout 0 adds table cells, 1 adds list items, and -1
                    // adds nothing.
                    for (int r2 = 0; r2 < (j + 1) * showc - list1.Count; r2++)
                    {
                        switch (listcontentlayout)
                        {
                            case 0:
                                results.Append("<td></td>");
                                break;
                            case 1:
                                results.Append("<li></li>");
                                break;
                            case -1:
                                break;
                        }
                    }
                    msg = resultcontent;
                    // The padded last row is wrapped in the label content the same way as the full
                    // rows.
                    msg = StringHelper.GetReplace(msg, this.Label_ChildContent, results.ToString());
                    strcontent1.Append(msg);

                }
            }

            // Same per-page count as in the flat branch, applied to the grid output.
            strcontent1.Replace("[#Count]", list1.Count.ToString());
            // Output exists when either builder has content, and the grid result wins over the
            // flat one.
            if (!Utils.StrIsNullOrEmpty(strcontent2.ToString()) || !Utils.StrIsNullOrEmpty(strcontent1.ToString()))
            {
                StringBuilder strcontent = new StringBuilder();
                strcontent = strcontent2;
                if (!Utils.StrIsNullOrEmpty(strcontent1.ToString())) strcontent = strcontent1; // 分类内容优先

                #region 分页并输入内容
                // Here the paging flag is compared as the text "0", as where the page number is
                // read.
                if (whetherpagination == "0")
                {
                    // The navigation block is filled only when the label had one.
                    if (this.Label_ChildPageContent.Length != 0)
                    {
                        // [#PageUrl] and [#NextPage] are filled with the current page number, the
                        // total count and the page size, and in search mode the encoded search
                        // values go with them so later pages keep the same filter.
                        string pagechildcontent = this.Label_ChildPageInserted; // 分页内容

                        switch (showmode)
                        {
                            case "4":
                                // 搜索产品
                                if (classid2 != 0)
                                {
                                    pagechildcontent = StringHelper.GetReplace(pagechildcontent, "[#PageUrl]", Common.UrlStr(url, "Action=Page;ClassId=" + classid2 + ";pages=" + pages + ";q_prokey=" + HttpUtility.UrlEncode(UrlOper.GetString("q_prokey")) + ";q_proname=" + HttpUtility.UrlEncode(UrlOper.GetString("q_proname")) + ";q_type=" + HttpUtility.UrlEncode(UrlOper.GetString("q_type")) + ";q_proclassid=" + HttpUtility.UrlEncode(UrlOper.GetString("q_proclassid")), ""));
                                    // SetLink1 gets its extra query joined with "&", while UrlStr
                                    // above takes ";"-separated pairs.
                                    pagechildcontent = StringHelper.GetReplace(pagechildcontent, "[#NextPage]", SetLink1(_recordCount, pages, _pageSize, pageunit, "", 0, "ClassId=" + classid2 + "&q_prokey=" + HttpUtility.UrlEncode(UrlOper.GetString("q_prokey")) + "&q_proname=" + HttpUtility.UrlEncode(UrlOper.GetString("q_proname")) + "&q_type=" + HttpUtility.UrlEncode(UrlOper.GetString("q_type")) + "&q_proclassid=" + HttpUtility.UrlEncode(UrlOper.GetString("q_proclassid"))));
                                }
                                else
                                {
                                    pagechildcontent = StringHelper.GetReplace(pagechildcontent, "[#PageUrl]", Common.UrlStr(url, "Action=Page;pages=" + pages + ";q_prokey=" + HttpUtility.UrlEncode(UrlOper.GetString("q_prokey")) + ";q_proname=" + HttpUtility.UrlEncode(UrlOper.GetString("q_proname")) + ";q_type=" + HttpUtility.UrlEncode(UrlOper.GetString("q_type")) + ";q_proclassid=" + HttpUtility.UrlEncode(UrlOper.GetString("q_proclassid")), ""));
                                    pagechildcontent = StringHelper.GetReplace(pagechildcontent, "[#NextPage]", SetLink1(_recordCount, pages, _pageSize, pageunit, "", 0, "q_prokey=" + HttpUtility.UrlEncode(UrlOper.GetString("q_prokey")) + "&q_proname=" + HttpUtility.UrlEncode(UrlOper.GetString("q_proname")) + "&q_type=" + HttpUtility.UrlEncode(UrlOper.GetString("q_type")) + "&q_proclassid=" + HttpUtility.UrlEncode(UrlOper.GetString("q_proclassid"))));
                                }
                                break;
                            default:
                                if (classid2 != 0)
                                {
                                    pagechildcontent = StringHelper.GetReplace(pagechildcontent, "[#PageUrl]", Common.UrlStr(url, "Action=Page;ClassId=" + classid2 + ";pages=" + pages, ""));
                                    // Outside search mode only ClassId is carried in the page
                                    // links, and only when a class is in effect.
                                    pagechildcontent = StringHelper.GetReplace(pagechildcontent, "[#NextPage]", SetLink1(_recordCount, pages, _pageSize, pageunit, "", 0, "ClassId=" + classid2));
                                }
                                else
                                {
                                    pagechildcontent = StringHelper.GetReplace(pagechildcontent, "[#PageUrl]", Common.UrlStr(url, "Action=Page;pages=" + pages, ""));
                                    pagechildcontent = StringHelper.GetReplace(pagechildcontent, "[#NextPage]", SetLink1(_recordCount, pages, _pageSize, pageunit, "", 0, ""));
                                }
                                break;
                        }
                        // The filled navigation block goes after all items, once.
                        strcontent.Append(pagechildcontent);
                    }
                }
                #endregion
                return strcontent.ToString();
            }
            else
            {
                // Here the paging flag is parsed as a number; with it at 0 an empty page gets the
                // "no products" text wrapped for the layout, and otherwise the result is an empty
                // string.
                if (TypeCon.StrToInt(whetherpagination) == 0)
                {
                    #region 没有找到相应记录的提示
                    switch (listcontentlayout)
                    {
                        case 0: // 表格布局
                            // The message is wrapped in a table row and cell to match the table
                            // layout.
                            return "<tr><td>暂无相关产品</td></tr>";
                        case 1:
                            return "<li>暂无相关产品</li>";
                        case -1:
                        default:
                            return "暂无相关产品";
                    }
                    #endregion
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        #endregion

        #region 内容标签

        #region 招聘标签

        /// <summary>
        /// 招聘内容模板解析
        /// </summary>
        public string EnJobContent()
        {
            string resultcontent = this.Label_Inserted; // 标签内容赋值给变量，避免影响原模板内容的替换

            int id = 0;
            // The job comes only from the Id query value, 0 when that is absent.
            id = UrlOper.GetInt("Id", id);
            GALVATRA_EnJobs oensj = new GALVATRA_EnJobs();
            EnJobs enjobs = oensj.GetModel(id);
            if (enjobs != null)
            {
                #region 标签替换
                // The content placeholder is filled only when the label uses it, and its HTML is
                // removed with DelHtml.
                if (resultcontent.IndexOf("[#GALVATRA_Content]") > -1)  // 列点替换
                {
                    resultcontent = StringHelper.GetReplace(resultcontent, "[#GALVATRA_Content]", StringHelper.DelHtml(enjobs.JobContent)); // 属性替换
                }
                // Title and [#Name] both show the job position.
                resultcontent = StringHelper.GetReplace(resultcontent, "[#GALVATRA_Title]", enjobs.JobPosition);
                resultcontent = StringHelper.GetReplace(resultcontent, "[#Id]", enjobs.ID.ToString());
                resultcontent = StringHelper.GetReplace(resultcontent, "[#Date]", DTime.FormatDate(enjobs.AddDate.Value, 0));
                resultcontent = StringHelper.GetReplace(resultcontent, "[#Name]", enjobs.JobPosition);
                // The job number is written as plain text with no formatting.
                resultcontent = StringHelper.GetReplace(resultcontent, "[#JobNumber]", enjobs.JobNumber.ToString());
                #endregion
                return resultcontent;
            }
            else
            {
                // An unknown id gives an empty string, so the label leaves nothing in the page.
                return string.Empty;
            }
        }
        #endregion

        #region 企业标签
        /// <summary>
        /// 公司介绍内容模板解析
        /// </summary>	
        public string EnAboutContent()
        {
            string resultcontent = this.Label_Inserted; // 标签内容赋值给变量，避免影响原模板内容的替换

            string defaultid = GetParamValue("GALVATRA:DefaultID"); // 公司介绍ID
            string id = GetParamValue("GALVATRA:ID"); // 企业Id
            string contentcharacter = GetParamValue("GALVATRA:ContentCharacter"); // 内容字符数
            int aboutid = 0; // 修改条件后 公司介绍ID
            int contentc = 0;
            contentc = TypeCon.StrToInt(contentcharacter, contentc);
            // An ID of 0 reads the Id query value with DefaultID as fallback, -1 takes the
            // class-level LabelParse.Id, and any other value is used as given.
            if (TypeCon.StrToInt(id) == 0)
            {
                // 自动获取的Id
                aboutid = UrlOper.GetInt("Id", TypeCon.StrToInt(defaultid));
            }
            else
            {
                if (TypeCon.StrToInt(id) == -1)
                {
                    aboutid = LabelParse.Id; // 指定替换
                }
                else
                {
                    // 调用指定的Id
                    aboutid = TypeCon.StrToInt(id);
                }
            }
            GALVATRA_EnAbouts oens = new GALVATRA_EnAbouts();
            EnAbouts ensa = oens.GetModel(aboutid);
            if (ensa != null)
            {
                #region 标签替换	
                // ContentCharacter 0 keeps the full HTML content; a nonzero value strips the HTML
                // and then cuts it with FixLengthB.
                if (contentc == 0)
                {
                    resultcontent = StringHelper.GetReplace(resultcontent, "[#GALVATRA_Content]", ensa.EnContent); // 属性替换
                }
                else
                {
                    resultcontent = StringHelper.GetReplace(resultcontent, "[#GALVATRA_Content]", StringHelper.FixLengthB(contentc, StringHelper.NoHTML(ensa.EnContent))); // 属性替换
                }
                resultcontent = StringHelper.GetReplace(resultcontent, "[#GALVATRA_Title]", ensa.EnTitle);
                // The picture path is written as stored, and the hit count as a number.
                resultcontent = StringHelper.GetReplace(resultcontent, "[#Pic]", ensa.EnPicPath);
                resultcontent = StringHelper.GetReplace(resultcontent, "[#Hits]", ensa.EnHits.ToString());

                #endregion
                return resultcontent;
            }
            else
            {
                // No entry for the chosen id gives an empty string.
                return string.Empty;
            }
        }
        #endregion

        #endregion
    }
}
