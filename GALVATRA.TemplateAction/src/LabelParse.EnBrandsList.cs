/*
 * Renders label templates into HTML by replacing [#...] placeholders in Label_Inserted with data:
 * a brand list, a friend-link list, a map snippet and a product search form. EnBrandsList and
 * FriendLink follow the same path. They call ParseLabelChild and ParseLabelChildPage first, read
 * their GALVATRA: parameters, fetch one page of records and render them either as a flat list or
 * as a grid whose rows each hold ShowColumns items. They then append a pager built by SetLink1
 * when pagination is on. MapContent and EnSearch only substitute fixed values or form controls
 * into the template.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using GALVATRA.Common;

using MySoft.Data;
using PRINOFEN.Web;
using GALVATRA.Model;
using System.Xml.XPath;
using System.Linq;
using GALVATRA.Pager;

namespace GALVATRA.TemplateAction
{
    /// <summary>
    /// 标签分析处理
    /// </summary>
    public partial class LabelParse
    {
        
        #region 品牌类标签

        /// <summary>
        /// 品牌列表标签
        /// </summary>
        public string EnBrandsList()
        {
            // Brand list label. The template is copied before the two parse calls, and every
            // Label_Child* field read further down is read after those calls, so they must stay
            // first.
            string tempStr = Label_Inserted;
            ParseLabelChild();
            ParseLabelChildPage();
            // All parameters arrive as strings and are converted where they are used, so missing
            // or non-numeric values fall back to the defaults passed to TypeCon.StrToInt.
            string defaultClassID = GetParamValue("GALVATRA:DefaultClassID");
            string classID = GetParamValue("GALVATRA:ClassID");
            string showRows = GetParamValue("GALVATRA:ShowRows");          
            string showColumns = GetParamValue("GALVATRA:ShowColumns");           
            string nameCharacter = GetParamValue("GALVATRA:NameCharacter");
            string showType = GetParamValue("GALVATRA:ShowType");
            string whetherPagination = GetParamValue("GALVATRA:WhetherPagination");
            string pageUnit = GetParamValue("GALVATRA:PageUnit");
            string contentCharacter = GetParamValue("GALVATRA:ContentCharacter");
            string templetLayout = GetParamValue("GALVATRA:TempletLayout");          

            //移除分页标签
            if (this.Label_ChildPageContent.Length != 0)
                tempStr = StringHelper.GetReplace(tempStr, this.Label_ChildPageContent, "");
            
            // ShowRows and ShowColumns both fall back to 1; their product becomes the page size.
            int _showRows = 1; _showRows = TypeCon.StrToInt(showRows, _showRows);
            int _showColumns = 1; _showColumns = TypeCon.StrToInt(showColumns, _showColumns);
            int _classId = 0;
            // A nonzero ClassID fixed in the label wins; otherwise the category comes from the
            // URL's ClassId, and DefaultClassID is used when the URL has none.
            if (TypeCon.StrToInt(classID) == 0)
            {
                _classId = UrlOper.GetInt("ClassId", TypeCon.StrToInt(defaultClassID));
            }
            else
            {
                _classId = TypeCon.StrToInt(classID);
            }
            int _showType = 1; _showType = TypeCon.StrToInt(showType, _showType);

            // _pages stays 1 unless pagination is on, so a non-paginated label always shows the
            // first page.
            int _pages = 1;
            string UrlAddress = UrlOper.GetUrlName();
            // Pagination is on only when WhetherPagination is exactly the string "0".
            if (whetherPagination == "0")
            {
                // A request that carries an Action parameter is redirected to the bare page URL,
                // with its "page" value moved into "pages" and the ClassId kept. For example,
                // page=3 with ClassId 7 becomes ClassId=7;pages=3. The one-argument
                // Response.Redirect ends the response, so nothing below runs for that request.
                int _currentPage = UrlOper.GetInt("page", 1);
                _pages = UrlOper.GetInt("pages", _pages);
                string tAction = UrlOper.GetString("Action");
                if (!Utils.StrIsNullOrEmpty(tAction))
                {
                    if (_classId == 0)
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(UrlAddress, "pages=" + _currentPage, ""));
                    }
                    else
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(UrlAddress, "ClassId=" + _classId + ";pages=" + _currentPage, ""));
                    }
                }
            }

            // The default of -1 matches neither layout value, so the last grid row gets no padding
            // cells unless TempletLayout is 0 or 1.
            int _templetLayout = -1; _templetLayout = TypeCon.StrToInt(templetLayout, _templetLayout);
            StringBuilder builder = new StringBuilder();
            StringBuilder builderList = new StringBuilder();
            //构造查询
            EnBrandClass cls = null;

            int count = 0;


            int pagesize = 0; 

            // For example, 3 rows and 4 columns give 12 brands per page.
            pagesize = _showRows * _showColumns;
            var where = WhereClip.All;
            // With a category chosen, brands are kept only if their BClasspath contains the
            // category's ClassPath, which also keeps brands filed under sub-paths. If GetModel
            // finds no category, no filter is added and all brands are listed.
            if (_classId != 0)
            {
                cls = new GALVATRA_EnBrandClass().GetModel(_classId);
                if (cls != null)
                {
                    where = where && EnBrand._.BClasspath.Contains(cls.ClassPath);
                }
            }

            var order = OrderByClip.Default;

            // Only ShowType 1 sorts newest first by ID; every other value keeps
            // OrderByClip.Default.
            switch (_showType)
            {
                case 1:
                    order = EnBrand._.ID.Desc;
                    break;
            }
 
            // The count covers every matching brand and feeds the pager, while ilist holds only
            // the requested page.
            count = DbSession.Default.Count<EnBrand>(where);
            var ilist = DbSession.Default.From<EnBrand>().Where(where).OrderBy(order).ToListPage(pagesize, _pages).DataSource as SourceList<EnBrand>;
            int i = 0;
            


            // Integer division counts only the full rows: 10 brands in 4 columns give 2 full rows
            // and 2 brands left over.
            int rows = ilist.Count / _showColumns;
            // With no child template, the whole label template is repeated once per brand into
            // builderList.
            if (this.Label_ChildInserted.Length == 0)
            {
                foreach (EnBrand model in ilist)
                {
                    i++;
                    string _tempStr = "";
                    _tempStr = tempStr;
                    // [#Num] is 1-based and [#Numjs] 0-based. The "[#Num]" pattern includes its
                    // closing bracket, so replacing it first leaves "[#Numjs]" intact.
                    _tempStr = StringHelper.GetReplace(_tempStr, "[#Num]", i.ToString());
                    _tempStr = StringHelper.GetReplace(_tempStr, "[#Numjs]", (i - 1).ToString());
                    // AddDate is read through .Value, so each brand is expected to have a date;
                    // the link goes to the BrandInfo page with the brand's ID.
                    _tempStr = StringHelper.GetReplace(_tempStr, "[#Date]", DTime.FormatDate(model.AddDate.Value, 0));
                    _tempStr = StringHelper.GetReplace(_tempStr, "[#Url]", Common.UrlStr("BrandInfo", "Id=" + model.ID, ""));
                    _tempStr = StringHelper.GetReplace(_tempStr, "[#PhotoB]", GetPhoto(model.BPhotoUrl, 1));
                    _tempStr = StringHelper.GetReplace(_tempStr, "[#PhotoS]", GetPhoto(model.BPhotoSmallUrl, 2));
                    // NameCharacter 0 inserts the full name; any other number truncates it to that
                    // length through FixLengthB.
                    if (TypeCon.StrToInt(nameCharacter) == 0)
                    {
                        _tempStr = StringHelper.GetReplace(_tempStr, "[#Name]", model.BName);
                    }
                    else
                    {
                        _tempStr = StringHelper.GetReplace(_tempStr, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(nameCharacter), model.BName));
                    }
                    // HTML is stripped from the content before any truncation, so ContentCharacter
                    // limits the visible text only.
                    if (TypeCon.StrToInt(contentCharacter) == 0)
                    {
                        _tempStr = StringHelper.GetReplace(_tempStr, "[#Content]", GALVATRA.Common.StringHelper.NoHTML(model.BContent));
                    }
                    else
                    {
                        _tempStr = StringHelper.GetReplace(_tempStr, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(contentCharacter), GALVATRA.Common.StringHelper.NoHTML(model.BContent)));
                    }
                    builderList.Append(_tempStr);
                }
            }
            else
            {
                // Grid mode. Each full row renders the child template once per brand, and the
                // outer template wraps the row.
                for (int j = 0; j < rows; j++)
                {
                    string _tempStr = "";
                    StringBuilder _tempBuilder = new StringBuilder();
                    // Row j takes ShowColumns items starting at j * ShowColumns; with 4 columns,
                    // row 1 takes items 4 to 7.
                    var tempList = ilist.GetRange(j * _showColumns, _showColumns);
                    foreach (EnBrand model in tempList)
                    {
                        // The counter runs on across rows, so [#Num] numbers brands through the
                        // whole page, not within a row.
                        i++;
                        string _tempStr1 = "";
                        _tempStr1 = Label_ChildInserted;
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Num]", i.ToString());
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Numjs]", (i - 1).ToString());
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Date]", DTime.FormatDate(model.AddDate.Value, 0));
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Url]", Common.UrlStr("BrandInfo", "Id=" + model.ID, ""));
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#PhotoB]", GetPhoto(model.BPhotoUrl, 1));
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#PhotoS]", GetPhoto(model.BPhotoSmallUrl, 2));
                        if (TypeCon.StrToInt(nameCharacter) == 0)
                        {
                            _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Name]", model.BName);
                        }
                        else
                        {
                            _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(nameCharacter), model.BName));
                        }
                        if (TypeCon.StrToInt(contentCharacter) == 0)
                        {
                            _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Content]", GALVATRA.Common.StringHelper.NoHTML(model.BContent));
                        }
                        else
                        {
                            _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(contentCharacter), GALVATRA.Common.StringHelper.NoHTML(model.BContent)));
                        }
                        _tempBuilder.Append(_tempStr1);
                    }
                    _tempStr = tempStr;
                    // The row's items replace the child block inside the outer template, so the
                    // outer markup is repeated once per row.
                    _tempStr = StringHelper.GetReplace(_tempStr, this.Label_ChildContent, _tempBuilder.ToString());
                    builder.Append(_tempStr);
                }



                // Renders the leftover brands that did not fill a complete row.
                if (ilist.Count > rows * _showColumns)
                {
                    string _tempStr = "";
                    StringBuilder _tempBuilder = new StringBuilder();
                    // With 10 brands and 4 columns, this takes the 2 items starting at index 8.
                    var tempList = ilist.GetRange(rows * _showColumns,ilist.Count - rows * _showColumns);
                    foreach (EnBrand model in tempList)
                    {
                        i++;
                        string _tempStr1 = "";
                        _tempStr1 = Label_ChildInserted;
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Num]", i.ToString());
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Numjs]", (i - 1).ToString());
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Date]", DTime.FormatDate(model.AddDate.Value, 0));
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Url]", Common.UrlStr("BrandInfo", "Id=" + model.ID, ""));
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#PhotoB]", GetPhoto(model.BPhotoUrl, 1));
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#PhotoS]", GetPhoto(model.BPhotoSmallUrl, 2));
                        if (TypeCon.StrToInt(nameCharacter) == 0)
                        {
                            _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Name]", model.BName);
                        }
                        else
                        {
                            _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(nameCharacter), model.BName));
                        }
                        if (TypeCon.StrToInt(contentCharacter) == 0)
                        {
                            _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Content]", GALVATRA.Common.StringHelper.NoHTML(model.BContent));
                        }
                        else
                        {
                            _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Content]", StringHelper.FixLengthB(TypeCon.StrToInt(contentCharacter), GALVATRA.Common.StringHelper.NoHTML(model.BContent)));
                        }
                        _tempBuilder.Append(_tempStr1);
                    }
                    // Pads the short row to full width. (2 + 1) * 4 - 10 gives 2 empty cells, as
                    // <td> for layout 0 or <li> for layout 1. Other layouts loop without adding
                    // anything.
                    for (int j = 0; j < (rows + 1) * _showColumns - ilist.Count; j++)
                    {
                        if (_templetLayout == 0)
                        {
                            _tempBuilder.Append("<td></td>");
                        }
                        else if (_templetLayout == 1)
                        {
                            _tempBuilder.Append("<li></li>");
                        }
                    }
                    _tempStr = tempStr;
                    _tempStr = StringHelper.GetReplace(_tempStr, this.Label_ChildContent, _tempBuilder.ToString());
                    builder.Append(_tempStr);
                }
            }
            // Only one of the two builders is ever filled, depending on whether a child template
            // exists.
            if (!Utils.StrIsNullOrEmpty(builderList.ToString()) || !Utils.StrIsNullOrEmpty(builder.ToString()))
            {
                StringBuilder sbuilder = new StringBuilder();
                // Grid output is used when present; otherwise the flat list is returned.
                if (Utils.StrIsNullOrEmpty(builder.ToString()))
                    sbuilder = builderList;
                else
                    sbuilder = builder;
                // The pager is appended only when pagination is on and the template had a page
                // block. An empty result never gets a pager.
                if (whetherPagination == "0" && this.Label_ChildPageContent.Length != 0)
                {
                    string tempPageStr = Label_ChildPageInserted;
                    if (_classId != 0)
                    {
                        // The page URL carries Action=Page, so following it passes through the
                        // redirect near the top of this method; ClassId is kept so the category
                        // survives.
                        tempPageStr = StringHelper.GetReplace(tempPageStr, "[#PageUrl]", Common.UrlStr(UrlAddress, "Action=Page;ClassId=" + _classId + ";pages=" + _pages, ""));
                        // SetLink1 gets the total count, the current page, the page size and the
                        // unit text. The trailing ClassId string carries the category into the
                        // generated page links.
                        tempPageStr = StringHelper.GetReplace(tempPageStr, "[#NextPage]", SetLink1(count, _pages, pagesize, pageUnit, "", 1, "ClassId=" + _classId));
                    }
                    else
                    {
                        tempPageStr = StringHelper.GetReplace(tempPageStr, "[#PageUrl]", Common.UrlStr(UrlAddress, "Action=Page;pages=" + _pages, ""));
                        tempPageStr = StringHelper.GetReplace(tempPageStr, "[#NextPage]", SetLink1(count, _pages, pagesize, pageUnit, "", 1, ""));
                    }



                    sbuilder.Append(tempPageStr);
                }
                return sbuilder.ToString();
            }
            else
            {
                // No brands: a fixed no-results message when WhetherPagination converts to 0,
                // otherwise an empty string so the label renders nothing.
                if (TypeCon.StrToInt(whetherPagination) == 0)
                {
                    return "暂无相关商标";
                }
                else
                {
                    return string.Empty;
                }
            }
        }

#endregion
   
        #region 友情链接
        /// <summary>
        /// 友情链接标签
        /// </summary>
        public string FriendLink()
        {
            // Friend-link label. It follows the same rendering flow as EnBrandsList, but the links
            // are loaded in memory from GALVATRA_FriendLink and paged with GetPageRange instead of
            // in the query.
            string tempStr = Label_Inserted;
            ParseLabelChild();
            ParseLabelChildPage();
            PRINOFEN.Web.GALVATRA_FriendLink galvatra = new GALVATRA_FriendLink();
            // ilist starts empty, so a ShowType outside 0 to 2 renders nothing and ends at the
            // no-links message.
            MySoft.Data.SourceList<GALVATRA.Model.FriendLinks> ilist = new SourceList<FriendLinks>();
            string showRows = GetParamValue("GALVATRA:ShowRows");
            string showColumns = GetParamValue("GALVATRA:ShowColumns");
            string nameCharacter = GetParamValue("GALVATRA:NameCharacter");
            string whetherPagination = GetParamValue("GALVATRA:WhetherPagination");
            string pageUnit = GetParamValue("GALVATRA:PageUnit");
            string contentCharacter = GetParamValue("GALVATRA:ContentCharacter");
            string templetLayout = GetParamValue("GALVATRA:TempletLayout");
            string showType = GetParamValue("GALVATRA:ShowType");


            //移除分页标签
            if (this.Label_ChildPageContent.Length != 0)
                tempStr = StringHelper.GetReplace(tempStr, this.Label_ChildPageContent, "");
            int _showRows = 1; _showRows = TypeCon.StrToInt(showRows, _showRows);
            int _showColumns = 1; _showColumns = TypeCon.StrToInt(showColumns, _showColumns);
            // ShowType defaults to 0, which lists all links.
            int _showType = 0; _showType = TypeCon.StrToInt(showType, _showType);
            int _pages = 1;
            // The page number comes from the URL's "pages" only when pagination is on. There is no
            // Action redirect in this method.
            if (whetherPagination == "0")
            {
                _pages = UrlOper.GetInt("pages", 1);
            }
            int _templetLayout = -1; _templetLayout = TypeCon.StrToInt(templetLayout, _templetLayout);
            StringBuilder builder = new StringBuilder();
            StringBuilder builderList = new StringBuilder();
            //构造查询
            int count = 0;


            int pagesize = 0; 

            pagesize = _showRows * _showColumns;



            // 0 lists every link, 1 only text links (a title and no picture), and 2 only picture
            // links (a picture and no title). Both filters compare against the empty string
            // exactly.
            switch (_showType)
            {
                case 0:
                    // The count is taken from the unpaged list so the pager sees the total number
                    // of links, not the page length.
                    count = galvatra.GetChList().Count;
                    ilist = GetPageRange(galvatra.GetChList(), _pages, pagesize);
                    break;
                case 1:
                    count = galvatra.GetChList().FindAll(p => p.Title != "" && p.Pic == "").Count;
                    ilist = GetPageRange(galvatra.GetChList().FindAll(p => p.Title != "" && p.Pic == ""), _pages, pagesize);
                    break;
                case 2:
                    count = galvatra.GetChList().FindAll(p => p.Title == "" && p.Pic != "").Count;
                    ilist = GetPageRange(galvatra.GetChList().FindAll(p => p.Title == "" && p.Pic != ""), _pages, pagesize);
                    break;
            }

            int i = 0;
          
            // Full-row count by integer division, as in EnBrandsList.
            int rows = ilist.Count / _showColumns;
            if (this.Label_ChildInserted.Length == 0)
            {
                foreach (FriendLinks model in ilist)
                {
                    i++;
                    string _tempStr = "";
                    _tempStr = tempStr;
                    _tempStr = StringHelper.GetReplace(_tempStr, "[#Num]", i.ToString());
                    _tempStr = StringHelper.GetReplace(_tempStr, "[#Numjs]", (i - 1).ToString());
                    // Url and Pic are inserted exactly as stored. This label has no date or
                    // content placeholders.
                    _tempStr = StringHelper.GetReplace(_tempStr, "[#Url]", model.Url);
                    _tempStr = StringHelper.GetReplace(_tempStr, "[#Pic]", model.Pic);
                    // NameCharacter 0 keeps the full title; any other number truncates it with
                    // FixLengthB.
                    if (TypeCon.StrToInt(nameCharacter) == 0)
                    {
                        _tempStr = StringHelper.GetReplace(_tempStr, "[#Name]", model.Title);
                    }
                    else
                    {
                        _tempStr = StringHelper.GetReplace(_tempStr, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(nameCharacter), model.Title));
                    }


                    builderList.Append(_tempStr);
                }
            }
            else
            {
                // Grid mode: each full row of ShowColumns links fills the child template, and the
                // row replaces the child block in the outer template.
                for (int j = 0; j < rows; j++)
                {
                    string _tempStr = "";
                    StringBuilder _tempBuilder = new StringBuilder();
                    var tempList = ilist.GetRange(j * _showColumns, _showColumns);
                    foreach (FriendLinks model in tempList)
                    {
                        i++;
                        string _tempStr1 = "";
                        _tempStr1 = Label_ChildInserted;
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Num]", i.ToString());
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Numjs]", (i - 1).ToString());
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Url]", model.Url);
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Pic]", model.Pic);
                        if (TypeCon.StrToInt(nameCharacter) == 0)
                        {
                            _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Name]", model.Title);
                        }
                        else
                        {
                            _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(nameCharacter), model.Title));
                        }

                        _tempBuilder.Append(_tempStr1);
                    }
                    _tempStr = tempStr;
                    _tempStr = StringHelper.GetReplace(_tempStr, this.Label_ChildContent, _tempBuilder.ToString());
                    builder.Append(_tempStr);
                }
                // Leftover links that do not complete a row go into one final row.
                if (ilist.Count > rows * _showColumns)
                {
                    string _tempStr = "";
                    StringBuilder _tempBuilder = new StringBuilder();
                    var tempList = ilist.GetRange(rows * _showColumns, ilist.Count - rows * _showColumns);
                    foreach (FriendLinks model in tempList)
                    {
                     
                        i++;
                        string _tempStr1 = "";
                        _tempStr1 = Label_ChildInserted;
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Num]", i.ToString());
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Numjs]", (i - 1).ToString());
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Url]", model.Url);
                        _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Pic]", model.Pic);
                        if (TypeCon.StrToInt(nameCharacter) == 0)
                        {
                            _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Name]", model.Title);
                        }
                        else
                        {
                            _tempStr1 = StringHelper.GetReplace(_tempStr1, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(nameCharacter), model.Title));
                        }

                        _tempBuilder.Append(_tempStr1);
                    }
                    // Pads that row with empty <td> or <li> cells for layout 0 or 1. For example,
                    // 7 links in 3 columns give (2 + 1) * 3 - 7 = 2 cells.
                    for (int j = 0; j < (rows + 1) * _showColumns - ilist.Count; j++)
                    {
                        if (_templetLayout == 0)
                        {
                            _tempBuilder.Append("<td></td>");
                        }
                        else if (_templetLayout == 1)
                        {
                            _tempBuilder.Append("<li></li>");
                        }
                    }
                    _tempStr = tempStr;
                    _tempStr = StringHelper.GetReplace(_tempStr, this.Label_ChildContent, _tempBuilder.ToString());
                    builder.Append(_tempStr);
                }
            }
            // Grid output wins over the flat list when both are checked; only one is ever filled.
            if (!Utils.StrIsNullOrEmpty(builderList.ToString()) || !Utils.StrIsNullOrEmpty(builder.ToString()))
            {
                StringBuilder sbuilder = new StringBuilder();
                if (Utils.StrIsNullOrEmpty(builder.ToString()))
                    sbuilder = builderList;
                else
                    sbuilder = builder;
                if (whetherPagination == "0" && this.Label_ChildPageContent.Length != 0)
                {
                    string tempPageStr = Label_ChildPageInserted;                  
                    // Unlike the brand pager, this URL has no Action or ClassId; SetLink1 gets
                    // mode 0 and no extra query text.
                    tempPageStr = StringHelper.GetReplace(tempPageStr, "[#PageUrl]", Common.UrlStr(UrlOper.GetUrlName(), "pages=" + _pages, ""));
                    tempPageStr = StringHelper.GetReplace(tempPageStr, "[#NextPage]", SetLink1(count, _pages, pagesize, pageUnit, "", 0, ""));


                    sbuilder.Append(tempPageStr);
                }
                return sbuilder.ToString();
            }
            else
            {
                // No links: a fixed no-results message when WhetherPagination converts to 0,
                // otherwise an empty string.
                if (TypeCon.StrToInt(whetherPagination) == 0)
                {
                    return "暂无相关链接";
                }
                else
                {
                    return string.Empty;
                }
            }     
        }

        /// <summary>
        /// 取得指定页的链接
        /// </summary>
        private static SourceList<FriendLinks> GetPageRange(SourceList<FriendLinks> list, int page, int pagesize)
        {
            // Negative or zero page numbers clamp to the first page. For example, 25 links, page 3
            // and size 10 give start 20.
            int start = Math.Max(0, (page - 1) * pagesize);
            // A non-positive page size, or a page past the end, yields an empty list rather than
            // an exception.
            if (pagesize <= 0 || start >= list.Count)
                return new SourceList<FriendLinks>();
            // The last page may be short: with start 20 of 25 links, min(10, 5) takes 5.
            return list.GetRange(start, Math.Min(pagesize, list.Count - start));
        }
        #endregion


        #region 公司地图
        /// <summary>
        /// 公司地图标签
        /// </summary>
        public string MapContent()
        {
            // Map label: substitutes the city pinyin, the stored coordinates and the company name
            // into the template. It does no child or page parsing.
            string tempStr = Label_Inserted;
            GALVATRA.Common.CHSPinYin cps = new GALVATRA.Common.CHSPinYin();
            PRINOFEN.Web.GALVATRA_SystemData dataClass = new PRINOFEN.Web.GALVATRA_SystemData();
            // Assumes the system data list has at least one entry; only the first one supplies the
            // company name.
            GALVATRA.Model.SystemData model = dataClass.GetAllIlist()[0];
  
            string cityName = GetParamValue("GALVATRA:CityName");
            // CityName from the label is converted to pinyin through CHSPinYin for [#CityPY].
            tempStr = StringHelper.GetReplace(tempStr, "[#CityPY]", cps.GetPinYin(cityName));
            // [#CityZB] takes the "value" attribute of the /SysSetting/CurrentXY node from the
            // system settings.
            tempStr = StringHelper.GetReplace(tempStr, "[#CityZB]", dataClass.GetAttributeValue("/SysSetting/CurrentXY", "value"));
            tempStr = StringHelper.GetReplace(tempStr, "[#CompanyName]", model.GcName);
            return tempStr;
        }
        #endregion

        #region 产品搜索标签
        /// <summary>
        /// 产品搜索标签
        /// </summary>
        public string EnSearch()
        {
            // Only the ProductSearch option produces output; any other option returns an empty
            // string.
            string retContent = string.Empty;
            string tempStr = Label_Inserted;
            string tOption = GetParamValue("GALVATRA:Option");
            switch (tOption)
            {

                case "ProductSearch":
                    {
                        string sc = tempStr;
                        // An empty template yields an empty result; otherwise each placeholder
                        // found is swapped for a form control.
                        if (!Utils.StrIsNullOrEmpty(tempStr))
                        {
                            // Each IndexOf check skips work for placeholders the template lacks,
                            // which matters most for the category list, since it loads every
                            // product class. String.Replace swaps every occurrence, not only the
                            // first.
                            if (sc.IndexOf("[#Cond_Key]") > -1)
                            {
                                sc = sc.Replace("[#Cond_Key]", "<input type=\"text\" name=\"q_prokey\" id=\"q_prokey\"></input>");
                            }
                            // Search-type drop-down: value 1 searches by category name, value 2 by
                            // trade name.
                            if (sc.IndexOf("[#Cond_Type]") > -1)
                            {
                                StringBuilder sbs = new StringBuilder();
                                sbs.Append("<select id=\"q_type\" name=\"q_type\">");
                                sbs.Append("<option value=\"1\">Category Name</option>");
                                sbs.Append("<option value=\"2\">Trade Name</option>");
                                sbs.Append("</select>");
                                sc = sc.Replace("[#Cond_Type]", sbs.ToString());
                            }
                            if (sc.IndexOf("[#Cond_ProName]") > -1)
                            {
                                sc = sc.Replace("[#Cond_ProName]", "<input type=\"text\" name=\"q_proname\" id=\"q_proname\"></input>");
                            }
                            if (sc.IndexOf("[#Cond_ProClass]") > -1)
                            {
                                // Category drop-down. It starts with an empty-valued "All
                                // Categories" option, then adds one option per product class,
                                // keyed by class ID and listed in the order GetAllIlist returns
                                // them.
                                StringBuilder sb = new StringBuilder();
                                sb.Append("<select id=\"q_proclassid\" name=\"q_proclassid\">");
                                sb.Append("<option value=\"\">All Categories</option>");
                                PRINOFEN.Web.GALVATRA_EnProClass cls = new PRINOFEN.Web.GALVATRA_EnProClass();
                                var Ilist = cls.GetAllIlist();
                                foreach (EnProClass model in Ilist)
                                {
                                    string Strchar = string.Empty;
                                    int i = 1;
                                    // Indents each class by its EnClassLeaf depth: a value of 3
                                    // adds "|-|-", and 1 or less adds nothing.
                                    while (i < model.EnClassLeaf)
                                    {
                                        Strchar = Strchar + "|-";
                                        i++;
                                    }
                                    sb.Append("<option value=\"" + model.ID + "\">&nbsp;" + Strchar + model.EnClassName + "</option>");
                                }
                                sb.Append("</select>");
                                sc = sc.Replace("[#Cond_ProClass]", sb.ToString());
                            }
                            // The brand drop-down holds only the "All brands" option with value 0;
                            // no brands are loaded here.
                            if (sc.IndexOf("[#Cond_ProBrand]") > -1)
                            {
                                StringBuilder sb = new StringBuilder();
                                sb.Append("<select id=\"q_probrandid\" name=\"q_probrandid\">");
                                sb.Append("<option value=\"0\">All brands</option>");
                                sb.Append("</select>");
                                sc = sc.Replace("[#Cond_ProBrand]", sb.ToString());
                            }
                            if (sc.IndexOf("[#Cond_Price]") > -1)
                            {
                                // Price range as two text inputs, q_proprice1 and q_proprice2, for
                                // the lower and upper bound.
                                sc = sc.Replace("[#Cond_Price]", "<input type=\"text\" name=\"q_proprice1\" id=\"q_proprice1\" width='50px'></input>&nbsp;To&nbsp;<input type=\"text\" name=\"q_proprice2\" id=\"q_proprice2\" width='50px'></input>");
                            }
                            if (sc.IndexOf("[#Cond_State]") > -1)
                            {
                                // Product state radios submit q_attribute as 1, 3, 5 or 9 for
                                // featured, best sellers, specials and new products.
                                string Str = "<input type=\"radio\" name=\"q_attribute\" value=\"1\">Featured Products  <input type=\"radio\" name=\"q_attribute\" value=\"3\">Best sellers<input type=\"radio\" name=\"q_attribute\" value=\"5\"> Specials<input type=\"radio\" name=\"q_attribute\" value=\"9\">New Products</ul>";
                                sc = sc.Replace("[#Cond_State]", Str);
                            }
                            if (sc.IndexOf("[#Cond_Content]") > -1)
                            {
                                sc = sc.Replace("[#Cond_Content]", "<input type=\"text\" name=\"q_procontent\" id=\"q_procontent\"></input>");
                            }
                            if (sc.IndexOf("[#Cond_No]") > -1)
                            {
                                sc = sc.Replace("[#Cond_No]", "<input type=\"text\" name=\"q_prono\" id=\"q_prono\"></input>");
                            }
                            if (sc.IndexOf("[#Option_Src]") > -1)
                            {
                                // Plain submit button; [#Option_PicSrc] below is the image-button
                                // alternative.
                                sc = sc.Replace("[#Option_Src]", "<input id=\"Submit1\" Class=\"SubSearch\" type=\"submit\" value=\"Search\" />");
                            }
                            if (sc.IndexOf("[#Option_PicSrc]") > -1)
                            {
                                // Image submit button using a fixed skin image path.
                                sc = sc.Replace("[#Option_PicSrc]", "<input id=\"Submit1\" name=\"Submit1\" src=\"/skins/images/Search_Input.jpg\" Class=\"SubSearch\"  type=\"image\" value=\"Search\" />");
                            }
                            if (sc.IndexOf("[#Option_Reste]") > -1)
                            {
                                // Reset button that clears the form fields.
                                sc = sc.Replace("[#Option_Reste]", "<input id=\"Reset1\" type=\"reset\" value=\"Reset\" />");
                            }
                            retContent = sc;
                        }
                    }
                    break;
                default:
                    break;
            }
            // Empty unless the ProductSearch branch ran with a non-empty template.
            return retContent;
        }


        #endregion
    }
}
