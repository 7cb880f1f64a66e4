/*
 * Renders two template labels of the LabelParse class into HTML text: a paged list of download
 * records, and a list of online-contact entries. Both methods start from the label's inserted
 * template text, parse its child labels, read GALVATRA:* parameters, and fill [#...] placeholders
 * record by record. When the template has a child (row) block, records are grouped into rows of
 * ShowColumns items. Each row's items are rendered with the child template and placed into the
 * outer template, and a short last row is padded with empty cells. DownsList also queries the
 * current page of downloads, may redirect a paging request and appends a pager block, while
 * QQContact picks its output by the Type parameter.
 */
using System;
using System.Collections.Generic;
using System.Web;
using GALVATRA.Model;
using GALVATRA.Common;
using PRINOFEN.Web;
using GALVATRA.Pager;
using System.Text;
using MySoft.Data;

namespace GALVATRA.TemplateAction
{
    public partial class LabelParse
    {
        #region 下载列表

        /// <summary>
        /// 下载列表
        /// </summary>
        /// <returns></returns>
        public string DownsList()
        {
            // tempStr is the outer template; each record or row gets its own copy of it, so it is
            // only changed once, when the pager block is cut out of it.
            string tempStr = Label_Inserted;
            //解析子标签
            ParseLabelChild();
            // The Label_ChildInserted, Label_ChildContent, Label_ChildPageContent and
            // Label_ChildPageInserted values read below are only read after these two parsing
            // calls.
            ParseLabelChildPage();
            string paramDefaultClassID = GetParamValue("GALVATRA:DefaultClassID");//获取默认栏目ID

            string paramClassID = GetParamValue("GALVATRA:ClassID");//获取设定栏目ID
            string paramShowRows = GetParamValue("GALVATRA:ShowRows");//获取设定显示行数
            string paramShowColumns = GetParamValue("GALVATRA:ShowColumns");//获取设定显示列数
            string paramNameCharacter = GetParamValue("GALVATRA:NameCharacter");//获取设定显示的字符个数
            string paramWhetherPagination = GetParamValue("GALVATRA:WhetherPagination");//获取是否显示分页
            string paramPageUnit = GetParamValue("GALVATRA:PageUnit");//获取设定每页显示信息数
            string paramTempletLayout = GetParamValue("GALVATRA:TempletLayout");//获取模板布局类型
            string paramContentFileName = GetParamValue("GALVATRA:ContentFileName");//获取内容页文件名

            // Removes the pager block from the outer template so it is not repeated for every
            // record or row; a filled copy of it is appended once at the end instead.
            if (Label_ChildPageContent.Length != 0) tempStr = StringHelper.GetReplace(tempStr, Label_ChildPageContent, "");

            #region 设置参数的默认值

            int showRows = 1;
            // The current value is passed as the fallback, so a missing ShowRows or ShowColumns
            // keeps 1.
            showRows = TypeCon.StrToInt(paramShowRows, showRows);

            int showColumns = 1;
            showColumns = TypeCon.StrToInt(paramShowColumns, showColumns);

            int classId = 0;
            // An explicit ClassID parameter wins; otherwise the ClassId query value is used,
            // falling back to DefaultClassID. Example: ClassID empty, DefaultClassID=4, URL
            // ?ClassId=7 gives 7, and the same URL without ClassId gives 4.
            if (TypeCon.StrToInt(paramClassID) == 0)
            {
                classId = UrlOper.GetInt("ClassId", TypeCon.StrToInt(paramDefaultClassID));
            }
            else
            {
                classId = TypeCon.StrToInt(paramClassID);
            }

            // pages is the page index given to ToListPage and SetLink1; it stays 1 unless paging
            // is on and the query carries pages.
            int pages = 1;

            // path is the current page name, the base for both the redirect and the pager URLs.
            string path = UrlOper.GetUrlName();
            #endregion

            #region 处理静态页连接

            // Paging is only handled when WhetherPagination is exactly the string "0".
            if (paramWhetherPagination == "0")//是否在外调用时进行分页
            {
                // The incoming "page" value is the page asked for, while "pages" is the page
                // actually rendered.
                int nextPages = UrlOper.GetInt("page", 1);
                pages = UrlOper.GetInt("pages", pages);

                string actionStr = UrlOper.GetString("Action");
                // A request carrying Action, as the [#PageUrl] links built below do, is redirected
                // to the same page with page copied into pages and Action dropped.
                // Response.Redirect(string) ends the response, so nothing below runs for that
                // request. Example: ?Action=Page&page=3 with classId 5 redirects with
                // ClassId=5;pages=3.
                if (!Utils.StrIsNullOrEmpty(actionStr))
                {
                    if (classId == 0)
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(path, "pages=" + nextPages, ""));
                    }
                    else
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(path, "ClassId=" + classId + ";pages=" + nextPages, ""));
                    }
                }
            }

            #endregion

            string contentFileName = paramContentFileName;
            // Without a ContentFileName parameter, item links point at the DownInfo page.
            if (Utils.StrIsNullOrEmpty(paramContentFileName)) { contentFileName = "DownInfo"; }
            int templetLayout = -1;
            // templetLayout chooses the padding cell: 0 for table cells, 1 for list items, and any
            // other value (default -1) for no padding.
            templetLayout = TypeCon.StrToInt(paramTempletLayout, templetLayout);
            #region 声明变量
            StringBuilder sb1 = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();

            int DownCount = 0;
            int num1 = 0;

            // Page size is rows times columns, e.g. 3 rows by 4 columns gives 12 records per page;
            // the same number is passed to the pager.
            num1 = showRows * showColumns;

            WhereClip wc = WhereClip.All;

            if (classId != 0)
            {
                GALVATRA_DownClass downClass = new GALVATRA_DownClass();
                GALVATRA.Model.DownClass modelClass = downClass.GetModel(classId);
                // The filter matches any download whose DClassPath contains the class's ClassPath
                // text; if no class has this id, wc stays All and downloads of every class are
                // listed.
                if (modelClass != null) wc = wc && Downs._.DClassPath.Contains(modelClass.ClassPath);
            }

            // The count covers all matching records, not just this page, and is used only for the
            // pager.
            DownCount = DbSession.Default.Count<Downs>(wc);

            SourceList<Downs> dlist = new SourceList<Downs>();
            // Records are ordered by ID descending, and ToListPage receives the page size and the
            // page index.
            dlist = DbSession.Default.From<Downs>().Where(wc).OrderBy(Downs._.ID.Desc).ToListPage(num1, pages).DataSource as SourceList<Downs>;

            int num = 0;

            // hang is the number of full rows, e.g. 10 records with 4 columns gives 2.
            int hang = dlist.Count / showColumns;
            PRINOFEN.Web.GALVATRA_DownClass cms = new PRINOFEN.Web.GALVATRA_DownClass();

            // Without a child block the outer template is filled once per record into sb2, with no
            // row grouping and no padding.
            if (Label_ChildInserted.Length == 0)
            {
                foreach (GALVATRA.Model.Downs model in dlist)
                {
                    num++;
                    string InertStr = "";
                    InertStr = tempStr;

                    // [#Num] is 1-based and [#Numjs] 0-based; num keeps counting across rows, so
                    // numbering runs over the whole page.
                    InertStr = StringHelper.GetReplace(InertStr, "[#Num]", (num).ToString());
                    InertStr = StringHelper.GetReplace(InertStr, "[#Numjs]", (num - 1).ToString());
                    InertStr = StringHelper.GetReplace(InertStr, "[#Date]", DTime.FormatDate(model.AddDate.Value, 0));
                    InertStr = StringHelper.GetReplace(InertStr, "[#Url]", Common.UrlStr(contentFileName, "Id=" + model.ID, ""));
                    InertStr = StringHelper.GetReplace(InertStr, "[#FileUrl]", model.DownloadUrl);
                    // A NameCharacter that converts to 0 shows the full name; otherwise FixLengthB
                    // cuts the name to that length.
                    if (TypeCon.StrToInt(paramNameCharacter) == 0)
                    {
                        InertStr = StringHelper.GetReplace(InertStr, "[#Name]", model.DName);
                    }
                    else
                    {
                        InertStr = StringHelper.GetReplace(InertStr, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(paramNameCharacter), model.DName));
                    }

                    // The class is looked up only when the placeholder is present, so templates
                    // without it skip one lookup per record.
                    if (InertStr.IndexOf("[#ClassName]") > -1)
                    {
                        InertStr = StringHelper.GetReplace(InertStr, "[#ClassName]", cms.GetModel(model.DClassID.Value).ClassName);
                    }
                    else
                    {
                        InertStr = StringHelper.GetReplace(InertStr, "[#ClassName]", "");
                    }

                    sb2.Append(InertStr);
                }
            }
            else
            {
                // Row mode: each pass takes showColumns records starting at i*showColumns, renders
                // each with the child template into sb3, then puts sb3 into a fresh copy of the
                // outer template.
                for (int i = 0; i < hang; i++)
                {
                    string InertStr = "";
                    StringBuilder sb3 = new StringBuilder();
                    List<GALVATRA.Model.Downs> tttt = dlist.GetRange(i * showColumns, showColumns);
                    foreach (GALVATRA.Model.Downs model in tttt)
                    {
                        num++;
                        InertStr = "";
                        InertStr = Label_ChildInserted;

                        InertStr = StringHelper.GetReplace(InertStr, "[#Num]", (num).ToString());
                        InertStr = StringHelper.GetReplace(InertStr, "[#Numjs]", (num - 1).ToString());
                        InertStr = StringHelper.GetReplace(InertStr, "[#Date]", DTime.FormatDate(model.AddDate.Value, 0));
                        InertStr = StringHelper.GetReplace(InertStr, "[#Url]", Common.UrlStr(contentFileName, "Id=" + model.ID, ""));
                        InertStr = StringHelper.GetReplace(InertStr, "[#FileUrl]", model.DownloadUrl);
                        if (TypeCon.StrToInt(paramNameCharacter) == 0)
                        {
                            InertStr = StringHelper.GetReplace(InertStr, "[#Name]", model.DName);
                        }
                        else
                        {
                            InertStr = StringHelper.GetReplace(InertStr, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(paramNameCharacter), model.DName));
                        }

                        if (InertStr.IndexOf("[#ClassName]") > -1)
                        {
                            InertStr = StringHelper.GetReplace(InertStr, "[#ClassName]", cms.GetModel(model.DClassID.Value).ClassName);
                        }
                        else
                        {
                            InertStr = StringHelper.GetReplace(InertStr, "[#ClassName]", "");
                        }

                        sb3.Append(InertStr);
                    }

                    InertStr = "";
                    InertStr = tempStr;

                    // The child block text inside the outer template is swapped for this row's
                    // rendered items.
                    InertStr = StringHelper.GetReplace(InertStr, Label_ChildContent, sb3.ToString());

                    sb1.Append(InertStr);
                }

                // Records left over after the full rows form one short last row.
                if (dlist.Count > hang * showColumns)
                {
                    string InertStr = "";
                    StringBuilder sb3 = new StringBuilder();
                    // Example: 10 records with 4 columns gives GetRange(8, 2).
                    List<GALVATRA.Model.Downs> tttt = dlist.GetRange(hang * showColumns, dlist.Count - hang * showColumns);
                    foreach (GALVATRA.Model.Downs model in tttt)
                    {
                        num++;
                        InertStr = "";
                        InertStr = Label_ChildInserted;

                        InertStr = StringHelper.GetReplace(InertStr, "[#Num]", (num).ToString());
                        InertStr = StringHelper.GetReplace(InertStr, "[#Numjs]", (num - 1).ToString());
                        InertStr = StringHelper.GetReplace(InertStr, "[#Date]", DTime.FormatDate(model.AddDate.Value, 0));
                        InertStr = StringHelper.GetReplace(InertStr, "[#Url]", Common.UrlStr(contentFileName, "Id=" + model.ID, ""));
                        InertStr = StringHelper.GetReplace(InertStr, "[#FileUrl]", model.DownloadUrl);
                        if (TypeCon.StrToInt(paramNameCharacter) == 0)
                        {
                            InertStr = StringHelper.GetReplace(InertStr, "[#Name]", model.DName);
                        }
                        else
                        {
                            InertStr = StringHelper.GetReplace(InertStr, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(paramNameCharacter), model.DName));
                        }

                        if (InertStr.IndexOf("[#ClassName]") > -1)
                        {
                            InertStr = StringHelper.GetReplace(InertStr, "[#ClassName]", cms.GetModel(model.DClassID.Value).ClassName);
                        }
                        else
                        {
                            InertStr = StringHelper.GetReplace(InertStr, "[#ClassName]", "");
                        }

                        sb3.Append(InertStr);
                    }
                    // The padding count is (hang+1)*showColumns minus the records shown, e.g.
                    // 3*4-10 = 2 empty cells, so the last row has as many cells as the others.
                    for (int i = 0; i < (hang + 1) * showColumns - dlist.Count; i++)
                    {
                        switch (templetLayout)
                        {
                            case 0:
                                sb3.Append("<td></td>");
                                break;
                            case 1:
                                sb3.Append("<li></li>");
                                break;
                            default:
                                break;
                        }
                    }
                    InertStr = "";
                    InertStr = tempStr;

                    InertStr = StringHelper.GetReplace(InertStr, Label_ChildContent, sb3.ToString());

                    sb1.Append(InertStr);
                }
            }

            // Output is produced when either flat mode (sb2) or row mode (sb1) rendered anything.
            if (!Utils.StrIsNullOrEmpty(sb2.ToString()) || !Utils.StrIsNullOrEmpty(sb1.ToString()))
            {
                StringBuilder sb5 = new StringBuilder();
                sb5 = sb2;
                // sb1 is only filled in row mode, so it replaces the flat result whenever it has
                // text.
                if (!Utils.StrIsNullOrEmpty(sb1.ToString())) sb5 = sb1;

                #region 分页

                // The pager is appended only when paging is on and the template had a page block.
                if (paramWhetherPagination == "0" && Label_ChildPageContent.Length != 0)//是否在外调用时进行分页
                {
                    string tttt = Label_ChildPageInserted;

                    if (classId != 0)//不是全部栏目
                    {
                        // [#PageUrl] carries Action=Page, which makes the next request go through
                        // the redirect above; ClassId is added only for a specific class so the
                        // filter survives paging.
                        tttt = StringHelper.GetReplace(tttt, "[#PageUrl]", Common.UrlStr(path, "Action=Page;ClassId=" + classId + ";pages=" + pages, ""));
                        // [#NextPage] is built by SetLink1 from the total count, current page,
                        // page size, PageUnit and the extra query text.
                        tttt = StringHelper.GetReplace(tttt, "[#NextPage]", SetLink1(DownCount, pages, num1, paramPageUnit, "", 1, "ClassId=" + classId));
                    }
                    else//是全部栏目
                    {
                        tttt = StringHelper.GetReplace(tttt, "[#PageUrl]", Common.UrlStr(path, "Action=Page;pages=" + pages, ""));
                        tttt = StringHelper.GetReplace(tttt, "[#NextPage]", SetLink1(DownCount, pages, num1, paramPageUnit, "", 1, ""));
                    }

                    sb5.Append(tttt);
                }

                #endregion

                return sb5.ToString();
            }
            else if (TypeCon.StrToInt(paramWhetherPagination) == 0)//是否在外调用时进行分页
            {
                return "没有相关下载";
            }
            else
            {
                return string.Empty;
            }

            #endregion
        }

        #endregion

        #region 在线客服

        /// <summary>
        /// 在线客服函数
        /// </summary>
        /// <returns></returns>
        public string QQContact()
        {
            // For the grid type this is the per-record template; for types 2 and 3 it is filled
            // directly and returned.
            string tempStr = Label_Inserted;
            //解析子标签
            ParseLabelChild();
            string paramType = GetParamValue("GALVATRA:Type");
            string showRows = GetParamValue("GALVATRA:ShowRows");
            string showColumns = GetParamValue("GALVATRA:ShowColumns");
            string templetLayout = GetParamValue("GALVATRA:TempletLayout");

            int iShowRows = 1;
            iShowRows = TypeCon.StrToInt(showRows, iShowRows);

            int iShowColumns = 1;
            iShowColumns = TypeCon.StrToInt(showColumns, iShowColumns);

            int iTempletLayout = -1;
            // Same layout codes as the download list: 0 for table cells, 1 for list items,
            // anything else for no padding.
            iTempletLayout = TypeCon.StrToInt(templetLayout, iTempletLayout);

            int type = 1;
            // Type defaults to 1: type 1 renders all contacts with CType 1 as a list or grid,
            // while types 2 and 3 render a single contact.
            type = TypeCon.StrToInt(paramType, type);

            StringBuilder sb1 = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();
            int QQContactCount = 0;
            int num1 = 0;
            num1 = iShowRows * iShowColumns;

            switch (type)
            {
                case 1:
                    // All contacts are fetched and then filtered in memory to CType 1, keeping the
                    // order they were returned in.
                    List<GALVATRA.Model.QQContact> list = new PRINOFEN.Web.GALVATRA_QQContact().GetAllIlist().FindAll(delegate(GALVATRA.Model.QQContact p) { return p.CType == 1; });
                    int num = 0;
                    // hang is the number of full rows of iShowColumns contacts.
                    int hang = list.Count / iShowColumns;
                    QQContactCount = list.Count;
                    // Flat mode: without a child block each contact fills the whole outer
                    // template.
                    if (Label_ChildInserted.Length == 0)
                    {
                        foreach (GALVATRA.Model.QQContact model in list)
                        {
                            num++;
                            string InertStr = "";
                            InertStr = tempStr;
                            InertStr = StringHelper.GetReplace(InertStr, "[#Num]", (num).ToString());
                            InertStr = StringHelper.GetReplace(InertStr, "[#Numjs]", (num - 1).ToString());
                            InertStr = StringHelper.GetReplace(InertStr, "[#Name]", model.AsName);
                            InertStr = StringHelper.GetReplace(InertStr, "[#No]", model.Num);
                            // State 1 selects the online image and OnLine text; any other state
                            // selects the offline image and UnLine text. Example: Skin "3" offline
                            // gives Images/QQimg/3_offline.gif after the site.dir tag.
                            if (model.State == 1)
                            {
                                InertStr = StringHelper.GetReplace(InertStr, "[#Photo]",
                                    "<galvatra:site.dir/>Images/QQimg/" + model.Skin + "_online.gif");
                                InertStr = StringHelper.GetReplace(InertStr, "[#Alt]", model.OnLine);
                            }
                            else
                            {
                                InertStr = StringHelper.GetReplace(InertStr, "[#Photo]",
                                    "<galvatra:site.dir/>Images/QQimg/" + model.Skin + "_offline.gif");
                                InertStr = StringHelper.GetReplace(InertStr, "[#Alt]", model.UnLine);
                            }
                            sb2.Append(InertStr);
                            // In flat mode an empty cell of the chosen layout follows every
                            // contact; layouts other than 0 and 1 add nothing.
                            switch (iTempletLayout)
                            {
                                case 0:
                                    sb2.Append("<td></td>");
                                    break;
                                case 1:
                                    sb2.Append("<li></li>");
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Row mode works as in the download list: groups of iShowColumns contacts
                        // are rendered with the child template and placed into copies of the outer
                        // template.
                        for (int i = 0; i < hang; i++)
                        {
                            string InertStr = "";
                            StringBuilder sb3 = new StringBuilder();
                            List<GALVATRA.Model.QQContact> tttt = list.GetRange(i * iShowColumns, iShowColumns);
                            foreach (GALVATRA.Model.QQContact model in tttt)
                            {
                                num++;
                                InertStr = "";
                                InertStr = Label_ChildInserted;
                                InertStr = StringHelper.GetReplace(InertStr, "[#Num]", (num).ToString());
                                InertStr = StringHelper.GetReplace(InertStr, "[#Numjs]", (num - 1).ToString());
                                InertStr = StringHelper.GetReplace(InertStr, "[#Name]", model.AsName);
                                InertStr = StringHelper.GetReplace(InertStr, "[#No]", model.Num);
                                if (model.State == 1)
                                {
                                    InertStr = StringHelper.GetReplace(InertStr, "[#Photo]",
                                        "<galvatra:site.dir/>Images/QQimg/" + model.Skin + "_online.gif");
                                    InertStr = StringHelper.GetReplace(InertStr, "[#Alt]", model.OnLine);
                                }
                                else
                                {
                                    InertStr = StringHelper.GetReplace(InertStr, "[#Photo]",
                                        "<galvatra:site.dir/>Images/QQimg/" + model.Skin + "_offline.gif");
                                    InertStr = StringHelper.GetReplace(InertStr, "[#Alt]", model.UnLine);
                                }

                                sb3.Append(InertStr);
                            }

                            InertStr = "";
                            InertStr = tempStr;

                            InertStr = StringHelper.GetReplace(InertStr, Label_ChildContent, sb3.ToString());

                            sb1.Append(InertStr);
                        }

                        // Contacts left over after the full rows form one short last row.
                        if (list.Count > hang * iShowColumns)
                        {
                            string InertStr = "";
                            StringBuilder sb3 = new StringBuilder();
                            List<GALVATRA.Model.QQContact> tttt = list.GetRange(hang * iShowColumns, list.Count - hang * iShowColumns);
                            foreach (GALVATRA.Model.QQContact model in tttt)
                            {
                                num++;
                                InertStr = "";
                                InertStr = Label_ChildInserted;

                                InertStr = StringHelper.GetReplace(InertStr, "[#Num]", (num).ToString());
                                InertStr = StringHelper.GetReplace(InertStr, "[#Numjs]", (num - 1).ToString());
                                InertStr = StringHelper.GetReplace(InertStr, "[#Name]", model.AsName);
                                InertStr = StringHelper.GetReplace(InertStr, "[#No]", model.Num);
                                if (model.State == 1)
                                {
                                    InertStr = StringHelper.GetReplace(InertStr, "[#Photo]",
                                        "<galvatra:site.dir/>Images/QQimg/" + model.Skin + "_online.gif");
                                    InertStr = StringHelper.GetReplace(InertStr, "[#Alt]", model.OnLine);
                                }
                                else
                                {
                                    InertStr = StringHelper.GetReplace(InertStr, "[#Photo]",
                                        "<galvatra:site.dir/>Images/QQimg/" + model.Skin + "_offline.gif");
                                    InertStr = StringHelper.GetReplace(InertStr, "[#Alt]", model.UnLine);
                                }

                                sb3.Append(InertStr);
                            }
                            // Pads the short row to iShowColumns cells, e.g. 7 contacts with 3
                            // columns gives (2+1)*3-7 = 2 empty cells.
                            for (int i = 0; i < (hang + 1) * iShowColumns - list.Count; i++)
                            {
                                switch (iTempletLayout)
                                {
                                    case 0:
                                        sb3.Append("<td></td>");
                                        break;
                                    case 1:
                                        sb3.Append("<li></li>");
                                        break;
                                    default:
                                        break;
                                }
                            }
                            InertStr = "";
                            InertStr = tempStr;


                            InertStr = StringHelper.GetReplace(InertStr, Label_ChildContent, sb3.ToString());
                            sb1.Append(InertStr);
                        }
                    }

                    StringBuilder sb5 = new StringBuilder();
                    sb5 = sb2;
                    // Row mode output in sb1 replaces the flat output whenever it has text; an
                    // empty contact list returns an empty string.
                    if (!Utils.StrIsNullOrEmpty(sb1.ToString())) sb5 = sb1;
                    return sb5.ToString();
                case 2:
                    // Type 2 uses the first contact with CType 2 and returns an empty string when
                    // there is none.
                    GALVATRA.Model.QQContact tQC = new PRINOFEN.Web.GALVATRA_QQContact().GetAllIlist().Find(delegate(GALVATRA.Model.QQContact p) { return p.CType == 2; });
                    if (tQC == null) return string.Empty;

                    tempStr = StringHelper.GetReplace(tempStr, "[#Name]", tQC.AsName);
                    // [#No] gets the same value in both branches; only [#Alt] depends on State,
                    // and no [#Photo] is filled for this type.
                    if (tQC.State == 1)
                    {
                        tempStr = StringHelper.GetReplace(tempStr, "[#No]", tQC.Num);
                        tempStr = StringHelper.GetReplace(tempStr, "[#Alt]", tQC.OnLine);
                    }
                    else
                    {
                        tempStr = StringHelper.GetReplace(tempStr, "[#No]", tQC.Num);
                        tempStr = StringHelper.GetReplace(tempStr, "[#Alt]", tQC.UnLine);
                    }
                    return tempStr;
                case 3:
                    // Type 3 works like type 2 but with the first contact whose CType is 3.
                    GALVATRA.Model.QQContact uQC = new PRINOFEN.Web.GALVATRA_QQContact().GetAllIlist().Find(delegate(GALVATRA.Model.QQContact p) { return p.CType == 3; });
                    if (uQC == null) return string.Empty;

                    tempStr = StringHelper.GetReplace(tempStr, "[#Name]", uQC.AsName);
                    if (uQC.State == 1)
                    {
                        tempStr = StringHelper.GetReplace(tempStr, "[#No]", uQC.Num);
                        tempStr = StringHelper.GetReplace(tempStr, "[#Alt]", uQC.OnLine);
                    }
                    else
                    {
                        tempStr = StringHelper.GetReplace(tempStr, "[#No]", uQC.Num);
                        tempStr = StringHelper.GetReplace(tempStr, "[#Alt]", uQC.UnLine);
                    }
                    return tempStr;
                default:
                    // Any other Type value renders nothing.
                    return string.Empty;
            }
        }

        #endregion
    }
}
