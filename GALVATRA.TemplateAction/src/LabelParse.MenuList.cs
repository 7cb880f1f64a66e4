/*
 * Renders two template labels: a navigation menu and a per-colour product photo block. Both
 * methods start from the inserted label text, read their settings with GetParamValue, and fill
 * [#...] placeholders with StringHelper.GetReplace, appending one filled copy per data row to a
 * StringBuilder whose text is returned. MenuList picks its rows by the GALVATRA:ChannelType
 * parameter and hands each copy to MenuClassReplace with a CSS value chosen by the row's position
 * and by whether it matches the current class ID or class path. EnProContentColorPhoto reads the
 * product Id from the URL and renders either only the default colour or every colour, optionally
 * repeating a nested child label per photo. EnProContentColorPhoto calls ParseLabelChild before it
 * reads Label_ChildInserted and Label_ChildContent.
 */
using System;
using PRINOFEN.Web;
using System.Data;
using GALVATRA.Common;
using MySoft.Data;
using System.Web;
using GALVATRA.Model;
using System.Text;
using GALVATRA.Pager;

namespace GALVATRA.TemplateAction
{
    /// <summary>
    /// 标签解析
    /// </summary>
    public partial class LabelParse
    {
        #region 菜单栏
        /// <summary>
        /// Renders one copy of the inserted label per menu entry for the channel named by
        /// GALVATRA:ChannelType, filling [#MenuName] and [#Url] and choosing a CSS class by the
        /// entry's position and whether it is the current one. Entries keep the order the data
        /// layer returns them in.
        /// </summary>
        public string MenuList()
        {
            // Label_Child is the raw template, and every loop iteration below starts a fresh copy
            // from it. Because strings are immutable, placeholders filled for one entry never
            // carry over into the next entry.
            string Label_Child = Label_Inserted;


            // Each parameter is read once, up front, as text. The numeric ones (ParentID, ClassID,
            // DefaultClassID) are converted with TypeCon.StrToInt further down.
            string ChannelType = GetParamValue("GALVATRA:ChannelType");//频道
            string DefaultClassID = GetParamValue("GALVATRA:DefaultClassID");//系统默认栏目ID
            string ClassID = GetParamValue("GALVATRA:ClassID");//栏目栏目ID
            string ParentID = GetParamValue("GALVATRA:ParentID");//父栏目
            // Six CSS values cover three positions (first, last, other) times two states (default,
            // current). Only the Pro and EnPro cases use the End pair; every other case styles the
            // last entry like any other non-first entry.
            string FirstDefaultCSS = GetParamValue("GALVATRA:FirstDefaultCSS");
            string FirstCurrentCSS = GetParamValue("GALVATRA:FirstCurrentCSS");
            string EndDefaultCSS = GetParamValue("GALVATRA:EndDefaultCSS");
            string EndCurrentCSS = GetParamValue("GALVATRA:EndCurrentCSS");
            string OtherDefaultCSS = GetParamValue("GALVATRA:OtherDefaultCSS");
            string OtherCurrentCSS = GetParamValue("GALVATRA:OtherCurrentCSS");
            // HaveChildFileName is the link target for classes whose child count is above zero,
            // and NoChildFileName is the target for the rest. The Abouts case always links to
            // NoChildFileName.
            string HaveChildFileName = GetParamValue("GALVATRA:HaveChildFileName");
            string NoChildFileName = GetParamValue("GALVATRA:NoChildFileName");

            // MenuType filters only the Abouts list. An empty value keeps every Abouts row.
            string MenuType = GetParamValue("GALVATRA:MenuType");

            // ParentId starts at 0 and is passed to StrToInt as its fallback. Every case except
            // Abouts keeps only rows whose ParentID equals it, so it picks which level of the
            // class tree is listed.
            int ParentId = 0;
            ParentId = TypeCon.StrToInt(ParentID, ParentId);//父ID

            int iClassId = 0;
            // The current entry's ID comes from ClassID when that converts to a non-zero number.
            // Otherwise it comes from a URL value via UrlOper.GetInt, with DefaultClassID as the
            // fallback. For example, ClassID "0" with ClassId=12 in the URL gives iClassId 12 for
            // the News channel.
            if (TypeCon.StrToInt(ClassID) == 0)//没有获取到栏目ID
            {
                // The about-us channels read the "Id" URL key because their menu links are built
                // with "Id=" (see the Abouts case). The class-based channels read "ClassId", which
                // matches the "ClassId=" links they build.
                if (ChannelType == "Abouts" || ChannelType == "EnAbouts")//关于我们
                {
                    iClassId = UrlOper.GetInt("Id", TypeCon.StrToInt(DefaultClassID));//速记ID
                }
                else
                {
                    iClassId = UrlOper.GetInt("ClassId", TypeCon.StrToInt(DefaultClassID));//速记ID
                }
            }
            else//有值
            {
                iClassId = TypeCon.StrToInt(ClassID);//速记ID
            }

            // strLabel holds the class path of the product or article being viewed. Only the
            // ProInfo, EnProInfo, NewInfo and EnNewInfo cases set it, and it stays empty when the
            // item is not found.
            string strLabel = string.Empty;
            StringBuilder sb = new StringBuilder();
            // i is the 1-based position within the current list. Each case resets it to 0 and
            // increments it before choosing a CSS value, so i == 1 identifies the first entry.
            int i = 0;
            // A ChannelType that matches no case leaves sb empty, so the method then returns an
            // empty string.
            switch (ChannelType)//频道
            {
                // Abouts lists about-us pages with no ParentID filter. The current page is the one
                // whose ID equals iClassId.
                case "Abouts":

                    i = 0;

                    SourceList<Abouts> lstAbouts = new SourceList<Abouts>();
                    // An empty MenuType keeps the full list returned by GetAllIlist.
                    if (Utils.StrIsNullOrEmpty(MenuType))
                    {
                        lstAbouts = new GALVATRA_Abouts().GetAllIlist();
                    }
                    else
                    {
                        // The filter is an exact, case-sensitive string comparison done in memory
                        // after loading every row. A MenuType that differs only in case or spacing
                        // therefore yields no entries.
                        lstAbouts = new GALVATRA_Abouts().GetAllIlist().FindAll(v => v.MenuType == MenuType);
                    }

                    foreach (Abouts thisAbouts in lstAbouts)
                    {
                        i++;
                        string str = "";
                        // str starts as the raw template. MenuClassReplace receives the whole copy
                        // plus the chosen CSS value, and its result replaces str before the
                        // placeholders are filled.
                        str = Label_Child;
                        // The first entry gets the First CSS pair and every later entry the Other
                        // pair. Within each pair, the current value is used when the row's ID
                        // equals iClassId.
                        if (i == 1)
                        {
                            if (thisAbouts.ID == iClassId)
                            {
                                str = MenuClassReplace(str, FirstCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, FirstDefaultCSS);
                            }
                        }
                        else
                        {
                            if (thisAbouts.ID == iClassId)
                            {
                                str = MenuClassReplace(str, OtherCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, OtherDefaultCSS);
                            }
                        }


                        // [#MenuName] and [#Url] are filled after the CSS step, on the same
                        // per-entry copy.
                        str = StringHelper.GetReplace(str, "[#MenuName]", thisAbouts.Title);

                        string strUrl = string.Empty;

                        // About pages always link to NoChildFileName with an "Id=" query and an
                        // empty third argument. The English cases pass "En/" in that position
                        // instead.
                        strUrl = Common.UrlStr(NoChildFileName, "Id=" + thisAbouts.ID, "");

                        str = StringHelper.GetReplace(str, "[#Url]", strUrl);

                        sb.Append(str);
                    }


                    break;
                // News, EnNews, Other, Pro and EnPro share one shape: take the classes whose
                // ParentID equals ParentId, mark the one whose ID equals iClassId, and choose the
                // link target by child count.
                case "News":
                    i = 0;
                    // The whole class table is loaded and filtered in memory, and the menu keeps
                    // the order that GetAllIlist returns.
                    SourceList<NewClass> lstNewClass = new GALVATRA_NewClass().GetAllIlist().FindAll(v => v.ParentID == ParentId);
                    foreach (NewClass thisNewClass in lstNewClass)
                    {
                        NewClass Model = thisNewClass;
                        i++;
                        string str = "";
                        str = Label_Child;
                        if (i == 1)
                        {
                            if (Model.ID == iClassId)
                            {
                                str = MenuClassReplace(str, FirstCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, FirstDefaultCSS);
                            }
                        }
                        else
                        {
                            if (Model.ID == iClassId)
                            {
                                str = MenuClassReplace(str, OtherCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, OtherDefaultCSS);
                            }
                        }


                        str = StringHelper.GetReplace(str, "[#MenuName]", Model.ClassName);

                        string strUrl = string.Empty;
                        // A class with ClassChildCount above zero links to HaveChildFileName. For
                        // example, a class with ID 8 and 3 children gets
                        // Common.UrlStr(HaveChildFileName, "ClassId=8", ""), while a class with no
                        // children links to NoChildFileName.
                        if (Model.ClassChildCount > 0)
                        {

                            strUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + Model.ID, "");
                        }
                        else
                        {

                            strUrl = Common.UrlStr(NoChildFileName, "ClassId=" + Model.ID, "");
                           
                        }

                        str = StringHelper.GetReplace(str, "[#Url]", strUrl);

                        sb.Append(str);
                    }

                    break;

                // EnNews differs from News only in reading EnClassName and EnClassChildCount and
                // in passing "En/" as the third argument to Common.UrlStr.
                case "EnNews":
                    i = 0;
                    // The English class table is filtered by the same ParentId as the Chinese one.
                    SourceList<EnNewClass> lstEnNewClass = new GALVATRA_EnNewClass().GetAllIlist().FindAll(v => v.ParentID == ParentId);
                    foreach (EnNewClass thisEnNewClass in lstEnNewClass)
                    {
                        EnNewClass Model = thisEnNewClass;
                        i++;
                        string str = "";
                        str = Label_Child;
                        if (i == 1)
                        {
                            if (Model.ID == iClassId)
                            {
                               str = MenuClassReplace(str, FirstCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, FirstDefaultCSS);
                            }
                        }
                        else
                        {
                            if (Model.ID == iClassId)
                            {
                                str = MenuClassReplace(str, OtherCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, OtherDefaultCSS);
                            }
                        }


                        str = StringHelper.GetReplace(str, "[#MenuName]", Model.EnClassName);

                        string strUrl = string.Empty;
                        if (Model.EnClassChildCount > 0)
                        {

                            strUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + Model.ID, "En/");
                        }
                        else
                        {

                            strUrl = Common.UrlStr(NoChildFileName, "ClassId=" + Model.ID, "En/");
                        }

                        str = StringHelper.GetReplace(str, "[#Url]", strUrl);

                        sb.Append(str);
                    }
                    break;
                // Other follows the News pattern over OtherClass rows, and passes an empty third
                // argument to Common.UrlStr.
                case "Other":
                    i = 0;
                    SourceList<OtherClass> lstOtherClass = new GALVATRA_OtherClass().GetAllIlist().FindAll(v => v.ParentID == ParentId);
                    foreach (OtherClass thisOtherClass in lstOtherClass)
                    {
                        i++;
                        string str = "";
                        str = Label_Child;
                        if (i == 1)
                        {
                            if (thisOtherClass.ID == iClassId)
                            {
                                str = MenuClassReplace(str, FirstCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, FirstDefaultCSS);
                            }
                        }
                        else
                        {
                            if (thisOtherClass.ID == iClassId)
                            {
                                str = MenuClassReplace(str, OtherCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, OtherDefaultCSS);
                            }
                        }


                        str = StringHelper.GetReplace(str, "[#MenuName]", thisOtherClass.ClassName);

                        string strUrl = string.Empty;
                        if (thisOtherClass.ClassChildCount > 0)
                        {

                            strUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + thisOtherClass.ID, "");
                        }
                        else
                        {

                            strUrl = Common.UrlStr(NoChildFileName, "ClassId=" + thisOtherClass.ID, "");
                        }

