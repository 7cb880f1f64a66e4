/*
 * Builds the breadcrumb trail for a page from label parameters and the request query string.
 * PageNav reads the channel type, class-id sources, section title and file name through
 * GetParamValue, and resolves one working class id. It then starts the trail with a home link,
 * which uses the English label when the channel type begins with "En". A switch on the channel
 * type looks up the matching class or about record, appends links built by Common.UrlStr, and
 * returns from inside each case. Most English cases pass "En/" to UrlStr so their links resolve
 * under that folder.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using GALVATRA.Model;
using PRINOFEN.Web;
using GALVATRA.Caches;
using GALVATRA.Pager;
namespace GALVATRA.TemplateAction
{
    public partial class LabelParse
    {
        /// <summary>
        /// Returns the breadcrumb HTML for the current page, picked by the GALVATRA:ChannelType
        /// parameter; an unknown channel type yields an empty string.
        /// </summary>
        public string PageNav()
        {
            string strPageNav = Label_Inserted;
            // ChannelType picks the switch case. DefaultFileName and DefaultTitle form the section
            // link that nearly every case appends right after the home link.
            string ChannelType = GetParamValue("GALVATRA:ChannelType");
            string DefaultClassID = GetParamValue("GALVATRA:DefaultClassID");
            string CLassID = GetParamValue("GALVATRA:ClassID");
            string DefaultTitle = GetParamValue("GALVATRA:DefaultTitle");
            string DefaultFileName = GetParamValue("GALVATRA:DefaultFileName");
            // Stays 0 when no source yields a number. The list cases that build a ClassId
            // parameter leave it out in that case.
            int iCLassID = 0;
            // An explicit GALVATRA:ClassID wins; only when it is missing or zero does the ClassId
            // query value count, and DefaultClassID is the fallback when the query has none.
            if (TypeCon.StrToInt(CLassID) == 0)
            {
                // For example, with GALVATRA:ClassID absent, a query of ClassId=5 gives 5. With no
                // ClassId in the query and DefaultClassID "3", it gives 3.
                iCLassID = UrlOper.GetInt("ClassId", TypeCon.StrToInt(DefaultClassID));
            }
            else
            {
                iCLassID = TypeCon.StrToInt(CLassID);
            }
            // Every trail this method returns begins with this home link and the " >> " separator.
            // The Chinese link text means home page.
            strPageNav = "<a href=\"/\">首页</a> >> ";
            // Any channel type with the En prefix gets the English home label, so an English case
            // added to the switch needs that prefix to match.
            if (ChannelType.StartsWith("En"))
                strPageNav = "<a href=\"/\">Home</a> >> ";
            // Seeds the comma-delimited prefix that the product cases grow one segment at a time.
            // Starting with a comma makes the first prefix read ",3," rather than "3,". Only one
            // case runs per call, so the seed is never shared between cases.
            string m_Path = ",";
            // Each case returns its own trail. An unmatched channel type breaks out of the switch
            // and falls through to the empty-string return.
            switch (ChannelType)
            {
                // News trail: home >> section link >> class link. The class link goes to the News
                // page with the resolved ClassId and shows the class name.
                case "NewsList":
                    GALVATRA_NewClass news = new GALVATRA_NewClass();
                    GALVATRA.Model.NewClass model = news.GetModel(iCLassID);
                    if (model != null)
                    {
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a> >> <a href=\"" + Common.UrlStr("News", "ClassId=" + iCLassID) + "\">" + model.ClassName + "</a>";
                        return strPageNav;
                    }
                    // Reached when no news class exists for iCLassID, including when it is 0. Only
                    // the section link follows home.
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a>";
                    return strPageNav;
                // English news follows the same shape as the news case. It takes the class name
                // from EnClassName and builds both found-class links under En/.
                case "EnNewsList":
                    GALVATRA_EnNewClass enNews = new GALVATRA_EnNewClass();
                    EnNewClass enModel = enNews.GetModel(iCLassID);
                    if (enModel != null)
                    {
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, "", "En/") + "\">" + DefaultTitle + "</a> >> <a href=\"" + Common.UrlStr("News", "ClassId=" + iCLassID, "En/") + "\">" + enModel.EnClassName + "</a>";
                        return strPageNav;
                    }
                    else
                    {
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a>";
                        return strPageNav;
                    }
                // Product trail walks the class's ClassPath so that each ancestor level gets its
                // own crumb after the section link.
                case "ProList":
                    GALVATRA_ProClass ProClass = new GALVATRA_ProClass();
                    GALVATRA.Model.ProClass model_ProClass = ProClass.GetModel(iCLassID);
                    // The section link is appended before the lookup is checked, so the ancestor
                    // crumbs built below follow it directly.
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a>";
                    if (model_ProClass != null)
                    {
                        // Worked example: for ClassPath ",3,7,12," any empty entries are skipped.
                        // m_Path grows to ",3,", then ",3,7,", then ",3,7,12,". Each prefix is
                        // passed to the string overload of GetModel to fetch that level's class.
                        string[] strPath = StringHelper.SplitString(model_ProClass.ClassPath, ",");
                        for (int i = 0; i < strPath.Length; i++)
                        {
                            if (!Utils.StrIsNullOrEmpty(strPath[i]))
                            {
                                m_Path = m_Path + strPath[i] + ",";
                                // A prefix that matches no class adds no crumb, and the walk moves
                                // on to the next segment.
                                GALVATRA.Model.ProClass TempModel = ProClass.GetModel(m_Path);
                                if (TempModel != null)
                                {
                                    // The text is the ancestor's ClassName, but the link carries
                                    // iCLassID, the id resolved at the top.
                                    strPageNav = strPageNav + " >> <a href=\"" + Common.UrlStr("Pro", "ClassId=" + iCLassID) + "\">" + TempModel.ClassName + "</a>";
                                }
                            }
                        }
                        return strPageNav;
                    }
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a>";
                    return strPageNav;
                // English product trail uses the same prefix walk over EnClassPath, with crumb
                // text from EnClassName and links under En/.
                case "EnProList":
                    GALVATRA_EnProClass enProClass = new GALVATRA_EnProClass();
                    EnProClass enModel_ProClass = enProClass.GetModel(iCLassID);
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, "", "En/") + "\">" + DefaultTitle + "</a>";
                    if (enModel_ProClass != null)
                    {
                        string[] strPath = StringHelper.SplitString(enModel_ProClass.EnClassPath, ",");
                        for (int i = 0; i < strPath.Length; i++)
                        {
                            if (!Utils.StrIsNullOrEmpty(strPath[i]))
                            {
                                m_Path = m_Path + strPath[i] + ",";
                                EnProClass TempModel = enProClass.GetModel(m_Path);
                                if (TempModel != null)
                                {
                                    strPageNav = strPageNav + " >> <a href=\"" + Common.UrlStr("Pro", "ClassId=" + iCLassID, "En/") + "\">" + TempModel.EnClassName + "</a>";
                                }
                            }
                        }
                        return strPageNav;
                    }
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, "", "En/") + "\">" + DefaultTitle + "</a>";
                    return strPageNav;
                // Product search runs the same ancestor walk as the product list, but starts from
                // the q_proclassid query value.
                case "ProSearchList":
                    GALVATRA_ProClass ProSearchClass = new GALVATRA_ProClass();
                    // Search pages take the class from the q_proclassid query value and ignore
                    // iCLassID, so GALVATRA:ClassID has no effect here.
                    int q_ProClassId = UrlOper.GetInt("q_proclassid",0);
                    // When q_proclassid is missing, the id is 0, and the trail ends with the
                    // search label unless a class is returned for 0.
                    GALVATRA.Model.ProClass model_ProSearchClass = ProSearchClass.GetModel(q_ProClassId);
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a>";
                    if (model_ProSearchClass != null)
                    {
                        string[] strPath = StringHelper.SplitString(model_ProSearchClass.ClassPath, ",");
                        for (int i = 0; i < strPath.Length; i++)
                        {
                            if (!Utils.StrIsNullOrEmpty(strPath[i]))
                            {
                                m_Path = m_Path + strPath[i] + ",";
                                GALVATRA.Model.ProClass TempModel = ProSearchClass.GetModel(m_Path);
                                if (TempModel != null)
                                {
                                    // Each crumb here links to the Pro page with the search class
                                    // id, not iCLassID.
                                    strPageNav = strPageNav + " >> <a href=\"" + Common.UrlStr("Pro", "ClassId=" + q_ProClassId) + "\">" + TempModel.ClassName + "</a>";
                                }
                            }
                        }
                        return strPageNav;
                    }
                    // Plain-text tail (Chinese for product search), used when the search has no
                    // matching class.
                    strPageNav = strPageNav + " >> 产品搜索";
                    return strPageNav;
                // English product search mirrors the product search case. It reads q_proclassid,
                // walks EnClassPath, and adds "Product Search" when no class is found.
                case "EnProSearchList":
                    GALVATRA_EnProClass enProSearchClass = new GALVATRA_EnProClass();
                    int q_EnProClassId = UrlOper.GetInt("q_proclassid",0);
                    EnProClass model_EnProSearchClass = enProSearchClass.GetModel(q_EnProClassId);
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, "", "En/") + "\">" + DefaultTitle + "</a>";
                    if (model_EnProSearchClass != null)
                    {
                        string[] strPath = StringHelper.SplitString(model_EnProSearchClass.EnClassPath, ",");
                        for (int i = 0; i < strPath.Length; i++)
                        {
                            if (!Utils.StrIsNullOrEmpty(strPath[i]))
                            {
                                m_Path = m_Path + strPath[i] + ",";
                                EnProClass TempModel = enProSearchClass.GetModel(m_Path);
                                if (TempModel != null)
                                {
                                    strPageNav = strPageNav + " >> <a href=\"" + Common.UrlStr("Pro", "ClassId=" + q_EnProClassId, "En/") + "\">" + TempModel.EnClassName + "</a>";
                                }
                            }
                        }
                        return strPageNav;
                    }
                    strPageNav = strPageNav + " >> Product Search";
                    return strPageNav;
                // The Id query value is carried into the link so it points back to the same about
                // entry. An Id of 0 leaves the parameter string empty.
                case "About":
                    int iId=UrlOper.GetInt("Id", 0);
                    string urlAboutsParam="";
                    if(iId!=0)
                        urlAboutsParam="Id="+iId;
                    GALVATRA_Abouts abouts = new GALVATRA_Abouts();
                    // The record is looked up by iCLassID, while the Id query value only shapes
                    // the link.
                    Abouts aboutsModel=abouts.GetModel(iCLassID);
                    if(aboutsModel!=null)
                    {
                        // The found record's Title replaces DefaultTitle as link text, and this
                        // single link is the whole trail after home.
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, urlAboutsParam) + "\">" + aboutsModel.Title + "</a>";
                        return strPageNav;
                    }
                    else
                    {
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, urlAboutsParam) + "\">" + DefaultTitle + "</a>";
                        return strPageNav;
                    }
                // English about mirrors the about case, using EnTitle for the link text and
                // building both links under En/.
                case "EnAbout":
                    int enId=UrlOper.GetInt("Id", 0);
                    string enUrlAboutsParam="";
                    if(enId!=0)
                        enUrlAboutsParam="Id="+enId;
                    GALVATRA_EnAbouts enAbouts = new GALVATRA_EnAbouts();
                    EnAbouts enAboutsModel=enAbouts.GetModel(iCLassID);
                    if(enAboutsModel!=null)
                    {
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, enUrlAboutsParam, "En/") + "\">" + enAboutsModel.EnTitle + "</a>";
                        return strPageNav;
                    }
                    else
                    {
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, enUrlAboutsParam, "En/") + "\">" + DefaultTitle + "</a>";
                        return strPageNav;
                    }
                // Job list has no record lookup, only the section link.
                case "JobsList":
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a>";
                    return strPageNav;
                case "EnJobsList":
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, "", "En/") + "\">" + DefaultTitle + "</a>";
                    return strPageNav;
                case "JobsApply":
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a> >> 我要应聘";
                    return strPageNav;
                // English apply page ends with the plain-text "Apply" after the section link.
                case "EnJobsApply":
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a> >> Apply";
                    return strPageNav;
                // Download trail has three outcomes. There is a class link only when a class is
                // found and the query has ClassId. A found class without a query ClassId gets just
                // the section link. A missing class gets a section link carrying the id.
                case "DownsList":
                    GALVATRA_DownClass downsClass = new GALVATRA_DownClass();
                    GALVATRA.Model.DownClass model_DownsClass = downsClass.GetModel(iCLassID);
                    // Holds "ClassId=n" only for a non-zero resolved id, so UrlStr receives an
                    // empty parameter string for 0.
                    string urlDownsParam = "";
                    if (iCLassID != 0)
                        urlDownsParam = "ClassId=" + iCLassID;
                    if (model_DownsClass != null)
                    {
                        // Checks the raw query value, not iCLassID: a class resolved only from
                        // GALVATRA:ClassID or DefaultClassID shows just the default title link,
                        // without the class link.
                        if (UrlOper.GetInt("ClassId", 0) != 0)
                        {
                            // Example: with ?ClassId=4 and class 4 found, the trail is home >>
                            // section >> class name linked with ClassId=4.
                            strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a> >> <a href=\"" + Common.UrlStr(DefaultFileName, urlDownsParam) + "\">" + model_DownsClass.ClassName + "</a>";
                        }
                        else
                        {
                            strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a>";
                        }
                        return strPageNav;
                    }
                    else
                    {
                        // No class found: the section link itself carries the ClassId parameter
                        // whenever iCLassID is non-zero.
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, urlDownsParam) + "\">" + DefaultTitle + "</a>";
                        return strPageNav;
                    }

                // English downloads use the same three-way rule as downloads, with class text from
                // EnClassName.
                case "EnDownsList":
                    GALVATRA_EnDownClass enDownsClass = new GALVATRA_EnDownClass();
                    GALVATRA.Model.EnDownClass model_EnDownsClass = enDownsClass.GetModel(iCLassID);
                    string urlEnDownsParam = "";
                    if (iCLassID != 0)
                        urlEnDownsParam = "ClassId=" + iCLassID;
                    if (model_EnDownsClass != null)
                    {
                        if (UrlOper.GetInt("ClassId", 0) != 0)
                        {
                            strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a> >> <a href=\"" + Common.UrlStr(DefaultFileName, urlEnDownsParam) + "\">" + model_EnDownsClass.EnClassName + "</a>";
                        }
                        else
                        {
                            strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a>";
                        }
                        return strPageNav;
                    }
                    else
                    {
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, urlEnDownsParam) + "\">" + DefaultTitle + "</a>";
                        return strPageNav;
                    }
                // Brand trail follows the same three-way rule as downloads: a class link only for
                // a found class with a query ClassId.
                case "BrandsList":
                    GALVATRA_BrandClass brandClass = new GALVATRA_BrandClass();
                    GALVATRA.Model.BrandClass model_BrandClass = brandClass.GetModel(iCLassID);
                    string urlBrandsParam = "";
                    if (iCLassID != 0)
                        urlBrandsParam = "ClassId=" + iCLassID;
                    if (model_BrandClass != null)
                    {
                        if (UrlOper.GetInt("ClassId", 0) != 0)
                        {
                            strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a> >> <a href=\"" + Common.UrlStr(DefaultFileName, urlBrandsParam) + "\">" + model_BrandClass.ClassName + "</a>";
                        }
                        else
                        {
                            strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a>";
                        }
                        return strPageNav;
                    }
                    else
                    {
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, urlBrandsParam) + "\">" + DefaultTitle + "</a>";
                        return strPageNav;
                    }
                // English brands repeat the brand structure, with the English brand class model as
                // the lookup source.
                case "EnBrandsList":
                    GALVATRA_EnBrandClass enBrandClass = new GALVATRA_EnBrandClass();
                    GALVATRA.Model.EnBrandClass model_EnBrandClass = enBrandClass.GetModel(iCLassID);
                    string urlEnBrandsParam = "";
                    if (iCLassID != 0)
                        urlEnBrandsParam = "ClassId=" + iCLassID;
                    if (model_EnBrandClass != null)
                    {
                        if (UrlOper.GetInt("ClassId", 0) != 0)
                        {
                            strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a> >> <a href=\"" + Common.UrlStr(DefaultFileName, urlEnBrandsParam) + "\">" + model_EnBrandClass.ClassName + "</a>";
                        }
                        else
                        {
                            strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a>";
                        }
                        return strPageNav;
                    }
                    else
                    {
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, urlEnBrandsParam) + "\">" + DefaultTitle + "</a>";
                        return strPageNav;
                    }
                // Other-info trail uses the same found-class and query-ClassId rule as downloads
                // and brands.
                case "OtherInfoList":
                    GALVATRA_OtherClass otherInfoClass = new GALVATRA_OtherClass();
                    GALVATRA.Model.OtherClass model_OtherInfoClass = otherInfoClass.GetModel(iCLassID);
                    string urlOtherInfoParam = "";
                    if (iCLassID != 0)
                        urlOtherInfoParam = "ClassId=" + iCLassID;
                    if (model_OtherInfoClass != null)
                    {
                        if (UrlOper.GetInt("ClassId", 0) != 0)
                        {
                            strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a> >> <a href=\"" + Common.UrlStr(DefaultFileName, urlOtherInfoParam) + "\">" + model_OtherInfoClass.ClassName + "</a>";
                        }
                        else
                        {
                            strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a>";
                        }
                        return strPageNav;
                    }
                    else
                    {
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, urlOtherInfoParam) + "\">" + DefaultTitle + "</a>";
                        return strPageNav;
                    }
                // One link after home, with the found class's EnClassName as text and DefaultTitle
                // otherwise. There is no separate section link in front of it.
                case "EnOtherInfoList":
                    GALVATRA_EnOtherClass enOtherInfoClass = new GALVATRA_EnOtherClass();
                    GALVATRA.Model.EnOtherClass model_EnOtherInfoClass = enOtherInfoClass.GetModel(iCLassID);
                    if (model_EnOtherInfoClass != null)
                    {
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, "", "En/") + "\">" + model_EnOtherInfoClass.EnClassName + "</a>";
                        return strPageNav;
                    }
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, "", "En/") + "\">" + DefaultTitle + "</a>";
                    return strPageNav;
                // Video trail is a single link to DefaultFileName, labelled with the class name
                // when found and DefaultTitle otherwise.
                case "VideoList":
                    GALVATRA_VideoClass videoClass = new GALVATRA_VideoClass();
                    GALVATRA.Model.VideoClass model_VideoClass = videoClass.GetModel(iCLassID);
                    if (model_VideoClass != null)
                    {
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + model_VideoClass.ClassName + "</a>";
                        return strPageNav;
                    }
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a>";
                    return strPageNav;
                // English video works like the video case, with both links built under En/.
                case "EnVideoList":
                    GALVATRA_EnVideoClass enVideoClass = new GALVATRA_EnVideoClass();
                    GALVATRA.Model.EnVideoClass model_EnVideoClass = enVideoClass.GetModel(iCLassID);
                    if (model_EnVideoClass != null)
                    {
                        strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, "", "En/") + "\">" + model_EnVideoClass.ClassName + "</a>";
                        return strPageNav;
                    }
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, "", "En/") + "\">" + DefaultTitle + "</a>";
                    return strPageNav;
                // Feedback has no lookup, only the section link after home.
                case "FeedBack":
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName) + "\">" + DefaultTitle + "</a>";
                    return strPageNav;
                // English feedback is the same single section link, built under En/.
                case "EnFeedBack":
                    strPageNav = strPageNav + "<a href=\"" + Common.UrlStr(DefaultFileName, "", "En/") + "\">" + DefaultTitle + "</a>";
                    return strPageNav;
                default:
                    break;

            }
            // Reached only when ChannelType matches none of the cases, so the caller gets no
            // breadcrumb at all.
            return string.Empty;
        }
    }
}
