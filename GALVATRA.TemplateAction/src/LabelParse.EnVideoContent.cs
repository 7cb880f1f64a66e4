/*
 * Fills HTML label templates for the English-language pages from database records. EnVideoContent
 * reads a video id from the query string, loads that video, puts its fields into the label text,
 * counts a view and links to the neighbouring videos by id. EnOtherInfoList reads label
 * parameters, fetches one page of matching EnOtherInfo records and renders each one through either
 * the whole label or its child template. It groups them into rows of a fixed column count and can
 * append a pager. Both methods start from Label_Inserted and helpers of the partial LabelParse
 * class, and return the finished HTML string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySoft.Data;
using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.Common;
using System.Data;
using GALVATRA.Pager;
using System.Web;

namespace GALVATRA.TemplateAction
{
    /// <summary>
    /// 解析标签输出字符串
    /// </summary>
    public partial class LabelParse
    {
        /// <summary>
        /// 外贸标签视频内容
        /// </summary>
        /// <returns></returns>
        public string EnVideoContent()
        {
            // Returns the filled template for the video whose Id is in the query string, or an
            // empty string when no such video is found; a missing Id falls back to 0 before the
            // lookup.
            string strReturn = Label_Inserted;
            int myId = 0;
            myId = UrlOper.GetInt("Id", myId);
            GALVATRA_EnVideoClass vClassBll = new GALVATRA_EnVideoClass();
            GALVATRA_EnVideos vVideosBll = new GALVATRA_EnVideos();
            // Every field below comes from this model, and its ID, not the raw query value,
            // anchors the next and previous searches.
            EnVideos vVideosModel = vVideosBll.GetModel(myId);

            // The view count is raised only when the template contains [#GALVATRA_Content], so
            // templates without it do not count a view.
            if (vVideosModel != null)
            {
                //是否内容信息
                if (strReturn.IndexOf("[#GALVATRA_Content]") > -1)
                {
                    //点击数增加
                    DbSession.Default.Update<EnVideos>(EnVideos._.Hits, EnVideos._.Hits + 1, EnVideos._.ID == myId);
                    //替换具体の内容
                    strReturn = StringHelper.GetReplace(strReturn, "[#GALVATRA_Content]", vVideosModel.VContent);
                }

                //替换は置数据
                strReturn = StringHelper.GetReplace(strReturn, "[#GALVATRA_Title]", vVideosModel.VName + "_" + vClassBll.GetModel(vVideosModel.VClassID.Value).ClassName);
                // The [#GALVATRA_Title] step above joins the video name and its class name with an
                // underscore, e.g. "Intro" in class "Demos" gives "Intro_Demos"; the tokens from
                // here on each take a single field.
                strReturn = StringHelper.GetReplace(strReturn, "[#VideosName]", vVideosModel.VName);
                strReturn = StringHelper.GetReplace(strReturn, "[#VideosDate]", DTime.FormatDate(vVideosModel.AddDate.Value, 0));
                // The model was loaded before the hit update above and is not reloaded, so [#Hits]
                // shows the count without the current view.
                strReturn = StringHelper.GetReplace(strReturn, "[#Hits]", vVideosModel.Hits.ToString());
                strReturn = StringHelper.GetReplace(strReturn, "[#PhotoB]", GetPhoto(vVideosModel.PhotoUrl, 1));
                strReturn = StringHelper.GetReplace(strReturn, "[#PhotoS]", GetPhoto(vVideosModel.PhotoSmallUrl, 2));
                // VotherPlayUrl is applied first, and VideoPlayUrl then replaces only [#PlayUrl]
                // tokens still left; when both are empty the token stays in the output.
                if (!Utils.StrIsNullOrEmpty(vVideosModel.VotherPlayUrl))
                {
                    strReturn = StringHelper.GetReplace(strReturn, "[#PlayUrl]", vVideosModel.VotherPlayUrl);
                }
                if (!Utils.StrIsNullOrEmpty(vVideosModel.VideoPlayUrl))
                {
                    strReturn = StringHelper.GetReplace(strReturn, "[#PlayUrl]", vVideosModel.VideoPlayUrl);
                }

                // Neighbours are found by id order across the whole table, not within the video's
                // class: with ids 3, 7 and 12, video 7 gets 12 as next and 3 as previous.
                int nID = 0;
                //下一条
                nID = DbSession.Default.Min<EnVideos, int>(EnVideos._.ID, EnVideos._.ID > vVideosModel.ID);
                // A result of 0 counts as no higher id; in that case, or when the row cannot be
                // loaded, [#NexName] gets the fixed no-more text and [#NexUrl] points back to the
                // video list of the current class.
                if (nID > 0)
                {
                    EnVideos nextVideosModel = vVideosBll.GetModel(nID);
                    if (nextVideosModel != null)
                    {
                        strReturn = StringHelper.GetReplace(strReturn, "[#NexName]", nextVideosModel.VName);
                        strReturn = StringHelper.GetReplace(strReturn, "[#NexUrl]", Common.UrlStr("VideoInfo", "Id=" + nextVideosModel.ID, "En/"));
                    }
                    else
                    {
                        strReturn = StringHelper.GetReplace(strReturn, "[#NexName]", "没有了");
                        strReturn = StringHelper.GetReplace(strReturn, "[#NexUrl]", Common.UrlStr("Video", "Classid=" + vVideosModel.VClassID, "En/"));
                    }
                }
                else
                {
                    strReturn = StringHelper.GetReplace(strReturn, "[#NexName]", "没有了");
                    strReturn = StringHelper.GetReplace(strReturn, "[#NexUrl]", Common.UrlStr("Video", "Classid=" + vVideosModel.VClassID, "En/"));
                }

                //上一条
                nID = DbSession.Default.Max<EnVideos, int>(EnVideos._.ID, EnVideos._.ID < vVideosModel.ID);
                // Mirrors the next-link logic using the largest lower id, so the video with the
                // smallest id falls back to the class list link.
                if (nID > 0)
                {
                    EnVideos priorVideosModel = vVideosBll.GetModel(nID);
                    if (priorVideosModel != null)
                    {
                        strReturn = StringHelper.GetReplace(strReturn, "[#PreName]", priorVideosModel.VName);
                        strReturn = StringHelper.GetReplace(strReturn, "[#PreUrl]", Common.UrlStr("VideoInfo", "Id=" + priorVideosModel.ID, "En/"));
                    }
                    else
                    {
                        strReturn = StringHelper.GetReplace(strReturn, "[#PreName]", "没有了");
                        strReturn = StringHelper.GetReplace(strReturn, "[#PreUrl]", Common.UrlStr("Video", "Classid=" + vVideosModel.VClassID, "En/"));
                    }
                }
                else
                {
                    strReturn = StringHelper.GetReplace(strReturn, "[#PreName]", "没有了");
                    strReturn = StringHelper.GetReplace(strReturn, "[#PreUrl]", Common.UrlStr("Video", "Classid=" + vVideosModel.VClassID, "En/"));
                }
                return strReturn;
            }
            return string.Empty;
        }

        /// <summary>
        /// 外贸其他分类的信息
        /// </summary>
        /// <returns></returns>
        public string EnOtherInfoList()
        {
            // Lists EnOtherInfo records in rows of ShowColumns items, ShowRows rows per page,
            // filtered by class and by the ShowType parameter.
            string strReturn = Label_Inserted;
            //内容
            ParseLabelChild();
            // Both parse calls run before any Label_Child or Label_ChildPage value is read below.
            ParseLabelChildPage();
            //参数 
            string strDefaultClassID = GetParamValue("GALVATRA:DefaultClassID");
            string strClassID = GetParamValue("GALVATRA:ClassID");
            string strShowRows = GetParamValue("GALVATRA:ShowRows");
            string strShowColumns = GetParamValue("GALVATRA:ShowColumns");
            string strNameCharacter = GetParamValue("GALVATRA:NameCharacter");
            string strShowType = GetParamValue("GALVATRA:ShowType");
            string strWhetherPagination = GetParamValue("GALVATRA:WhetherPagination");
            string strPageUnit = GetParamValue("GALVATRA:PageUnit");
            string strTempletLayout = GetParamValue("GALVATRA:TempletLayout");
            string strContentFileName = GetParamValue("GALVATRA:ContentFileName");
            // The pager sub-template is cut out of the label text so it is not repeated with every
            // row; one filled copy of it is appended at the end.
            if (Label_ChildPageContent.Length > 0) strReturn = StringHelper.GetReplace(strReturn, Label_ChildPageContent, "");
            //处理字符串
            int nShowRows = 1;
            // The 1 passed in is the default for rows and columns; nShowColumns later divides the
            // record count, so it must not be 0.
            nShowRows = TypeCon.StrToInt(strShowRows, nShowRows);
            int nShowColumns = 1;
            nShowColumns = TypeCon.StrToInt(strShowColumns, nShowColumns);
            int nClassID = 0;
            // A nonzero ClassID parameter fixes the class; otherwise ClassId from the query string
            // is used, with DefaultClassID as its fallback.
            if (TypeCon.StrToInt(strClassID) == 0)
            {
                nClassID = UrlOper.GetInt("ClassId", TypeCon.StrToInt(strDefaultClassID));
            }
            else
            {
                nClassID = TypeCon.StrToInt(strClassID);
            }
            int nShowType = 1;
            nShowType = TypeCon.StrToInt(strShowType, nShowType);
            int myPages = 1;
            string showClassUrl = UrlOper.GetUrlName();
            // Only when WhetherPagination is "0" are the page values read from the URL. Note
            // that "page" feeds the redirect, while "pages" selects the page that is actually
            // shown.
            if (strWhetherPagination == "0")
            {
                int pagesIndex = UrlOper.GetInt("page", 1);
                myPages = UrlOper.GetInt("pages", myPages);
                string Action = UrlOper.GetString("Action");
                // An Action value in the query string redirects to this page with pages set from
                // page, keeping ClassId when it is nonzero; the [#PageUrl] built below carries
                // Action=Page for this path.
                if (!Utils.StrIsNullOrEmpty(Action))
                    if (nClassID == 0)
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(showClassUrl, "pages=" + pagesIndex, ""));
                    }
                    else
                    {
                        HttpContext.Current.Response.Redirect(Common.UrlStr(showClassUrl, "ClassId=" + nClassID + ";pages=" + pagesIndex, ""));
                    }
            }
            //处理内容详细页
            string ContentFileName = strContentFileName;
            // Record links go to OtherInfo unless ContentFileName names another detail page.
            if (Utils.StrIsNullOrEmpty(strContentFileName))
            {
                ContentFileName = "OtherInfo";
            }
            //处理结构单位
            int nTempletLayout = -1;
            // The -1 default matches neither layout case, so no padding cells are added unless
            // TempletLayout is 0 (table cells) or 1 (list items).
            nTempletLayout = TypeCon.StrToInt(strTempletLayout, nTempletLayout);
            //处理
            StringBuilder ReturnHTML = new StringBuilder();
            StringBuilder sb = new StringBuilder();
            int myRows = 0;
            int nValue = 0;
            // Page size is rows times columns, e.g. 3 rows of 4 columns fetch 12 records per page.
            nValue = nShowRows * nShowColumns;
            //条件
            MySoft.Data.WhereClip w = MySoft.Data.WhereClip.All;
            // The class filter keeps records whose EnOtherClassPath contains the class's
            // EnClassPath, which also takes in subclasses whose paths include it; an unknown class
            // id adds no class filter.
            if (nClassID != 0)
            {
                EnOtherClass strOtherClass = new GALVATRA_EnOtherClass().GetModel(nClassID);
                if (strOtherClass != null)
                    w &= EnOtherInfo._.EnOtherClassPath.Contains(strOtherClass.EnClassPath);
            }
            // The type is compared as the raw parameter string, not as the parsed nShowType.
            w &= (EnOtherInfo._.EnOtherType == strShowType);
            //处理记录总数
            myRows = MySoft.Data.DbSession.Default.Count<EnOtherInfo>(w);
            //处理记录数据
            SourceList<EnOtherInfo> myDt = new SourceList<EnOtherInfo>();
            myDt = MySoft.Data.DbSession.Default.From<EnOtherInfo>().Where(w).OrderBy(EnOtherInfo._.ID.Desc).ToListPage(nValue, myPages).DataSource as SourceList<EnOtherInfo>;
            int n = 0;
            // Integer division gives the number of full rows: 10 records in 4 columns make 2 full
            // rows with 2 records left over.
            int RowsJS = ((List<EnOtherInfo>)myDt).Count / nShowColumns;
            // Created once and reused for the class-name lookups in every loop below.
            GALVATRA_EnOtherClass strOtherClassBll = new GALVATRA_EnOtherClass();
            #region 处理记录循环--标签处理
            // Without a child template each record is rendered through the whole label text and
            // the pieces are joined; this path adds no pager and returns an empty string when
            // nothing matched.
            if (Label_ChildInserted.Length == 0)
            {
                foreach (EnOtherInfo DR in (List<EnOtherInfo>)myDt)
                {
                    EnOtherInfo eneoModel = DR;
                    n += 1;
                    string tmpStr ="";
                    tmpStr = strReturn;
                    // [#Num] counts from 1 across the page and [#Numjs] from 0, e.g. the third
                    // record gets 3 and 2.
                    tmpStr = StringHelper.GetReplace(tmpStr, "[#Num]", n.ToString());
                    tmpStr = StringHelper.GetReplace(tmpStr, "[#Numjs]", (n - 1).ToString());
                    tmpStr = StringHelper.GetReplace(tmpStr, "[#Date]", DTime.FormatDate(eneoModel.EnAddDate.Value, 0));
                    tmpStr = StringHelper.GetReplace(tmpStr, "[#Url]", Common.UrlStr(ContentFileName, "Id=" + eneoModel.ID, "En/"));
                    tmpStr = StringHelper.GetReplace(tmpStr, "[#PhotoB]", GetPhoto(eneoModel.EnOtherPicBUrl, 1));
                    tmpStr = StringHelper.GetReplace(tmpStr, "[#PhotoS]", GetPhoto(eneoModel.EnOtherSmallUrl, 2));
                    // A NameCharacter of 0 keeps the full title; any other number passes the title
                    // to FixLengthB with that length.
                    if (TypeCon.StrToInt(strNameCharacter) == 0)
                    {
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#Name]", eneoModel.EnOtherTitle);
                    }
                    else
                    {
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(strNameCharacter), eneoModel.EnOtherTitle));
                    }
                    // The class is looked up only when the token is present, sparing one query per
                    // record otherwise.
                    if (tmpStr.IndexOf("[#ClassName]") > -1)//替换分类名称
                    {
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#ClassName]", strOtherClassBll.GetModel(eneoModel.EnOtherClassId.Value).EnClassName);
                    }
                    else
                    {
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#ClassName]", "");
                    }
                    sb.Append(tmpStr);
                }

                return sb.ToString();
            }
            #endregion
            else
            {
                // Each full row renders its records through the child template, then puts that
                // HTML in place of Label_ChildContent in a fresh copy of the label text.
                for (int i = 0; i < RowsJS; i++)
                {
                    string tmpStr = "";
                    StringBuilder tmpSb = new StringBuilder();
                    // GetRange takes nShowColumns records starting at i * nShowColumns, e.g. with
                    // 4 columns row 1 takes records 4 to 7, counting from 0.
                    SourceList<EnOtherInfo> myDv = myDt.GetRange(i * nShowColumns, nShowColumns);
                    //处理记录循环
                    foreach (EnOtherInfo DR in (List<EnOtherInfo>)myDv)
                    {
                        EnOtherInfo eneoModel = DR;
                        // n is not reset per row, so numbering carries on from one row to the
                        // next.
                        n += 1;
                        tmpStr = "";
                        tmpStr = Label_ChildInserted;
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#Num]", n.ToString());
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#Numjs]", (n - 1).ToString());
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#Date]", DTime.FormatDate(eneoModel.EnAddDate.Value, 0));
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#Url]", Common.UrlStr(ContentFileName, "Id=" + eneoModel.ID, "En/"));
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#PhotoB]", GetPhoto(eneoModel.EnOtherPicBUrl, 1));
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#PhotoS]", GetPhoto(eneoModel.EnOtherSmallUrl, 2));
                        if (TypeCon.StrToInt(strNameCharacter) == 0)
                        {
                            tmpStr = StringHelper.GetReplace(tmpStr, "[#Name]", eneoModel.EnOtherTitle);
                        }
                        else
                        {
                            tmpStr = StringHelper.GetReplace(tmpStr, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(strNameCharacter), eneoModel.EnOtherTitle));
                        }
                        if (tmpStr.IndexOf("[#ClassName]") > -1)//替换分类名称
                        {
                            tmpStr = StringHelper.GetReplace(tmpStr, "[#ClassName]", strOtherClassBll.GetModel(eneoModel.EnOtherClassId.Value).EnClassName);
                        }
                        else
                        {
                            tmpStr = StringHelper.GetReplace(tmpStr, "[#ClassName]", "");
                        }
                        tmpSb.Append(tmpStr);
                    }
                    tmpStr = strReturn;
                    tmpStr = StringHelper.GetReplace(tmpStr, Label_ChildContent, tmpSb.ToString());
                    sb.Append(tmpStr);
                }
                // Records that do not fill a whole row go into one last row.
                if (((List<EnOtherInfo>)myDt).Count > RowsJS * nShowColumns)
                {
                    string tmpStr = "";
                    StringBuilder tmpSb = new StringBuilder();
                    // Starts right after the last full row and takes the remaining count minus
                    // RowsJS * nShowColumns records.
                    SourceList<EnOtherInfo> myDv = myDt.GetRange(RowsJS * nShowColumns, ((List<EnOtherInfo>)myDt).Count - RowsJS * nShowColumns);
                    //处理记录循环
                    foreach (EnOtherInfo DR in (List<EnOtherInfo>)myDv)
                    {
                        EnOtherInfo eneoModel = DR;
                        n += 1;
                        tmpStr = "";
                        tmpStr = Label_ChildInserted;
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#Num]", n.ToString());
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#Numjs]", (n - 1).ToString());
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#Date]", DTime.FormatDate(eneoModel.EnAddDate.Value, 0));
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#Url]", Common.UrlStr(ContentFileName, "Id=" + eneoModel.ID, "En/"));
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#PhotoB]", GetPhoto(eneoModel.EnOtherPicBUrl, 1));
                        tmpStr = StringHelper.GetReplace(tmpStr, "[#PhotoS]", GetPhoto(eneoModel.EnOtherSmallUrl, 2));
                        if (TypeCon.StrToInt(strNameCharacter) == 0)
                        {
                            tmpStr = StringHelper.GetReplace(tmpStr, "[#Name]", eneoModel.EnOtherTitle);
                        }
                        else
                        {
                            tmpStr = StringHelper.GetReplace(tmpStr, "[#Name]", StringHelper.FixLengthB(TypeCon.StrToInt(strNameCharacter), eneoModel.EnOtherTitle));
                        }
                        if (tmpStr.IndexOf("[#ClassName]") > -1)//替换分类名称
                        {
                            tmpStr = StringHelper.GetReplace(tmpStr, "[#ClassName]", strOtherClassBll.GetModel(eneoModel.EnOtherClassId.Value).EnClassName);
                        }
                        else
                        {
                            tmpStr = StringHelper.GetReplace(tmpStr, "[#ClassName]", "");
                        }
                        tmpSb.Append(tmpStr);
                    }
                    // Padding tops the last row up to full width: with 10 records and 4 columns,
                    // (2 + 1) * 4 - 10 = 2 empty cells.
                    for (int i2 = 0; i2 < (RowsJS + 1) * nShowColumns - ((List<EnOtherInfo>)myDt).Count; i2++)
                    {
                        switch (nTempletLayout)
                        {
                            case 0:
                                tmpSb.Append("<td></td>");
                                break;
                            case 1:
                                tmpSb.Append("<li></li>");
                                break;
                            default:
                                break;
                        }
                    }
                    tmpStr = strReturn;
                    tmpStr = StringHelper.GetReplace(tmpStr, Label_ChildContent, tmpSb.ToString());
                    sb.Append(tmpStr);
                }
                // Once anything was rendered, the pager is appended only when WhetherPagination is
                // "0" and the label had a page sub-template.
                if (!Utils.StrIsNullOrEmpty(ReturnHTML.ToString()) || !Utils.StrIsNullOrEmpty(sb.ToString()))
                {
                    StringBuilder tmpsb = new StringBuilder();
                    tmpsb = ReturnHTML;
                    if (!Utils.StrIsNullOrEmpty(sb.ToString())) tmpsb = sb;
                    if (strWhetherPagination == "0" && Label_ChildPageContent.Length > 0)
                    {
                        // SetLink1 receives the total count, current page, page size and page
                        // unit, plus the ClassId when one is set.
                        string tmpStr = Label_ChildPageInserted;
                        if (nClassID != 0)
                        {
                            tmpStr = StringHelper.GetReplace(tmpStr, "[#PageUrl]", Common.UrlStr(showClassUrl, "Action=Page;ClassId=" + nClassID + ";pages=" + myPages, ""));
                            tmpStr = StringHelper.GetReplace(tmpStr, "[#NextPage]", SetLink1(myRows, myPages, nValue, strPageUnit, "", 1, "ClassId=" + nClassID));
                        }
                        else
                        {
                            tmpStr = StringHelper.GetReplace(tmpStr, "[#PageUrl]", Common.UrlStr(showClassUrl, "Action=Page;pages=" + myPages, ""));
                            tmpStr = StringHelper.GetReplace(tmpStr, "[#NextPage]", SetLink1(myRows, myPages, nValue, strPageUnit, "", 1, ""));
                        }
                        tmpsb.Append(tmpStr);
                    }
                    return tmpsb.ToString();
                }
                else if (TypeCon.StrToInt(strWhetherPagination) == 0)
                {
                    return "No information";
                }
                else
                {
                    return string.Empty;
                }
            }
        }
    }
}