                        str = StringHelper.GetReplace(str, "[#Url]", strUrl);

                        sb.Append(str);
                    }
                    break;
                // Pro is the only non-English case that applies the End CSS pair to the last
                // entry.
                case "Pro":
                    i = 0;
                    SourceList<ProClass> lstProClass = new GALVATRA_ProClass().GetAllIlist().FindAll(v => v.ParentID == ParentId);
                    foreach (ProClass thisProClass in lstProClass)
                    {
                        ProClass Model = thisProClass;
                        i++;
                        string str = "";
                        str = Label_Child;
                        // i == 1 is tested before the last-entry test, so a one-entry list gets
                        // the First pair rather than the End pair. The entry whose i equals the
                        // list count gets the End pair. With 4 classes, the positions come out as
                        // First, Other, Other, End.
                        if (i == 1)
                        {
                            if (Model.ID == iClassId)
                            {
                                str = MenuClassReplace(str, FirstCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, FirstDefaultCSS);
                            }
                        }
                        else if (i == lstProClass.Count)
                        {
                            if (Model.ID == iClassId)
                            {
                                str = MenuClassReplace(str, EndCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, EndDefaultCSS);
                            }
                        }
                        else
                        {
                            if (Model.ID == iClassId)
                            {
                                str = MenuClassReplace(str, OtherCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, OtherDefaultCSS);
                            }
                        }


                        str = StringHelper.GetReplace(str, "[#MenuName]", Model.ClassName);

                        string strUrl = string.Empty;
                        if (Model.ClassChildCount > 0)
                        {

                            strUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + Model.ID, "");
                        }
                        else
                        {

                            strUrl = Common.UrlStr(NoChildFileName, "ClassId=" + Model.ID, "");
                        }

