/*
 * Renders the English product list tag. EnProList reads the tag's settings and builds a
 * MySoft.Data filter from the category, the recommended or new flag and, in search mode, the URL's
 * search terms. It loads one page of matching products and fills each one into the tag's template.
 * With a child template the products are laid out in rows of ShowColumns cells, and a short last
 * row is padded with empty cells; without one, each product gets its own copy of the whole
 * template. When pagination is on, a request carrying an Action value is first redirected, and a
 * pager block is appended once after the list.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Web;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Model;

namespace GALVATRA.TemplateAction
{
    /// <summary>
    /// 标签解析实现类
    /// </summary>
    public partial class LabelParse
    {
        protected int Param_Loop;//循环标签参数，Loop的值

        protected bool WhetherLoop;//是否存在循环

        protected EnumLabelType Param_LabelType;//当前标签类型

        /// <summary>
        /// Static, so this value is shared by every LabelParse instance and every request in the
        /// same application domain, not held per parse.
        /// </summary>
        public static int Id;//新闻Id
        public static int ClassId;//新闻分类Id

        /// <summary>
        /// 英文产品分类列表
        /// </summary>
        public string EnProList()
        {
            // Works on a local copy, so removing the page block below changes only this render and
            // leaves the Label_Inserted value untouched.
            string tmpLabel_Inserted = Label_Inserted;
            // The Label_Child* values read further down are used only after these two calls have
            // run.
            ParseLabelChild();
            ParseLabelChildPage();

            //获取参数
            string strShowType = GetParamValue("GALVATRA:ShowMode");                   //展示类型
            // DefaultClassID is used only when ClassID converts to 0 and the URL has no ClassId
            // value of its own.
            string strDefaultClassID = GetParamValue("GALVATRA:DefaultClassID");       //产品分类ID
            string strClassID = GetParamValue("GALVATRA:ClassID");                     //产品分类ID
            string strShowRows = GetParamValue("GALVATRA:ShowRows");                   //一次展示的行数
            string strShowColumns = GetParamValue("GALVATRA:ShowColumns");             //一次展示的列数
            string strNameCharacter = GetParamValue("GALVATRA:NameCharacter");         //标题字数
            string strEnShowType = GetParamValue("GALVATRA:ShowType");                 //展示类型
            // Pagination is on only when this is exactly "0". The empty-result branch at the end
            // instead tests the value converted by TypeCon.StrToInt.
            string strWhetherPagination = GetParamValue("GALVATRA:WhetherPagination"); //是否分页
            string strInfoName = GetParamValue("GALVATRA:InfoName");                   //最新资讯缓存名称
            string strPageUnit = GetParamValue("GALVATRA:PageUnit");                   //每页显示数量
            string strEnContentCharacter = GetParamValue("GALVATRA:ContentCharacter"); //正文字数
            string strEnFirstClass = GetParamValue("GALVATRA:FirstClass");             //第一个样式名称
            string strEnOtherClass = GetParamValue("GALVATRA:OtherClass");             //其余样式名称
            string strTempletLayout = GetParamValue("GALVATRA:TempletLayout");         //模板布局

            // The page block is appended once after the whole list. It is cut from the working
            // template here so it is not repeated for every product or row.
            if (Label_ChildPageContent.Length != 0)
            {
                tmpLabel_Inserted = StringHelper.GetReplace(tmpLabel_Inserted, Label_ChildPageContent, "");
            }
            #region 类型转换
            int intShowRows = 1;
            // Rows and columns both default to 1, so a bare tag shows a single product per page.
            intShowRows = TypeCon.StrToInt(strShowRows, intShowRows);
            int intShowColumns = 1;
            intShowColumns = TypeCon.StrToInt(strShowColumns, intShowColumns);
            // Without InfoName, the detail links built for [#Url] point at the "ProInfo" page.
            if (Utils.StrIsNullOrEmpty(strInfoName))
            {
                strInfoName = "ProInfo";
            }
            int intClassId = 0;
            // A fixed ClassID takes precedence. For example, with ClassID "0" and ?ClassId=7 in
            // the URL, the list uses 7; with no URL value it falls back to DefaultClassID.
            if (TypeCon.StrToInt(strClassID) == 0)
            {
                intClassId = UrlOper.GetInt("ClassId", TypeCon.StrToInt(strDefaultClassID));
            }
            else
            {
                intClassId = TypeCon.StrToInt(strClassID);
            }

            // ShowType 2 keeps only recommended products and 3 keeps only new ones; 1 and any
            // other value add no flag filter.
            int intEnShowType = 1;
            intEnShowType = TypeCon.StrToInt(strEnShowType, intEnShowType);
            // intPages stays 1 unless pagination is on, so an unpaginated list always shows the
            // first page.
            int intPages = 1;
            string strUrlName = UrlOper.GetUrlName();

            //是否启用分页
            if (strWhetherPagination == "0")
            {
                // "page" is the number a pager submits together with Action, while "pages" is the
                // page that is actually rendered.
                int intPage = UrlOper.GetInt("page", 1);
                intPages = UrlOper.GetInt("pages", intPages);
                string strActions = UrlOper.GetString("Action");
                // Any Action value makes the request redirect to the list URL with "page" copied
                // into "pages". Response.Redirect with one argument ends the ASP.NET request, so
                // nothing below runs on that request.
                if (!Utils.StrIsNullOrEmpty(strActions))
                {
                    //搜索、跳页
                    switch (strShowType)
                    {
                        // Search mode carries the four search terms, URL-encoded by
                        // EnProQueryValue, so the redirected page still applies the same filters.
                        case "4"://搜索
                            if (intClassId == 0)
                            {
                                HttpContext.Current.Response.Redirect(Common.UrlStr(strUrlName, "pages=" + intPage + ";q_prokey=" + EnProQueryValue("q_prokey") + ";q_proname=" + EnProQueryValue("q_proname") + ";q_type=" + EnProQueryValue("q_type") + ";q_proclassid=" + EnProQueryValue("q_proclassid") + "", "En/"));
                            }
                            else
                            {
                                HttpContext.Current.Response.Redirect(Common.UrlStr(strUrlName, "ClassId=" + intClassId + ";pages=" + intPage + ";q_prokey=" + EnProQueryValue("q_prokey") + ";q_proname=" + EnProQueryValue("q_proname") + ";q_type=" + EnProQueryValue("q_type") + ";q_proclassid=" + EnProQueryValue("q_proclassid") + "", "En/"));
                            }
                            break;
                        default:
                            if (intClassId == 0)
                            {
                                // With no category, only the page number is carried into the
                                // redirect.
                                HttpContext.Current.Response.Redirect(Common.UrlStr(strUrlName, "pages=" + intPage + "", "En/"));
                            }
                            else
                            {
                                HttpContext.Current.Response.Redirect(Common.UrlStr(strUrlName, "ClassId=" + intClassId + ";pages=" + intPage + "", "En/"));
                            }
                            break;
                    }
                }
            }
            #endregion
            // The layout defaults to -1. That value adds no padding cells and makes an empty
            // result render as an empty string.
            int intLayouts = -1;
            intLayouts = TypeCon.StrToInt(strTempletLayout, intLayouts);
            StringBuilder templeteSB = new StringBuilder();
            StringBuilder htmlElementSB = new StringBuilder();
            int intCount = 0;
            int Side_Out = 0;//配列出力用の行数の管理

            // The page size is rows times columns. For example, 3 rows and 4 columns give 12
            // products per page.
            Side_Out = intShowRows * intShowColumns;

            //数据读取
            MySoft.Data.WhereClip expWhereClip = MySoft.Data.WhereClip.All;
            MySoft.Data.OrderByClip expOrderByClip = MySoft.Data.OrderByClip.Default;
            GALVATRA.Model.EnProClass modelEnProClass = null;
            // For a known category, products whose class path contains that category's path are
            // kept, which can include products filed under subcategories of it.
            if (intClassId != 0)
            {
                modelEnProClass = new PRINOFEN.Web.GALVATRA_EnProClass().GetModel(intClassId);
                if (modelEnProClass != null)
                {
                    expWhereClip = expWhereClip && EnProducts._.EnProClassPath.Contains(modelEnProClass.EnClassPath);
                }
            }
            // Products are ordered by their sort order ascending, and ties are broken by newest ID
            // first.
            expOrderByClip = EnProducts._.EnProSortOrder.Asc && EnProducts._.ID.Desc;
            if (intEnShowType == 2)
            {
                expWhereClip = expWhereClip && EnProducts._.EnProIsRec == 1;
            }
            else if (intEnShowType == 3)
            {
                expWhereClip = expWhereClip && EnProducts._.EnProIsNew == 1;
            }
            switch (strShowType)
            {
                case "3"://随机
                    // ShowMode 3 keeps only products that have an index picture or a big picture.
                    // Bracket wraps the OR so it stays grouped when ANDed with the other
                    // conditions.
                    expWhereClip = expWhereClip && MySoft.Data.WhereClip.Bracket(EnProducts._.EnProIndexPic != string.Empty || EnProducts._.EnProBigPic != string.Empty);
                    break;
                case "4"://搜索
                    // Each search term is passed through DataSecurity.InputTexts and then checked
                    // again, because the cleaned value may come back empty and is then ignored.
                    string Keywords1 = UrlOper.GetString("q_prokey");
                    if (!Utils.StrIsNullOrEmpty(Keywords1))
                    {
                        string Keys1 = DataSecurity.InputTexts(Keywords1);
                        if (!Utils.StrIsNullOrEmpty(Keys1))
                        {
                            // The keyword may match in any of three fields: the short name, the
                            // content or the keyword field.
                            expWhereClip = expWhereClip && (EnProducts._.EnProShortName.Contains(Keys1) || EnProducts._.EnProContent.Contains(Keys1) || EnProducts._.EnProKey.Contains(Keys1));
                        }
                    }
                    string Keywords2 = UrlOper.GetString("q_proname");
                    if (!Utils.StrIsNullOrEmpty(Keywords2))
                    {
                        Keywords2 = DataSecurity.InputTexts(Keywords2);
                        if (!Utils.StrIsNullOrEmpty(Keywords2))
                        {
                            expWhereClip = expWhereClip && EnProducts._.EnProShortName.Contains(Keywords2);
                        }
                    }
                    string intInfoType1 = UrlOper.GetString("q_proclassid");
                    if (!Utils.StrIsNullOrEmpty(intInfoType1))
                    {
                        // Only a positive class id is used. This filter is ANDed with any category
                        // filter above, so a product must satisfy both.
                        if (TypeCon.StrToInt(intInfoType1) > 0)
                        {
                            modelEnProClass = new PRINOFEN.Web.GALVATRA_EnProClass().GetModel(TypeCon.StrToInt(intInfoType1));
                            if (modelEnProClass != null)
                            {
                                string strInfoClassPath = modelEnProClass.EnClassPath;
                                expWhereClip = expWhereClip && EnProducts._.EnProClassPath.Contains(strInfoClassPath);
                            }
                        }
                    }
                    break;
            }

            // The total number of matches is counted separately from the page fetch. It feeds the
            // pager, while the list below holds at most Side_Out products.
            intCount = DbSession.Default.Count<GALVATRA.Model.EnProducts>(expWhereClip);
            SourceList<EnProducts> proList = new SourceList<EnProducts>();
            // Fetches page intPages with Side_Out rows per page. For example, page 2 with a size
            // of 12 returns the 13th to 24th products in the order set above.
            proList = DbSession.Default.From<EnProducts>()
                .Where(expWhereClip)
                .OrderBy(expOrderByClip)
                .ToListPage(Side_Out, intPages).DataSource as SourceList<EnProducts>;

            #region 循环出数据
            // intSidec is a running 1-based position across the whole page in every branch.
            // intSider is the number of complete rows; for example, 10 products in 4 columns give
            // 2.
            int intSidec = 0;
            int intSider = proList.Count / intShowColumns;
            // Without a child template, each product is rendered into a full copy of the label
            // template and no row grouping is done.
            if (Label_ChildInserted.Length == 0)
            {
                foreach (EnProducts model in proList)
                {
                    EnProducts info = model;
                    intSidec++;
                    string newInserted = "";
                    newInserted = tmpLabel_Inserted;
                    // Only the first product on the page receives the first style; all later ones
                    // receive the other style.
                    if (intSidec == 1)
                    {
                        newInserted = MenuClassReplace(newInserted, strEnFirstClass); //首选样式
                    }
                    else
                    {
                        newInserted = MenuClassReplace(newInserted, strEnOtherClass); //其余样式
                    }
                    // [#Num] is 1-based and [#Numjs] is 0-based, so the third product renders 3
                    // and 2.
                    newInserted = StringHelper.GetReplace(newInserted, "[#Num]", intSidec.ToString());
                    newInserted = StringHelper.GetReplace(newInserted, "[#Numjs]", Convert.ToString(intSidec - 1));
                    // Every product needs an add date, since .Value on an empty nullable throws an
                    // InvalidOperationException.
                    newInserted = StringHelper.GetReplace(newInserted, "[#Date]", DTime.FormatDate(info.EnProAddDate.Value, 0));
                    // The detail link targets the InfoName page under En/ and passes the product's
                    // Id.
                    newInserted = StringHelper.GetReplace(newInserted, "[#Url]", Common.UrlStr(strInfoName, "Id=" + info.ID + "", "En/"));
                    // In ShowMode 3, the index picture is applied first. This way it fills the
                    // photo placeholders before the big and small picture replacements that
                    // follow.
                    if (strShowType == "3")
                    {
                        if (!Utils.StrIsNullOrEmpty(info.EnProIndexPic))
                        {
                            newInserted = StringHelper.GetReplace(newInserted, "[#PhotoB]", GetPhoto(info.EnProIndexPic, 1));
                            newInserted = StringHelper.GetReplace(newInserted, "[#PhotoS]", GetPhoto(info.EnProIndexPic, 2));
                        }
                    }
                    newInserted = StringHelper.GetReplace(newInserted, "[#PhotoB]", GetPhoto(info.EnProBigPic, 1));
                    newInserted = StringHelper.GetReplace(newInserted, "[#PhotoS]", GetPhoto(info.EnProSmallPic, 2));
                    // Prices are printed with two decimals, so 12.5 renders as "12.50".
                    newInserted = StringHelper.GetReplace(newInserted, "[#Price]", TypeCon.CDecimal(info.EnProPrice).ToString("f2"));
                    newInserted = StringHelper.GetReplace(newInserted, "[#PPrice]", TypeCon.CDecimal(info.EnProPPice).ToString("f2"));
                    // The class name is fetched with a separate GetModel call for every product
                    // rendered.
                    newInserted = StringHelper.GetReplace(newInserted, "[#ClassName]", new PRINOFEN.Web.GALVATRA_EnProClass().GetModel(info.EnProClassId).EnClassName);
                    // A NameCharacter of 0 or a non-numeric value prints the full short name;
                    // otherwise the name is cut by FixLengthB to that many characters.
                    if (TypeCon.StrToInt(strNameCharacter) == 0)
                    {
                        newInserted = StringHelper.GetReplace(newInserted, "[#Name]", info.EnProShortName);
                    }
                    else
                    {
                        newInserted = StringHelper.GetReplace(newInserted, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(strNameCharacter), info.EnProShortName));
                    }
                    // The summary is trimmed by subStringHTML with a "..." suffix only when
                    // ContentCharacter is positive; otherwise it is printed in full.
                    if (TypeCon.StrToInt(strEnContentCharacter) > 0)
                    {
                        newInserted = StringHelper.GetReplace(newInserted, "[#ProJJ]", StringHelper.subStringHTML(info.EnProJianJie, TypeCon.StrToInt(strEnContentCharacter), "..."));
                    }
                    else
                    {
                        newInserted = StringHelper.GetReplace(newInserted, "[#ProJJ]", info.EnProJianJie);
                    }
                    // The content always has its HTML stripped by NoHTML. It is shortened only
                    // when ContentCharacter is non-zero.
                    if (TypeCon.StrToInt(strEnContentCharacter) == 0)
                    {
                        newInserted = StringHelper.GetReplace(newInserted, "[#Content]", StringHelper.NoHTML(info.EnProContent));
                    }
                    else
                    {
                        newInserted = StringHelper.GetReplace(newInserted, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(strEnContentCharacter), StringHelper.NoHTML(info.EnProContent)));
                    }
                    htmlElementSB.Append(newInserted);
                }
                // [#Count] is the number of products on this page, not the total. For example, a
                // last page holding 5 of 29 matches renders 5.
                htmlElementSB.Replace("[#Count]", proList.Count.ToString());
            }
            else
            {
                //Table
                for (int y = 0; y < intSider; y++)
                {
                    string strElementinsert = "";
                    StringBuilder contentSb = new StringBuilder();
                    // Takes the cells for row y. For example, with 4 columns, row 1 covers list
                    // positions 4 to 7.
                    List<EnProducts> proListNew = proList.GetRange(y * intShowColumns, intShowColumns);
                    foreach (EnProducts model in proListNew)
                    {
                        EnProducts info = model;
                        intSidec++;
                        string newInserted = "";
                        // Each product fills the child (cell) template, not the whole label
                        // template.
                        newInserted = Label_ChildInserted;
                        if (intSidec == 1)
                        {
                            newInserted = MenuClassReplace(newInserted, strEnFirstClass); //首选样式
                        }
                        else
                        {
                            newInserted = MenuClassReplace(newInserted, strEnOtherClass); //其余样式
                        }
                        newInserted = StringHelper.GetReplace(newInserted, "[#Num]", intSidec.ToString());
                        newInserted = StringHelper.GetReplace(newInserted, "[#Numjs]", Convert.ToString(intSidec - 1));
                        newInserted = StringHelper.GetReplace(newInserted, "[#Date]", DTime.FormatDate(info.EnProAddDate.Value, 0));
                        newInserted = StringHelper.GetReplace(newInserted, "[#Url]", Common.UrlStr(strInfoName, "Id=" + info.ID + "", "En/"));
                        if (strShowType == "3")
                        {
                            if (!Utils.StrIsNullOrEmpty(info.EnProIndexPic))
                            {
                                newInserted = StringHelper.GetReplace(newInserted, "[#PhotoB]", GetPhoto(info.EnProIndexPic, 1));
                                newInserted = StringHelper.GetReplace(newInserted, "[#PhotoS]", GetPhoto(info.EnProIndexPic, 2));
                            }
                        }
                        newInserted = StringHelper.GetReplace(newInserted, "[#PhotoB]", GetPhoto(info.EnProBigPic, 1));
                        newInserted = StringHelper.GetReplace(newInserted, "[#PhotoS]", GetPhoto(info.EnProSmallPic, 2));
                        newInserted = StringHelper.GetReplace(newInserted, "[#Price]", TypeCon.CDecimal(info.EnProPrice).ToString("f2"));
                        newInserted = StringHelper.GetReplace(newInserted, "[#PPrice]", TypeCon.CDecimal(info.EnProPPice).ToString("f2"));
                        newInserted = StringHelper.GetReplace(newInserted, "[#ClassName]", new PRINOFEN.Web.GALVATRA_EnProClass().GetModel(info.EnProClassId).EnClassName);
                        if (TypeCon.StrToInt(strNameCharacter) == 0)
                        {
                            newInserted = StringHelper.GetReplace(newInserted, "[#Name]", info.EnProShortName);
                        }
                        else
                        {
                            newInserted = StringHelper.GetReplace(newInserted, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(strNameCharacter), info.EnProShortName));
                        }
                        if (TypeCon.StrToInt(strEnContentCharacter) > 0)
                        {
                            newInserted = StringHelper.GetReplace(newInserted, "[#ProJJ]", StringHelper.subStringHTML(info.EnProJianJie, TypeCon.StrToInt(strEnContentCharacter), "..."));
                        }
                        else
                        {
                            newInserted = StringHelper.GetReplace(newInserted, "[#ProJJ]", info.EnProJianJie);
                        }
                        if (TypeCon.StrToInt(strEnContentCharacter) == 0)
                        {
                            newInserted = StringHelper.GetReplace(newInserted, "[#Content]", StringHelper.NoHTML(info.EnProContent));
                        }
                        else
                        {
                            newInserted = StringHelper.GetReplace(newInserted, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(strEnContentCharacter), StringHelper.NoHTML(info.EnProContent)));
                        }
                        contentSb.Append(newInserted);
                    }

                    // Each row is a copy of the label template in which the child content is
                    // replaced by this row's concatenated cells.
                    strElementinsert = tmpLabel_Inserted;
                    strElementinsert = StringHelper.GetReplace(strElementinsert, Label_ChildContent, contentSb.ToString());
                    templeteSB.Append(strElementinsert);
                }

                // This handles a final short row when the page size is not a whole number of rows.
                if (proList.Count > intSider * intShowColumns)//配列の残り部分の出力
                {
                    string strElementinsert = "";
                    StringBuilder contentSb = new StringBuilder();
                    // Takes the leftover products. For example, 10 products in 4 columns leave
                    // positions 8 and 9.
                    List<EnProducts> proListNew = proList.GetRange(intSider * intShowColumns, proList.Count - (intSider * intShowColumns));
                    foreach (EnProducts model in proListNew)
                    {
                        EnProducts info = model;
                        intSidec++;
                        string newInserted = "";
                        newInserted = Label_ChildInserted;
                        if (intSidec == 1)
                        {
                            newInserted = MenuClassReplace(newInserted, strEnFirstClass); //首选样式
                        }
                        else
                        {
                            newInserted = MenuClassReplace(newInserted, strEnOtherClass); //其余样式
                        }
                        newInserted = StringHelper.GetReplace(newInserted, "[#Num]", intSidec.ToString());
                        newInserted = StringHelper.GetReplace(newInserted, "[#Numjs]", Convert.ToString(intSidec - 1));
                        newInserted = StringHelper.GetReplace(newInserted, "[#Date]", DTime.FormatDate(info.EnProAddDate.Value, 0));
                        newInserted = StringHelper.GetReplace(newInserted, "[#Url]", Common.UrlStr(strInfoName, "Id=" + info.ID + "", "En/"));
                        if (strShowType == "3")
                        {
                            if (!Utils.StrIsNullOrEmpty(info.EnProIndexPic))
                            {
                                newInserted = StringHelper.GetReplace(newInserted, "[#PhotoB]", GetPhoto(info.EnProIndexPic, 1));
                                newInserted = StringHelper.GetReplace(newInserted, "[#PhotoS]", GetPhoto(info.EnProIndexPic, 2));
                            }
                        }
                        newInserted = StringHelper.GetReplace(newInserted, "[#PhotoB]", GetPhoto(info.EnProBigPic, 1));
                        newInserted = StringHelper.GetReplace(newInserted, "[#PhotoS]", GetPhoto(info.EnProSmallPic, 2));
                        newInserted = StringHelper.GetReplace(newInserted, "[#Price]", TypeCon.CDecimal(info.EnProPrice).ToString("f2"));
                        newInserted = StringHelper.GetReplace(newInserted, "[#PPrice]", TypeCon.CDecimal(info.EnProPPice).ToString("f2"));
                        newInserted = StringHelper.GetReplace(newInserted, "[#ClassName]", new PRINOFEN.Web.GALVATRA_EnProClass().GetModel(info.EnProClassId).EnClassName);
                        if (TypeCon.StrToInt(strNameCharacter) == 0)
                        {
                            newInserted = StringHelper.GetReplace(newInserted, "[#Name]", info.EnProShortName);
                        }
                        else
                        {
                            newInserted = StringHelper.GetReplace(newInserted, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(strNameCharacter), info.EnProShortName));
                        }
                        if (TypeCon.StrToInt(strEnContentCharacter) > 0)
                        {
                            newInserted = StringHelper.GetReplace(newInserted, "[#ProJJ]", StringHelper.subStringHTML(info.EnProJianJie, TypeCon.StrToInt(strEnContentCharacter), "..."));
                        }
                        else
                        {
                            newInserted = StringHelper.GetReplace(newInserted, "[#ProJJ]", info.EnProJianJie);
                        }
                        if (TypeCon.StrToInt(strEnContentCharacter) == 0)
                        {
                            newInserted = StringHelper.GetReplace(newInserted, "[#Content]", StringHelper.NoHTML(info.EnProContent));
                        }
                        else
                        {
                            newInserted = StringHelper.GetReplace(newInserted, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(strEnContentCharacter), StringHelper.NoHTML(info.EnProContent)));
                        }
                        contentSb.Append(newInserted);
                    }

                    // Pads the short row out to a full row. For example, 10 products in 4 columns
                    // need (2+1)*4-10 = 2 empty cells.
                    for (int i = 0; i < ((intSider + 1) * intShowColumns) - proList.Count; i++)//補充模版
                    {
                        switch (intLayouts)
                        {
                            case 0://Table
                                // Layout 0 pads with table cells and layout 1 pads with list
                                // items. Any other layout leaves the row short.
                                contentSb.Append("<td></td>");
                                break;
                            case 1://Dl
                                contentSb.Append("<li></li>");
                                break;
                            default:
                                break;
                        }
                    }

                    // The padded last row is wrapped in the label template the same way as the
                    // full rows.
                    strElementinsert = tmpLabel_Inserted;
                    strElementinsert = StringHelper.GetReplace(strElementinsert, Label_ChildContent, contentSb.ToString());
                    templeteSB.Append(strElementinsert);
                }
            }
            // Fills [#Count] for the row layout; the flat layout's builder was already filled
            // above.
            templeteSB.Replace("[#Count]", proList.Count.ToString());
            #endregion
            #region 分页

            // Only one branch above wrote output. The row-layout builder is chosen when it has
            // content, and otherwise the flat builder is used.
            if (!Utils.StrIsNullOrEmpty(templeteSB.ToString()) || !Utils.StrIsNullOrEmpty(htmlElementSB.ToString()))
            {
                StringBuilder listRetSB = new StringBuilder();
                // These assignments share the builder object itself, so the pager appended below
                // lands in the chosen builder.
                listRetSB = htmlElementSB;
                if (!Utils.StrIsNullOrEmpty(templeteSB.ToString()))
                    listRetSB = templeteSB;
                if (strWhetherPagination == "0")
                {
                    if (Label_ChildPageContent.Length != 0)//说明是有子标签的
                    {
                        // The pager comes from the page child template. It is filled once and
                        // added after the last row or product.
                        string strReplace = Label_ChildPageInserted;
                        switch (strShowType)
                        {
                            case "4"://搜索
                                if (intClassId != 0)
                                {
                                    // [#PageUrl] carries Action=Page. A request made from it takes
                                    // the redirect branch above, which copies "page" into "pages".
                                    strReplace = StringHelper.GetReplace(strReplace, "[#PageUrl]", Common.UrlStr(strUrlName, "Action=Page;ClassId=" + intClassId + ";pages=" + intPages + ";q_prokey=" + EnProQueryValue("q_prokey") + ";q_proname=" + EnProQueryValue("q_proname") + ";q_type=" + EnProQueryValue("q_type") + ";q_proclassid=" + EnProQueryValue("q_proclassid") + "", "En/"));
                                    // SetLink1 receives the total match count, the current page,
                                    // the page size and PageUnit. Its extra query string joins
                                    // terms with "&", while the UrlStr calls use ";".
                                    strReplace = StringHelper.GetReplace(strReplace, "[#NextPage]", SetLink1(intCount, intPages, Side_Out, strPageUnit, "", 1, "ClassId=" + intClassId + "&q_prokey=" + EnProQueryValue("q_prokey") + "&q_proname=" + EnProQueryValue("q_proname") + "&q_type=" + EnProQueryValue("q_type") + "&q_proclassid=" + EnProQueryValue("q_proclassid")));
                                }
                                else
                                {
                                    strReplace = StringHelper.GetReplace(strReplace, "[#PageUrl]", Common.UrlStr(strUrlName, "Action=Page;pages=" + intPages + ";q_prokey=" + EnProQueryValue("q_prokey") + ";q_proname=" + EnProQueryValue("q_proname") + ";q_type=" + EnProQueryValue("q_type") + ";q_proclassid=" + EnProQueryValue("q_proclassid") + "", "En/"));
                                    strReplace = StringHelper.GetReplace(strReplace, "[#NextPage]", SetLink1(intCount, intPages, Side_Out, strPageUnit, "", 1, "q_prokey=" + EnProQueryValue("q_prokey") + "&q_proname=" + EnProQueryValue("q_proname") + "&q_type=" + EnProQueryValue("q_type") + "&q_proclassid=" + EnProQueryValue("q_proclassid")));
                                }
                                break;
                            default:
                                if (intClassId != 0)
                                {
                                    strReplace = StringHelper.GetReplace(strReplace, "[#PageUrl]", Common.UrlStr(strUrlName, "Action=Page;ClassId=" + intClassId + ";pages=" + intPages + "", "En/"));
                                    // With a category, only the ClassId is passed as extra query
                                    // for the pager links.
                                    strReplace = StringHelper.GetReplace(strReplace, "[#NextPage]", SetLink1(intCount, intPages, Side_Out, strPageUnit, "", 1, ""+
                                        "ClassId=" + intClassId));
                                }
                                else
                                {
                                    strReplace = StringHelper.GetReplace(strReplace, "[#PageUrl]", Common.UrlStr(strUrlName, "Action=Page;pages=" + intPages + "", "En/"));
                                    // With neither category nor search, the pager links get no
                                    // extra query.
                                    strReplace = StringHelper.GetReplace(strReplace, "[#NextPage]", SetLink1(intCount, intPages, Side_Out, strPageUnit, "", 1, ""));
                                }
                                break;
                        }
                        // Appending here adds the pager after the list in the builder returned
                        // below.
                        listRetSB.Append(strReplace);
                    }

                    return listRetSB.ToString();
                }
                else
                {
                    return listRetSB.ToString();
                }
            }
            else
            {
                // With no products, a paginated tag shows a "No related products" row suited to
                // the layout; otherwise nothing is rendered.
                if (TypeCon.StrToInt(strWhetherPagination) == 0)
                {
                    switch (intLayouts)
                    {
                        case 0://Table
                            return "<tr><td>No related products</td></tr>";
                        case 1://Dl
                            return "<li>No related products</li>";
                        default:
                            return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            #endregion
        }

        /// <summary>
        /// 取查询参数并进行URL编码
        /// </summary>
        private static string EnProQueryValue(string name)
        {
            // Encodes the raw query value so spaces, ";", "&" and "=" in search terms cannot split
            // the parameter strings that the redirect and pager URLs are built from.
            return HttpUtility.UrlEncode(UrlOper.GetString(name));
        }
    }
}