                        str = StringHelper.GetReplace(str, "[#Url]", strUrl);

                        sb.Append(str);
                    }

                    break;
                // EnPro repeats the Pro logic, including the End pair for the last entry, over
                // EnProClass rows and passes "En/" to Common.UrlStr.
                case "EnPro":
                    i = 0;
                    SourceList<EnProClass> lstEnProClass = new GALVATRA_EnProClass().GetAllIlist().FindAll(v => v.ParentID == ParentId);
                    foreach (EnProClass thisEnProClass in lstEnProClass)
                    {
                        EnProClass Model = thisEnProClass;
                        i++;
                        string str = "";
                        str = Label_Child;
                        if (i == 1)
                        {
                            if (Model.ID == iClassId)
                            {
                                str = MenuClassReplace(str, FirstCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, FirstDefaultCSS);
                            }
                        }
                        else if (i == lstEnProClass.Count)
                        {
                            if (Model.ID == iClassId)
                            {
                                str = MenuClassReplace(str, EndCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, EndDefaultCSS);
                            }
                        }
                        else
                        {
                            if (Model.ID == iClassId)
                            {
                                str = MenuClassReplace(str, OtherCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, OtherDefaultCSS);
                            }
                        }


                        str = StringHelper.GetReplace(str, "[#MenuName]", Model.EnClassName);

                        string strUrl = string.Empty;
                        if (Model.EnClassChildCount > 0)
                        {

                            strUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + Model.ID, "En/");
                        }
                        else
                        {

                            strUrl = Common.UrlStr(NoChildFileName, "ClassId=" + Model.ID, "En/");
                        }

                        str = StringHelper.GetReplace(str, "[#Url]", strUrl);

                        sb.Append(str);
                    }

                    break;
                // ProSearch replaces the iClassId resolved above with the q_proclassid URL value,
                // and it uses only the First and Other pairs.
                case "ProSearch":
                    i = 0;
                    string q_proclassid = UrlOper.GetString("q_proclassid");
                    // This overwrite affects only this case. The class list is still selected by
                    // ParentId.
                    iClassId = TypeCon.StrToInt(q_proclassid);
                    SourceList<ProClass> lstProClass2 = new GALVATRA_ProClass().GetAllIlist().FindAll(v => v.ParentID == ParentId);
                    foreach (ProClass thisProClass in lstProClass2)
                    {
                        ProClass Model = thisProClass;
                        i++;
                        string str = "";
                        str = Label_Child;
                        if (i == 1)
                        {
                            if (Model.ID == iClassId)
                            {
                                str = MenuClassReplace(str, FirstCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, FirstDefaultCSS);
                            }
                        }
                        else
                        {
                            if (Model.ID == iClassId)
                            {
                                str = MenuClassReplace(str, OtherCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, OtherDefaultCSS);
                            }
                        }


                        str = StringHelper.GetReplace(str, "[#MenuName]", Model.ClassName);

                        string strUrl = string.Empty;
                        if (Model.ClassChildCount > 0)
                        {

                            strUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + Model.ID, "");
                        }
                        else
                        {

                            strUrl = Common.UrlStr(NoChildFileName, "ClassId=" + Model.ID, "");
                        }

                        str = StringHelper.GetReplace(str, "[#Url]", strUrl);

                        sb.Append(str);
                    }
                    break;

                // EnProSearch is the English counterpart of ProSearch: it reads the same
                // q_proclassid key but lists EnProClass rows and uses the "En/" argument.
                case "EnProSearch":
                    i = 0;
                    string q_proclassid2 = UrlOper.GetString("q_proclassid");
                    iClassId = TypeCon.StrToInt(q_proclassid2);
                    SourceList<EnProClass> lstEnProClass2 = new GALVATRA_EnProClass().GetAllIlist().FindAll(v => v.ParentID == ParentId);
                    foreach (EnProClass thisEnProClass in lstEnProClass2)
                    {
                        EnProClass Model = thisEnProClass;
                        i++;
                        string str = "";
                        str = Label_Child;
                        if (i == 1)
                        {
                            if (Model.ID == iClassId)
                            {
                                str = MenuClassReplace(str, FirstCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, FirstDefaultCSS);
                            }
                        }
                        else
                        {
                            if (Model.ID == iClassId)
                            {
                                str = MenuClassReplace(str, OtherCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, OtherDefaultCSS);
                            }
                        }


                        str = StringHelper.GetReplace(str, "[#MenuName]", Model.EnClassName);

                        string strUrl = string.Empty;
                        if (Model.EnClassChildCount > 0)
                        {

                            strUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + Model.ID, "En/");
                        }
                        else
                        {

                            strUrl = Common.UrlStr(NoChildFileName, "ClassId=" + Model.ID, "En/");
                        }

                        str = StringHelper.GetReplace(str, "[#Url]", strUrl);

                        sb.Append(str);
                    }

                    break;
                // ProInfo decides which class is current by path containment instead of by ID. A
                // class is current when its ClassPath text appears anywhere inside the viewed
                // product's ProClassPath.
                case "ProInfo":
                    i = 0;
                    // The product is looked up from the "Id" URL key, with 0 when the key is
                    // absent.
                    int ProId = UrlOper.GetInt("Id", 0);

                    Products ModelProInfo = new GALVATRA_Products().GetModel(ProId);

                    // When no product is found, strLabel stays empty. IndexOf on an empty string
                    // returns -1 for any non-empty ClassPath, so no entry is marked current.
                    if (ModelProInfo != null)
                    {
                        strLabel = ModelProInfo.ProClassPath;
                    }

                    SourceList<ProClass> lstProClass3 = new GALVATRA_ProClass().GetAllIlist().FindAll(v => v.ParentID == ParentId);
                    foreach (ProClass thisProClass in lstProClass3)
                    {
                        ProClass Model = thisProClass;
                        i++;
                        string str = "";
                        str = Label_Child;
                        if (i == 1)
                        {
                            // This is a substring test. For example, a product path "0,3,7" and a
                            // class path "0,3" give IndexOf 0, which is above -1, so that class
                            // takes the current CSS.
                            if (strLabel.IndexOf(Model.ClassPath) > -1)
                            {
                                str = MenuClassReplace(str, FirstCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, FirstDefaultCSS);
                            }
                        }
                        else
                        {
                            if (strLabel.IndexOf(Model.ClassPath) > -1)
                            {
                                str = MenuClassReplace(str, OtherCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, OtherDefaultCSS);
                            }
                        }


                        str = StringHelper.GetReplace(str, "[#MenuName]", Model.ClassName);

                        string strUrl = string.Empty;
                        if (Model.ClassChildCount > 0)
                        {

                            strUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + Model.ID, "");
                        }
                        else
                        {

                            strUrl = Common.UrlStr(NoChildFileName, "ClassId=" + Model.ID, "");
                        }

                        str = StringHelper.GetReplace(str, "[#Url]", strUrl);

                        sb.Append(str);
                    }

                    break;
                // EnProInfo mirrors ProInfo, using EnProducts.EnProClassPath and
                // EnProClass.EnClassPath together with the "En/" argument.
                case "EnProInfo":
                    i = 0;
                    int ProId2 = UrlOper.GetInt("Id", 0);

                    EnProducts ModelEnProInfo = new GALVATRA_EnProducts().GetModel(ProId2);

                    if (ModelEnProInfo != null)
                    {
                        strLabel = ModelEnProInfo.EnProClassPath;
                    }

                    SourceList<EnProClass> lstEnProClass3 = new GALVATRA_EnProClass().GetAllIlist().FindAll(v => v.ParentID == ParentId);
                    foreach (EnProClass thisEnProClass in lstEnProClass3)
                    {
                        EnProClass Model = thisEnProClass;
                        i++;
                        string str = "";
                        str = Label_Child;
                        if (i == 1)
                        {
                            if (strLabel.IndexOf(Model.EnClassPath) > -1)
                            {
                                str = MenuClassReplace(str, FirstCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, FirstDefaultCSS);
                            }
                        }
                        else
                        {
                            if (strLabel.IndexOf(Model.EnClassPath) > -1)
                            {
                                str = MenuClassReplace(str, OtherCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, OtherDefaultCSS);
                            }
                        }


                        str = StringHelper.GetReplace(str, "[#MenuName]", Model.EnClassName);

                        string strUrl = string.Empty;
                        if (Model.EnClassChildCount > 0)
                        {

                            strUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + Model.ID, "En/");
                        }
                        else
                        {
                            strUrl = Common.UrlStr(NoChildFileName, "ClassId=" + Model.ID, "En/");
                        }

                        str = StringHelper.GetReplace(str, "[#Url]", strUrl);

                        sb.Append(str);
                    }

                    break;
                // NewInfo applies the same path-containment rule to news. The article found by the
                // "Id" URL key supplies ClassPath, and each NewClass whose ClassPath occurs in it
                // is current.
                case "NewInfo":
                    i = 0;
                    int NewId = UrlOper.GetInt("Id", 0);

                    News ModelNewInfo = new GALVATRA_News().GetModel(NewId);

                    if (ModelNewInfo != null)
                    {
                        strLabel = ModelNewInfo.ClassPath;
                    }

                    // The list is still chosen by ParentId. The path test only decides which
                    // listed class is styled as current.
                    SourceList<NewClass> lstNewClass3 = new GALVATRA_NewClass().GetAllIlist().FindAll(v => v.ParentID == ParentId);
                    foreach (NewClass thisNewClass in lstNewClass3)
                    {
                        NewClass Model = thisNewClass;
                        i++;
                        string str = "";
                        str = Label_Child;
                        if (i == 1)
                        {
                            if (strLabel.IndexOf(Model.ClassPath) > -1)
                            {
                                str = MenuClassReplace(str, FirstCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, FirstDefaultCSS);
                            }
                        }
                        else
                        {
                            if (strLabel.IndexOf(Model.ClassPath) > -1)
                            {
                                str = MenuClassReplace(str, OtherCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, OtherDefaultCSS);
                            }
                        }


                        str = StringHelper.GetReplace(str, "[#MenuName]", Model.ClassName);

                        string strUrl = string.Empty;
                        if (Model.ClassChildCount > 0)
                        {

                            strUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + Model.ID, "");
                        }
                        else
                        {

                            strUrl = Common.UrlStr(NoChildFileName, "ClassId=" + Model.ID, "");
                        }

                        str = StringHelper.GetReplace(str, "[#Url]", strUrl);

                        sb.Append(str);
                    }

                    break;
                // EnNewInfo is the English counterpart of NewInfo: it compares EnNews.EnClassPath
                // with EnNewClass.EnClassPath and uses the "En/" argument.
                case "EnNewInfo":
                    i = 0;
                    int NewId2 = UrlOper.GetInt("Id", 0);

                    EnNews ModelEnNewInfo = new GALVATRA_EnNews().GetModel(NewId2);

                    if (ModelEnNewInfo != null)
                    {
                        strLabel = ModelEnNewInfo.EnClassPath;
                    }

                    SourceList<EnNewClass> lstEnNewClass3 = new GALVATRA_EnNewClass().GetAllIlist().FindAll(v => v.ParentID == ParentId);
                    foreach (EnNewClass thisEnNewClass in lstEnNewClass3)
                    {
                        EnNewClass Model = thisEnNewClass;
                        i++;
                        string str = "";
                        str = Label_Child;
                        if (i == 1)
                        {
                            if (strLabel.IndexOf(Model.EnClassPath) > -1)
                            {
                                str = MenuClassReplace(str, FirstCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, FirstDefaultCSS);
                            }
                        }
                        else
                        {
                            if (strLabel.IndexOf(Model.EnClassPath) > -1)
                            {
                                str = MenuClassReplace(str, OtherCurrentCSS);
                            }
                            else
                            {
                                str = MenuClassReplace(str, OtherDefaultCSS);
                            }
                        }


                        str = StringHelper.GetReplace(str, "[#MenuName]", Model.EnClassName);

                        string strUrl = string.Empty;
                        if (Model.EnClassChildCount > 0)
                        {

                            strUrl = Common.UrlStr(HaveChildFileName, "ClassId=" + Model.ID, "En/");
                        }
                        else
                        {

                            strUrl = Common.UrlStr(NoChildFileName, "ClassId=" + Model.ID, "En/");
                        }

                        str = StringHelper.GetReplace(str, "[#Url]", strUrl);

                        sb.Append(str);
                    }

                    break;
            }


            // Entries are concatenated with no separator, so any markup between items must be part
            // of the inserted label itself.
            return sb.ToString();

        }

        #endregion

        #region 在线选色产品图片
        /// <summary>
        /// 在线选色产品图片
        /// </summary>
        /// <returns></returns>
        public string EnProContentColorPhoto()
        {
            // Label is the full inserted template, and each rendered colour gets its own filled
            // copy of it. In the default-photo mode, only the default colour is rendered.
            string Label = Label_Inserted;
            // This call must run before Label_ChildInserted and Label_ChildContent are read below,
            // because both the branch choice and the nested replacement use them.
            ParseLabelChild();
            // Option "ProPhoto" makes each colour emit every one of its photos; any other value
            // uses only the first photo.
            string Option = GetParamValue("GALVATRA:Option");
            string IsDefault = GetParamValue("GALVATRA:IsDefault");

            string IsDefault2 = string.Empty;
            // An empty IsDefault is treated as "否", so only the explicit value "是" selects the
            // default-photo mode.
            if (Utils.StrIsNullOrEmpty(IsDefault))
            {
                IsDefault2 = "否";
            }
            else
            {
                IsDefault2 = IsDefault;
            }

            #region 确认变量名
            StringBuilder strShowRowNews = new StringBuilder();
            StringBuilder strShowRowPhoto = new StringBuilder();
            #endregion

            // The product ID comes from the "Id" URL key, with 0 when the key is absent.
            int Id = 0;
            Id = UrlOper.GetInt("Id", Id);


            SourceList<EnProColor> lstEnProColor = new SourceList<EnProColor>();
            // This list holds every colour row for the product. Both non-default branches iterate
            // it, and its Count fills [#Count].
            lstEnProColor = new GALVATRA_EnProColor().GetList(Id);

            int Num = 0;

            #region 输出水平交错相册
            // In default-photo mode, only the colour row flagged IsDefault for this product is
            // rendered, and the method returns inside this branch.
            if (IsDefault2 == "是")//只输出默认图片
            {
                #region 将符合条件的取出来
                // ToSingle yields one row. When the product has no default colour, Model is null
                // and the method returns an empty string.
                EnProColor Model = DbSession.Default.From<EnProColor>().Where(GALVATRA.Model.EnProColor._.ProId == Id && GALVATRA.Model.EnProColor._.IsDefault== true).ToSingle();//取得具体的图片
                if (Model != null)
                {
                    // Each photo field holds several URLs separated by CRLF. The two resulting
                    // arrays are paired by index below.
                    string[] strpPhoto = StringHelper.SplitString(Model.ColorProPhotoUrl, "\r\n");//取得多图片
                    string[] strbPhoto = StringHelper.SplitString(Model.ColorProBPhotoUrl, "\r\n");//取得多图片

                    string strt = "";
                    strt = Label;
                    string strp = string.Empty;
                    string strb = string.Empty;

                    // Each URL becomes an IMG tag, and the tags are concatenated into strp and
                    // strb. Those strings are placed into the template once, after the loop.
                    for (int j = 0; j < strpPhoto.Length; j++)
                    {
                        // [#PNum] receives j + 1 and [#PNumjs] receives j, which are the 1-based
                        // and 0-based forms of the same index.
                        strt = StringHelper.GetReplace(strt, "[#PNum]", ((j + 1)).ToString());
                        strt = StringHelper.GetReplace(strt, "[#PNumjs]", j.ToString());
                        strp = strp + "<IMG src=\"" + strpPhoto[j].ToString() + "\">";
                        // When the second list is shorter, the missing positions still get a tag,
                        // with an empty src. For example, 3 and 2 URLs give 3 tags in each string,
                        // and the last tag in strb has src="".
                        strb = strb + "<IMG src=\"" + (j < strbPhoto.Length ? strbPhoto[j].ToString() : string.Empty) + "\">";
                    }

                    strt = StringHelper.GetReplace(strt, "[#ColorPSPhoto]", strp);
                    strt = StringHelper.GetReplace(strt, "[#ColorPBPhoto]", strb);
                    strShowRowPhoto.Append(strt);



                }

                // With no default colour, strShowRowPhoto is still empty, so an empty string is
                // returned.
                return strShowRowPhoto.ToString();

                #endregion

            }
            #endregion

            else
            {
                // Without a child label, each colour fills the whole Label directly. With a child
                // label, the child is repeated per photo and spliced into Label in place of
                // Label_ChildContent.
                if (Label_ChildInserted.Length == 0)//没有备用标签
                {
                    foreach (EnProColor thisEnProColor in lstEnProColor)
                    {
                        EnProColor Model2 = thisEnProColor;
                        Num++;

                        // Each colour starts from a fresh copy of the template.
                        string strP = "";
                        strP = Label;


                        // In ProPhoto mode, all of a colour's photos are fed through this one copy
                        // of Label, index by index. ColorPBPhoto falls back to an empty string
                        // when the second list is shorter.
                        if (Option == "ProPhoto")
                        {
                            string[] strpPhoto = StringHelper.SplitString(Model2.ColorProPhotoUrl, "\r\n");
                            string[] strbPhoto = StringHelper.SplitString(Model2.ColorProBPhotoUrl, "\r\n");
                            for (int j = 0; j < strpPhoto.Length; j++)
                            {
                                strP = StringHelper.GetReplace(strP, "[#PNum]", ((j + 1)).ToString());
                                strP = StringHelper.GetReplace(strP, "[#PNumjs]", j.ToString());
                                strP = StringHelper.GetReplace(strP, "[#ColorPSPhoto]", strpPhoto[j].ToString());
                                strP = StringHelper.GetReplace(strP, "[#ColorPBPhoto]", j < strbPhoto.Length ? strbPhoto[j].ToString() : string.Empty);
                            }
                        }
                        else
                        {
                            string[] strpPhoto = StringHelper.SplitString(Model2.ColorProPhotoUrl, "\r\n");
                            string[] strbPhoto = StringHelper.SplitString(Model2.ColorProBPhotoUrl, "\r\n");
                            // Outside ProPhoto mode, the photo placeholders are filled only when
                            // the colour has at least one URL; otherwise they remain as written in
                            // the template.
                            if (strpPhoto.Length > 0)
                            {
                                strP = StringHelper.GetReplace(strP, "[#PNum]", "1");
                                strP = StringHelper.GetReplace(strP, "[#PNumjs]", "0");
                                strP = StringHelper.GetReplace(strP, "[#ColorPSPhoto]", strpPhoto[0].ToString());
                                strP = StringHelper.GetReplace(strP, "[#ColorPBPhoto]", strbPhoto[0].ToString());
                            }
                        }






                        // The colour-level fields are filled after the photo placeholders, on the
                        // same copy.
                        strP = StringHelper.GetReplace(strP, "[#ColorPhoto]", GetPhoto(Model2.ColorPhotoUrl, 1));


                        strP = StringHelper.GetReplace(strP, "[#Name]", Model2.ColorName);

                        // [#Num] is the colour's 1-based position and [#Numjs] its 0-based one.
                        // For the third of 4 colours they are 3 and 2, and [#Count] is 4.
                        strP = StringHelper.GetReplace(strP, "[#Num]", Num.ToString());
                        strP = StringHelper.GetReplace(strP, "[#Numjs]", (Num - 1).ToString());
                        strP = StringHelper.GetReplace(strP, "[#Count]", lstEnProColor.Count.ToString());


                        strShowRowPhoto.Append(strP);






                    }

                    return strShowRowPhoto.ToString();
                }
                else
                {

                    // In child-label mode, each colour assembles its photo markup in its own
                    // builder and then embeds that markup into a copy of Label.
                    foreach (EnProColor thisEnProColor in lstEnProColor)
                    {
                        EnProColor Model2 = thisEnProColor;
                        Num++;

                        string strP = "";
                        // A new builder per colour keeps one colour's photo entries out of the
                        // next colour's output.
                        StringBuilder sb = new StringBuilder();

                        if (Option == "ProPhoto")
                        {
                            string[] strpPhoto = StringHelper.SplitString(Model2.ColorProPhotoUrl, "\r\n");
                            string[] strbPhoto = StringHelper.SplitString(Model2.ColorProBPhotoUrl, "\r\n");
                            for (int j = 0; j < strpPhoto.Length; j++)
                            {
                                // Each photo starts from a fresh copy of Label_ChildInserted. A
                                // colour with 3 photos therefore appends 3 copies, with PNum 1, 2,
                                // 3 and PNumjs 0, 1, 2.
                                strP = "";
                                strP = Label_ChildInserted;
                                strP = StringHelper.GetReplace(strP, "[#PNum]", ((j + 1)).ToString());
                                strP = StringHelper.GetReplace(strP, "[#PNumjs]", j.ToString());
                                strP = StringHelper.GetReplace(strP, "[#ColorPSPhoto]", strpPhoto[j].ToString());
                                strP = StringHelper.GetReplace(strP, "[#ColorPBPhoto]", j < strbPhoto.Length ? strbPhoto[j].ToString() : string.Empty);

                                sb.Append(strP);
                            }
                        }
                        else
                        {
                            string[] strpPhoto = StringHelper.SplitString(Model2.ColorProPhotoUrl, "\r\n");
                            string[] strbPhoto = StringHelper.SplitString(Model2.ColorProBPhotoUrl, "\r\n");
                            strP = "";
                            strP = Label_ChildInserted;
                            // A colour with no photo URLs appends nothing here, so its
                            // Label_ChildContent is later replaced by an empty string.
                            if (strpPhoto.Length > 0)
                            {
                                strP = StringHelper.GetReplace(strP, "[#PNum]", "1");
                                strP = StringHelper.GetReplace(strP, "[#PNumjs]", "0");
                                strP = StringHelper.GetReplace(strP, "[#ColorPSPhoto]", strpPhoto[0].ToString());
                                strP = StringHelper.GetReplace(strP, "[#ColorPBPhoto]", strbPhoto[0].ToString());
                                sb.Append(strP);
                            }
                        }
                        string strp2 = string.Empty;
                        strp2 = Label;
                        // The child block inside Label is swapped for the assembled per-photo
                        // markup. The remaining outer placeholders are then filled on this copy.
                        strp2 = StringHelper.GetReplace(strp2, Label_ChildContent, sb.ToString());

                        strp2 = StringHelper.GetReplace(strp2, "[#ColorPhoto]", GetPhoto(Model2.ColorPhotoUrl, 1));


                        strp2 = StringHelper.GetReplace(strp2, "[#Name]", Model2.ColorName);

                        strp2 = StringHelper.GetReplace(strp2, "[#Num]", Num.ToString());
                        strp2 = StringHelper.GetReplace(strp2, "[#Numjs]", (Num - 1).ToString());
                        strp2 = StringHelper.GetReplace(strp2, "[#Count]", lstEnProColor.Count.ToString());



                        // Child-label output is collected in strShowRowNews, a separate builder
                        // from the one the other modes use. It is returned once every colour has
                        // been processed.
                        strShowRowNews.Append(strp2);






                    }

                    return strShowRowNews.ToString();
                }
            }
        }

        #endregion

    }
}
