/*
 * Builds the site's HTML pages from skin files. Each page method reads a skin through ReadContent
 * into the by-ref page string, loads records through DbSession or the business classes, and fills
 * placeholder tags with record fields, repeated list blocks, breadcrumb links and pager markup
 * from SetLink1. The list pages share one flow. GetStyle finds the style tag and the style file's
 * text is put into the page. Its loop section between {$CycBegin} and {$CycEnd} is repeated per
 * record in groups, and the inserted text is then swapped for the rendered groups. On the news and
 * product lists GetMenu then expands menu tags. SiteLabel and ReplacePublicTag fill the tags
 * common to every page from the Cms settings record, which is loaded when an instance is created,
 * and they also bring in extra label files. ReadContent overwrites the whole page string, so any
 * tag work must come after it.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Config;
using GALVATRA.Model;
using GALVATRA.Pager;
using System.IO;

namespace PRINOFEN.Web
{
    /// <summary>
    /// This builds pages by loading a skin file and replacing its {$...} and &lt;galvatra:...&gt;
    /// tags in order. Most methods work on the page string by ref.
    /// </summary>
    public class GALVATRA_Templates
    {
        /// <summary>
        /// Settings reader shared by ReturnQQCode and TMap. Both query it with a settings path and
        /// the attribute name "value", and TMap pastes the returned text straight into inline
        /// script, so the stored value has to be in script form.
        /// </summary>
        private GALVATRA_SystemData bllSystemData = new GALVATRA_SystemData();
        /// <summary>
        /// 读取页面
        /// </summary>
        /// <param name="_pagestr"></param>
        /// <param name="FilePath">文件路径</param>
        public void ReadContent(ref string _pagestr, string FilePath)
        {
            // Replaces whatever the caller passed in. The skin is read from the Skins folder under
            // the site root, so FilePath is relative to it: "news.htm" maps to /Skins/news.htm.
            // Every page method calls this first and only then edits the result, so any work done
            // on _pagestr before this call is discarded.
            _pagestr = FileSystemObject.ReadFile(UrlOper.GetMapPath("/Skins/" + FilePath));
            // Appends a hidden span holding the render time and a fixed credit text after the last
            // character of the skin. Every page built here ends with it, even past a closing html
            // tag in the skin.
            _pagestr = _pagestr + "<span style=\"display:none\">Published at " + DateTime.Now.ToString() + ", Powered By dratavik(李明 0000-00000000)</span>";
        }
        /// <summary>
        /// 读取内容
        /// </summary>
        /// <param name="Content"></param>
        /// <returns></returns>
        public string GetUserTag(string Content)
        {
            // The dollar sign is escaped to match literally, and the braces are literal because
            // they do not form a quantifier. The (.*) group is greedy and does not cross a
            // newline, so one match runs to the last closing brace on its line.
            string pattern = "{\\$GALVATRA_My_+(.*)}";
            string tag;
            int begin, end;
            string strt;
            // Regex.Matches runs once on the Content passed in, so reassigning Content inside the
            // loop does not change which matches are visited. Each replacement, though, works on
            // the latest Content.
            foreach (Match match in Regex.Matches(Content, pattern))
            {
                tag = "";
                tag = match.ToString();
                // begin and end bound the part of the matched text that is used as the label name.
                // It starts at a fixed offset from where the prefix starts and ends at the first
                // closing brace inside the match.
                begin = tag.ToString().IndexOf("{$GALVATRA_My_") + 9;
                end = tag.ToString().IndexOf("}");
                if (tag.ToString().Substring(begin, end - begin).ToString() != null)
                {
                    strt = tag.ToString().Substring(begin, end - begin);
                    // GetReplace gets the tag text rebuilt from the name, together with the
                    // contents of the label file read from /skins/Label/ with the .html extension
                    // (the style and menu labels use .htm). Tags inside the loaded text are left
                    // for later steps, such as GetContentTag and GetStyleList in SiteLabel.
                    Content = StringHelper.GetReplace(Content, "{$GALVATRA_My_" + strt + "}", FileSystemObject.ReadFile(UrlOper.GetMapPath("/skins/Label/" + strt + ".html")));
                }
                else
                {
                    return Content;
                }
            }
            // Input with no matching tag comes back unchanged. Each tag handled in the loop has
            // already been handed to GetReplace along with its label file's text.
            return Content;
        }
        /// <summary>
        /// 替换内容样式
        /// </summary>
        /// <param name="Content"></param>
        /// <param name="StyleContent"></param>
        /// <param name="pagesize"></param>
        /// <param name="Label"></param>
        /// <param name="JJCount"></param>
        public void GetStyle(string Content, ref string StyleContent, ref int pagesize, ref string Label, ref int JJCount)
        {
            // GetStyle only reports what it found through its ref outputs and never changes
            // Content. The list-page callers then put StyleContent into the page themselves, using
            // Label to find where it goes.
            string pattern = "{\\$GALVATRA_Style_+(.*)}";
            string tag;
            int begin, end;
            string strt;
            string[] parts = new string[] { };
            // Every match overwrites all four outputs, so with several style tags only the last
            // one counts. With none, the outputs keep the caller's values; every caller here
            // starts from empty strings and zeros.
            foreach (Match match in Regex.Matches(Content, pattern))
            {
                tag = "";
                tag = match.ToString();
                begin = tag.ToString().IndexOf("{$GALVATRA_Style_") + 12;
                end = tag.ToString().IndexOf("}");
                if (tag.ToString().Substring(begin, end - begin).ToString() != null)
                {
                    strt = tag.ToString().Substring(begin, end - begin);
                    // The name splits on underscores into at least three fields: [0] is the label
                    // file under /skins/Label/ with the .htm extension, [1] is returned as
                    // pagesize and [2] as JJCount. With fewer than three fields, the array
                    // indexing below throws IndexOutOfRangeException.
                    parts = StringHelper.SplitString(strt, "_");
                    // The callers multiply this value by the group size taken from the style
                    // file's loop marker to get the records per page. For example, 3 here and a
                    // group size of 4 ask for 12 records per page.
                    pagesize = TypeCon.StrToInt(parts[1]);
                    // JJCount is a summary length. Only TProductsClass reads it, and it fills the
                    // summary tag only when JJCount is above zero.
                    JJCount = TypeCon.StrToInt(parts[2]);
                    StyleContent = FileSystemObject.ReadFile(UrlOper.GetMapPath("/skins/Label/" + parts[0] + ".htm"));
                    // Label is the tag text the caller later hands to GetReplace together with
                    // StyleContent, so that the style file's text takes its place in the page.
                    Label = "{$GALVATRA_Style_" + strt + "}";
                }
            }
        }
        /// <summary>
        /// 获取内容
        /// </summary>
        /// <param name="Content"></param>
        public void GetStyleList(ref string Content)
        {
            // Renders self-contained list tags. Unlike the list pages, each tag carries its own
            // label file, row count and filter, and the records always come from the first page of
            // results.
            string pattern = "{\\$GALVATRA_StyleList_+(.*)}";
            string styleFile = string.Empty;
            int rowCount = 0;

            string StyleObj = string.Empty;
            string Label = string.Empty;
            string StyleContent1 = string.Empty;
            int Classid = 0;
            int TClassId = 0;
            int begin3, end3;
            string strt;
            // Each iteration handles one tag on its own, and the variables declared before the
            // loop are overwritten for each tag. A tag whose first field is neither Products nor
            // OtherInfo is left in Content unchanged.
            foreach (Match match in Regex.Matches(Content, pattern))
            {
                strt = "";
                strt = match.ToString();
                begin3 = strt.ToString().IndexOf("{$GALVATRA_StyleList_") + 16;
                end3 = strt.ToString().IndexOf("}");
                if (strt.ToString().Substring(begin3, end3 - begin3).ToString() != null)
                {
                    string item = strt.ToString().Substring(begin3, end3 - begin3);
                    // Fields by index: [0] data source, [1] label file name (.htm under
                    // /skins/Label/), [2] row count, [3] a mode for Products or the OtherType for
                    // OtherInfo, [4] a class id. All five are required; with fewer, the indexing
                    // throws.
                    string[] data = StringHelper.SplitString(item, "_");
                    StyleObj = data[0];
                    styleFile = FileSystemObject.ReadFile(UrlOper.GetMapPath("/skins/Label/" + data[1] + ".htm"));
                    rowCount = TypeCon.StrToInt(data[2]);
                    Classid = TypeCon.StrToInt(data[3]);
                    TClassId = TypeCon.StrToInt(data[4]);
                    Label = "{$GALVATRA_StyleList_" + item + "}";
                    // StyleArea keeps the untouched label text. Both the item template and the
                    // outer markup of every block are cut from it again for each group.
                    string StyleArea = styleFile;
                    if (StyleObj == "Products")
                    {
                        string Css = "";
                        string Css1 = "";
                        StringBuilder builder = new StringBuilder();
                        // The label marks its repeated section as
                        // {$CycBegin}【settings】...{$CycEnd}. Css is what HCode returns in mode 2
                        // between "{$CycBegin}【" and "】". Css1 is what it returns between that
                        // whole opening and {$CycEnd}, and it serves as the per-item template that
                        // is copied and filled for each record.
                        Css = StringHelper.HCode(2, StyleArea, "{\\$CycBegin}【", "】");
                        Css1 = StringHelper.HCode(2, StyleArea, "{\\$CycBegin}【" + Css + "】", "{\\$CycEnd}");
                        // Only the first comma-separated setting counts: it is the group size, the
                        // number of items per repeated block. It must be positive, because a zero
                        // makes the integer divisions by PageSize below throw
                        // DivideByZeroException.
                        int PageSize = TypeCon.StrToInt(StringHelper.SplitString(Css, ",")[0]);
                        int RsCount = 0;
                        int Num2 = 0;
                        SourceList<GALVATRA.Model.Products> list2 = new SourceList<GALVATRA.Model.Products>();
                        // Mode 1 takes all products, mode 2 only those with ProIsRec equal to 1,
                        // and any other mode the products in class TClassId. Each branch orders by
                        // ID descending and asks ToListPage for page 1 holding PageSize * rowCount
                        // records; groups of 4 and 3 rows give the 12 newest.
                        if (Classid == 1)
                        {
                            RsCount = DbSession.Default.Count<GALVATRA.Model.Products>(WhereClip.All);
                            Num2 = PageSize * rowCount;
                            list2 = DbSession.Default.From<GALVATRA.Model.Products>().Where(WhereClip.All).OrderBy(GALVATRA.Model.Products._.ID.Desc).ToListPage(Num2, 1).DataSource as SourceList<GALVATRA.Model.Products>;
                        }
                        else if (Classid == 2)
                        {
                            RsCount = DbSession.Default.Count<GALVATRA.Model.Products>(GALVATRA.Model.Products._.ProIsRec == 1);
                            Num2 = PageSize * rowCount;
                            list2 = DbSession.Default.From<GALVATRA.Model.Products>().Where(GALVATRA.Model.Products._.ProIsRec == 1).OrderBy(GALVATRA.Model.Products._.ID.Desc).ToListPage(Num2, 1).DataSource as SourceList<GALVATRA.Model.Products>;
                        }
                        else
                        {
                            RsCount = DbSession.Default.Count<GALVATRA.Model.Products>(GALVATRA.Model.Products._.ProClassId == TClassId);
                            Num2 = PageSize * rowCount;
                            list2 = DbSession.Default.From<GALVATRA.Model.Products>().Where(GALVATRA.Model.Products._.ProClassId == TClassId).OrderBy(GALVATRA.Model.Products._.ID.Desc).ToListPage(Num2, 1).DataSource as SourceList<GALVATRA.Model.Products>;
                        }
                        int Num = 0;
                        // The items are cut into NumCo full groups, and each group is rendered
                        // inside its own copy of the label's outer markup. For example, 10
                        // products with PageSize 4 give NumCo 2, so items 1-4 and 5-8 form two
                        // blocks, and the check after the loop puts items 9-10 into a third.
                        int NumCo = list2.Count / PageSize;
                        for (int i = 0; i < NumCo; i++)
                        {
                            string CycStr2 = "";
                            StringBuilder builder2 = new StringBuilder();
                            SourceList<GALVATRA.Model.Products> list3 = list2.GetRange(i * PageSize, PageSize);
                            foreach (GALVATRA.Model.Products entity in list3)
                            {
                                // Num keeps counting across groups, so {$ProNum} runs from 1 to
                                // the total number of items instead of restarting in each block.
                                Num++;
                                string Style2 = "";
                                Style2 = Css1;
                                Style2 = StringHelper.GetReplace(Style2, "{$ProNum}", Num.ToString());
                                Style2 = StringHelper.GetReplace(Style2, "{$Url}", "ProInfo.aspx?Id=" + entity.ID.ToString());
                                // GetPhoto returns the stored path when the file exists on disk,
                                // and a placeholder image otherwise. Type 1 is used for the large
                                // picture and type 2 for the thumbnail.
                                Style2 = StringHelper.GetReplace(Style2, "{$PhotoB}", this.GetPhoto(entity.ProBigPic, 1));
                                Style2 = StringHelper.GetReplace(Style2, "{$PhotoS}", this.GetPhoto(entity.ProSmallPic, 2));
                                Style2 = StringHelper.GetReplace(Style2, "{$ProName}", StringHelper.FixLengthB(50, entity.ProShortName));
                                builder2.Append(Style2);
                            }
                            CycStr2 = StyleArea;
                            // A block is built from three parts: what HCode returns in mode 1
                            // around the loop markers, then the rendered items, then what it
                            // returns in mode 3. The settings and the item template between the
                            // markers do not appear in the output.
                            CycStr2 = StringHelper.HCode(1, CycStr2, "{\\$CycBegin}", "{\\$CycEnd}") + builder2.ToString() + StringHelper.HCode(3, CycStr2, "{\\$CycBegin}", "{\\$CycEnd}");
                            builder.Append(CycStr2);
                        }
                        // Catches the remainder that the integer division left out. With 8 items
                        // and PageSize 4 there is no remainder and this block is skipped.
                        if (list2.Count > NumCo * PageSize)
                        {
                            string CycStr2 = "";
                            StringBuilder builder3 = new StringBuilder();
                            SourceList<GALVATRA.Model.Products> list4 = list2.GetRange(NumCo * PageSize, list2.Count - NumCo * PageSize);
                            foreach (GALVATRA.Model.Products entity2 in list4)
                            {
                                Num++;
                                string Style2 = "";
                                Style2 = Css1;
                                Style2 = StringHelper.GetReplace(Style2, "{$ProNum}", Num.ToString());
                                Style2 = StringHelper.GetReplace(Style2, "{$Url}", "ProInfo.aspx?Id=" + entity2.ID.ToString());
                                Style2 = StringHelper.GetReplace(Style2, "{$PhotoB}", this.GetPhoto(entity2.ProBigPic, 1));
                                Style2 = StringHelper.GetReplace(Style2, "{$PhotoS}", this.GetPhoto(entity2.ProSmallPic, 2));
                                Style2 = StringHelper.GetReplace(Style2, "{$ProName}", StringHelper.FixLengthB(50, entity2.ProShortName));
                                builder3.Append(Style2);
                            }
                            CycStr2 = StyleArea;
                            CycStr2 = StringHelper.HCode(1, CycStr2, "{\\$CycBegin}", "{\\$CycEnd}") + builder3.ToString() + StringHelper.HCode(3, CycStr2, "{\\$CycBegin}", "{\\$CycEnd}");
                            builder.Append(CycStr2);
                        }
                        // With no records the builder stays empty, so the tag gets a fixed notice
                        // text instead and none of the label's outer markup is shown.
                        if (!Utils.StrIsNullOrEmpty(builder.ToString()))
                        {
                            Content = StringHelper.GetReplace(Content, Label, builder.ToString());
                        }
                        else
                        {
                            Content = StringHelper.GetReplace(Content, Label, "暂无相关产品");
                        }
                    }
                    // OtherInfo follows the product branch with its own fields. Its filter needs
                    // both conditions: OtherType equal to field [3] and OtherClassId equal to
                    // field [4].
                    if (StyleObj == "OtherInfo")
                    {
                        string Css = "";
                        string Css1 = "";
                        StringBuilder builder = new StringBuilder();
                        Css = StringHelper.HCode(2, StyleArea, "{\\$CycBegin}【", "】");
                        Css1 = StringHelper.HCode(2, StyleArea, "{\\$CycBegin}【" + Css + "】", "{\\$CycEnd}");
                        int PageSize = TypeCon.StrToInt(StringHelper.SplitString(Css, ",")[0]);
                        int RsCount = 0;
                        int Num2 = 0;
                        SourceList<GALVATRA.Model.OtherInfo> OtherInfo_list = new SourceList<GALVATRA.Model.OtherInfo>();
                        WhereClip whc = GALVATRA.Model.OtherInfo._.OtherType == Classid && GALVATRA.Model.OtherInfo._.OtherClassId == TClassId;
                        RsCount = DbSession.Default.Count<GALVATRA.Model.OtherInfo>(whc);
                        Num2 = PageSize * rowCount;
                        OtherInfo_list = DbSession.Default.From<GALVATRA.Model.OtherInfo>().Where(whc).OrderBy(GALVATRA.Model.OtherInfo._.ID.Desc).ToListPage(Num2, 1).DataSource as SourceList<GALVATRA.Model.OtherInfo>;

                        int Num = 0;
                        int NumCo = OtherInfo_list.Count / PageSize;
                        for (int i = 0; i < NumCo; i++)
                        {
                            string CycStr2 = "";
                            StringBuilder builder2 = new StringBuilder();
                            SourceList<GALVATRA.Model.OtherInfo> OtherInfo_list1 = OtherInfo_list.GetRange(i * PageSize, PageSize);
                            foreach (GALVATRA.Model.OtherInfo obj1 in OtherInfo_list1)
                            {
                                Num++;
                                string Style2 = "";
                                Style2 = Css1;
                                Style2 = StringHelper.GetReplace(Style2, "{$Num}", Num.ToString());

                                // {$Numjs} is the zero-based twin of {$Num}, so the third item
                                // gets 3 for {$Num} and 2 for {$Numjs}.
                                Style2 = StringHelper.GetReplace(Style2, "{$Numjs}", (Num - 1).ToString());
                                Style2 = StringHelper.GetReplace(Style2, "{$Url}", "OtherInfo.aspx?Id=" + obj1.ID.ToString());
                                Style2 = StringHelper.GetReplace(Style2, "{$PhotoB}", this.GetPhoto(obj1.OtherPicBUrl, 1));
                                Style2 = StringHelper.GetReplace(Style2, "{$PhotoS}", this.GetPhoto(obj1.OtherSmallUrl, 2));
                                Style2 = StringHelper.GetReplace(Style2, "{$OtherName}", StringHelper.FixLengthB(50, obj1.OtherTitle));
                                builder2.Append(Style2);
                            }
                            CycStr2 = StyleArea;
                            CycStr2 = StringHelper.HCode(1, CycStr2, "{\\$CycBegin}", "{\\$CycEnd}") + builder2.ToString() + StringHelper.HCode(3, CycStr2, "{\\$CycBegin}", "{\\$CycEnd}");
                            builder.Append(CycStr2);
                        }
                        // Same remainder step as in the product branch. The numbering continues
                        // from where the full groups stopped.
                        if (OtherInfo_list.Count > NumCo * PageSize)
                        {
                            string CycStr2 = "";
                            StringBuilder builder3 = new StringBuilder();
                            SourceList<GALVATRA.Model.OtherInfo> OtherInfo_list1 = OtherInfo_list.GetRange(NumCo * PageSize, OtherInfo_list.Count - NumCo * PageSize);
                            foreach (GALVATRA.Model.OtherInfo obj2 in OtherInfo_list1)
                            {
                                Num++;
                                string Style2 = "";
                                Style2 = Css1;
                                Style2 = StringHelper.GetReplace(Style2, "{$Num}", Num.ToString());
                                Style2 = StringHelper.GetReplace(Style2, "{$Numjs}", (Num - 1).ToString());
                                Style2 = StringHelper.GetReplace(Style2, "{$Url}", "OtherInfo.aspx?Id=" + obj2.ID.ToString());
                                Style2 = StringHelper.GetReplace(Style2, "{$PhotoB}", this.GetPhoto(obj2.OtherPicBUrl, 1));
                                Style2 = StringHelper.GetReplace(Style2, "{$PhotoS}", this.GetPhoto(obj2.OtherSmallUrl, 2));
                                Style2 = StringHelper.GetReplace(Style2, "{$OtherName}", StringHelper.FixLengthB(50, obj2.OtherTitle));
                                builder3.Append(Style2);
                            }
                            CycStr2 = StyleArea;
                            CycStr2 = StringHelper.HCode(1, CycStr2, "{\\$CycBegin}", "{\\$CycEnd}") + builder3.ToString() + StringHelper.HCode(3, CycStr2, "{\\$CycBegin}", "{\\$CycEnd}");
                            builder.Append(CycStr2);
                        }
                        // An empty result gets a fixed notice about information rather than the
                        // product notice.
                        if (!Utils.StrIsNullOrEmpty(builder.ToString()))
                        {
                            Content = StringHelper.GetReplace(Content, Label, builder.ToString());
                        }
                        else
                        {
                            Content = StringHelper.GetReplace(Content, Label, "暂无相关信息");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 获取菜单
        /// </summary>
        /// <param name="_pagestr"></param>
        public void GetMenu(ref string _pagestr)
        {
            // Menus are built from the top-level classes (ClassParentId 0) each time a tag
            // matches. The current item is picked out by class id so it can get its own CSS class.
            string pattern = "{\\$GALVATRA_Menu_+(.*)}";
            string obj = string.Empty;
            string firstCss = string.Empty;
            string classss = string.Empty;
            string classss1 = string.Empty;
            string classss2 = string.Empty;
            string classss3 = string.Empty;
            string enclass = string.Empty;
            string classss4 = string.Empty;
            StringBuilder strb = new StringBuilder();
            int begin, end;
            string str;
            // Matches are taken from the page as it was passed in, while each replacement updates
            // _pagestr, so later matches still come from the original set of tags.
            foreach (Match match in Regex.Matches(_pagestr, pattern))
            {
                str = "";
                str = match.ToString();
                begin = str.ToString().IndexOf("{$GALVATRA_Menu_") + 11;
                end = str.ToString().IndexOf("}");
                if (str.ToString().Substring(begin, end - begin).ToString() != null)
                {
                    string item = str.ToString().Substring(begin, end - begin);
                    strb.Length = 0;
                    // Fields by index: [0] data source, Products or News; [1] label file (.htm)
                    // holding the markup for one menu item; [2] CSS for the first item; [3] CSS
                    // for the first item when it is current; [4] CSS for the other items; [5] CSS
                    // for another item when it is current; [6] the current class id. All seven are
                    // required.
                    string[] list1 = StringHelper.SplitString(item, "_");
                    obj = list1[0];
                    enclass = list1[1];
                    firstCss = list1[2];
                    classss = list1[3];
                    classss1 = list1[4];
                    classss2 = list1[5];
                    classss4 = list1[6];
                    classss3 = FileSystemObject.ReadFile(UrlOper.GetMapPath("/skins/Label/" + enclass + ".htm"));
                    if (obj == "Products")
                    {
                        int index = 0;
                        // Only top-level product classes are listed, in the order GetAllIlist
                        // returns them. For example, with classes 3, 5, 7 and current id 5: class
                        // 3 is first but not current, so it gets field [2]; class 5 gets field
                        // [5]; class 7 gets field [4].
                        SourceList<GALVATRA.Model.ProClass> ilist = new GALVATRA_ProClass().GetAllIlist().FindAll(p => p.ClassParentId == 0);
                        foreach (GALVATRA.Model.ProClass p in ilist)
                        {
                            index++;
                            string enadStr = "";
                            enadStr = classss3;
                            // index counts from 1, so index == 1 marks the first top-level class.
                            // The current-id test runs StrToInt on field [6] for every item.
                            if (index == 1)
                            {
                                if (p.ID == TypeCon.StrToInt(classss4))
                                {
                                    enadStr = this.MenuClassReplace(enadStr, classss);
                                }
                                else
                                {
                                    enadStr = this.MenuClassReplace(enadStr, firstCss);
                                }
                            }
                            else
                            {
                                if (p.ID == TypeCon.StrToInt(classss4))
                                {
                                    enadStr = this.MenuClassReplace(enadStr, classss2);
                                }
                                else
                                {
                                    enadStr = this.MenuClassReplace(enadStr, classss1);
                                }
                            }

                            enadStr = StringHelper.GetReplace(enadStr, "{$MenuName}", p.ClassName);
                            // Classes with children link to the class overview page, and leaf
                            // classes link to the product list page; both links carry the class
                            // id.
                            if (p.ClassChildCount > 0)
                            {
                                enadStr = StringHelper.GetReplace(enadStr, "{$Url}", "ProductsClass.aspx?ClassId=" + p.ID);
                            }
                            else
                            {
                                enadStr = StringHelper.GetReplace(enadStr, "{$Url}", "pro.aspx?ClassId=" + p.ID);
                            }
                            strb.Append(enadStr);
                        }
                    }
                    // Same menu logic over news classes, linking to the news class or news list
                    // pages. If field [0] names neither source, nothing is appended and the tag is
                    // swapped for empty text.
                    if (obj == "News")
                    {
                        int index = 0;
                        SourceList<GALVATRA.Model.NewClass> ilist = new GALVATRA_NewClass().GetAllIlist().FindAll(p => p.ClassParentId == 0);
                        foreach (GALVATRA.Model.NewClass p in ilist)
                        {
                            index++;
                            string enadStr = "";
                            enadStr = classss3;
                            if (index == 1)
                            {
                                if (p.ID == TypeCon.StrToInt(classss4))
                                {
                                    enadStr = this.MenuClassReplace(enadStr, classss);
                                }
                                else
                                {
                                    enadStr = this.MenuClassReplace(enadStr, firstCss);
                                }
                            }
                            else
                            {
                                if (p.ID == TypeCon.StrToInt(classss4))
                                {
                                    enadStr = this.MenuClassReplace(enadStr, classss2);
                                }
                                else
                                {
                                    enadStr = this.MenuClassReplace(enadStr, classss1);
                                }
                            }

                            enadStr = StringHelper.GetReplace(enadStr, "{$MenuName}", p.ClassName);
                            if (p.ClassChildCount > 0)
                            {
                                enadStr = StringHelper.GetReplace(enadStr, "{$Url}", "NewsClass.aspx?ClassId=" + p.ID);
                            }
                            else
                            {
                                enadStr = StringHelper.GetReplace(enadStr, "{$Url}", "News.aspx?ClassId=" + p.ID);
                            }
                            strb.Append(enadStr);
                        }
                    }
                    // The tag is replaced by the text built up in strb. strb is created once
                    // before the loop and emptied for each tag.
                    _pagestr = StringHelper.GetReplace(_pagestr, "{$GALVATRA_Menu_" + item + "}", strb.ToString());
                }
            }
        }
        /// <summary>
        /// 转换菜单Css
        /// </summary>
        /// <param name="Content"></param>
        /// <param name="ClassName"></param>
        /// <returns></returns>
        public string MenuClassReplace(string Content, string ClassName)
        {
            // A null or empty ClassName removes {$CssName} entirely, so no empty class attribute
            // is written. Otherwise the tag becomes a class attribute, so "on" gives class="on".
            if (Utils.StrIsNullOrEmpty(ClassName))
            {
                return StringHelper.GetReplace(Content, "{$CssName}", "");
            }
            else
                return StringHelper.GetReplace(Content, "{$CssName}", "class=\"" + ClassName + "\"");
        }
        /// <summary>
        /// 读取页面内容
        /// </summary>
        /// <param name="Content"></param>
        /// <returns></returns>
        public string GetContentTag(string Content)
        {
            // Puts a shortened excerpt of an about record into any text. Each tag names a record
            // id and a length.
            string pattern = "{\\$GALVATRA_Contont_+(.*)}";
            string tag;
            int begin, end;
            string strt;
            string[] parts = new string[] { };
            GALVATRA.Model.Abouts about;
            foreach (Match match in Regex.Matches(Content, pattern))
            {
                tag = "";
                tag = match.ToString();
                begin = tag.ToString().IndexOf("{$GALVATRA_Contont_") + 14;
                end = tag.ToString().IndexOf("}");
                if (tag.ToString().Substring(begin, end - begin).ToString() != null)
                {
                    strt = tag.ToString().Substring(begin, end - begin);
                    // Fields: [0] is the Abouts record id, and [1] is the length passed to
                    // subStringHTML along with an ellipsis suffix. Both fields are required.
                    parts = StringHelper.SplitString(strt, "_");

                    about = new GALVATRA_Abouts().GetModel(TypeCon.StrToInt(parts[0]));
                    // A tag whose record is missing stays in the text as it is, so it shows up on
                    // the page unless a later step removes it.
                    if (about != null)
                    {
                        Content = StringHelper.GetReplace(Content, "{$GALVATRA_Contont_" + strt + "}", StringHelper.subStringHTML(about.AContent, TypeCon.StrToInt(parts[1]), "..."));
                        // Every content tag that resolves is replaced, including later ones in the
                        // same text.
                    }
                }
            }
            return Content;
        }
        public string SiteLabel(string Str)
        {
            // Null or empty input returns null rather than an empty string, so callers must be
            // ready for null.
            if (Str == null || string.IsNullOrEmpty(Str))
                return null;
            else
            {
                // Order matters here. User labels are expanded first, so the label files they
                // bring in can carry content tags, style lists and site fields, which the later
                // steps then fill.
                Str = GetUserTag(Str);
                Str = GetContentTag(Str);
                GetStyleList(ref Str);
                // The site fields come from the Cms record. replaceTag_SiteConfig repeats this
                // list, so a new field has to be added in both places to work on both paths.
                Str = StringHelper.GetReplace(Str, "{$SiteTitle}", Cms.WSTitle);
                Str = StringHelper.GetReplace(Str, "{$EnSiteTitle}", Cms.EnWSTitle);
                Str = StringHelper.GetReplace(Str, "{$Meta_Keywords}", Cms.GcKey);
                Str = StringHelper.GetReplace(Str, "{$EnMeta_Keywords}", Cms.EnGcKey);
                Str = StringHelper.GetReplace(Str, "{$Meta_Description}", Cms.GcDescp);
                Str = StringHelper.GetReplace(Str, "{$EnMeta_Description}", Cms.EnGcDescp);
                Str = StringHelper.GetReplace(Str, "{$CompanyAddr}", Cms.GcAdd);
                Str = StringHelper.GetReplace(Str, "{$EnCompanyAddr}", Cms.EnGcAdd);
                Str = StringHelper.GetReplace(Str, "{$CompanyEmail}", Cms.GcEmail);
                Str = StringHelper.GetReplace(Str, "{$CompanyFax}", Cms.GcFax);
                Str = StringHelper.GetReplace(Str, "{$EnCompanyFax}", Cms.EnGcFax);
                Str = StringHelper.GetReplace(Str, "{$SiteUrl}", Cms.DomainName);
                Str = StringHelper.GetReplace(Str, "{$CompanyName}", Cms.GcName);
                Str = StringHelper.GetReplace(Str, "{$EnCompanyName}", Cms.EnGcName);
                Str = StringHelper.GetReplace(Str, "{$CompanyTel}", Cms.CallPhone);
                Str = StringHelper.GetReplace(Str, "{$EnCompanyTel}", Cms.EnCallPhone);
                Str = StringHelper.GetReplace(Str, "{$CompanyCode}", Cms.GcPost);
                Str = StringHelper.GetReplace(Str, "{$CallRen}", Cms.CallRen);
                Str = StringHelper.GetReplace(Str, "{$EnCallRen}", Cms.EnCallRen);
                Str = StringHelper.GetReplace(Str, "{$Foot}", Cms.RegBottom);
                Str = StringHelper.GetReplace(Str, "{$EnFoot}", Cms.UnRegBottom);
                // ReturnQQCode runs, and queries the database, on every call here, even when the
                // page has no {$CompanyQQ} tag, because arguments are evaluated before GetReplace
                // is called.
                Str = StringHelper.GetReplace(Str, "{$CompanyQQ}", ReturnQQCode());
                Str = StringHelper.GetReplace(Str, "{$PowerBy}", "&nbsp;技术支持：dratavik");
                Str = StringHelper.GetReplace(Str, "{$EnPowerBy}", "&nbsp;Powered by ：ValmeFen");
                Str = StringHelper.GetReplace(Str, "{$Miibeian}", "<a class=\"aa\" href=\"http://www.miibeian.gov.cn/\" target=\"_blank\">" + Cms.GcICP + "</a>");
                // These last three fields expand into markup rather than plain values: a link
                // holding the record number, a set-as-home-page link and an add-to-favourites
                // link. The last two both use Cms.DomainName.
                Str = StringHelper.GetReplace(Str, "{$setHomePage}", "<a class=mBottomLink onClick=\"this.style.behavior='url(#default#homepage)';this.setHomePage('" + Cms.DomainName + "');\" href=\"#\">设为首页</a>");
                Str = StringHelper.GetReplace(Str, "{$addFavorite}", "<a class=mBottomLink href=\"javascript:window.external.addFavorite('" + Cms.DomainName + "','" + Cms.GcName + "');\">加入收藏</a>");
                return Str;
            }
        }
        /// <summary>
        /// 读取QQ号
        /// </summary>
        /// <returns></returns>
        public string ReturnQQCode()
        {
            string Yhstr = string.Empty;
            // The feature switch is read from /SysSetting/QQ. ToLower lets True or TRUE pass as
            // well; any other value returns an empty string.
            if (bllSystemData.GetAttributeValue("/SysSetting/QQ", "value").ToLower() == "true")
            {
                SourceList<GALVATRA.Model.QQContact> ilis = new GALVATRA_QQContact().GetAllIlist();
                if (ilis.Count > 0)
                {
                    // Only entries with CType 1 and State 1 are shown, each preceded by a
                    // non-breaking space and in list order. Two such entries with numbers a and b
                    // give "&nbsp;a&nbsp;b".
                    foreach (GALVATRA.Model.QQContact id in ilis)
                    {
                        if (id.CType == 1 && id.State == 1)
                        {
                            Yhstr = Yhstr + "&nbsp;" + id.Num;
                        }
                    }
                }
            }
            return Yhstr;
        }
        /// <summary>
        /// ---------------------------页面内容显示(网站简介 子页)--------------------------
        /// </summary>
        /// <param name="_pagestr"></param>
        ///<param name="FilePath">模板文件路径</param>
        ///<param name="Id">内容ID</param>
        public void TAbout(ref string _pagestr, string FilePath, int Id)
        {
            // The skin is read first so the replacements below act on it. The record is looked up
            // by Id through the Abouts business class.
            this.ReadContent(ref _pagestr, FilePath);
            GALVATRA_Abouts bll = new GALVATRA_Abouts();
            GALVATRA.Model.Abouts model = bll.GetModel(Id);
            if (model != null)
            {
                // The stored content goes in as it is, HTML included.
                _pagestr = StringHelper.GetReplace(_pagestr, "{$GALVATRA_Content}", model.AContent);
                _pagestr = StringHelper.GetReplace(_pagestr, "{$GALVATRA_Title}", model.Title);
            }
            else
            {
                // A missing record still leaves a usable page: the content slot gets a fixed
                // not-found message and the title slot is cleared, so no raw tag shows.
                _pagestr = StringHelper.GetReplace(_pagestr, "{$GALVATRA_Content}", "没有找到对应的记录！");
                _pagestr = StringHelper.GetReplace(_pagestr, "{$GALVATRA_Title}", "");
            }
        }
        /// <summary>
        /// ---------------------------页面内容显示(电子地图 子页)--------------------------
        /// </summary>
        /// <param name="_pagestr"></param>
        ///<param name="FilePath">模板文件路径</param>
        /// <param name="CityPY">所在城市的拼音，可以通过表单里选择城市，如：cityPY ,width,height</param>
        public void TMap(ref string _pagestr, string FilePath, string CityPY, string width, string height)
        {
            // Builds a map page. The content slot receives an external map script plus inline
            // script that centres the map on a city and marks the company's position.
            GALVATRA.Common.CHSPinYin hz2PY = new GALVATRA.Common.CHSPinYin();
            this.ReadContent(ref _pagestr, FilePath);
            _pagestr = StringHelper.GetReplace(_pagestr, "{$GALVATRA_Title}", "电子地图");
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("<!--引入JavaScript文件-->");
            builder.AppendLine("<script language=\"javascript\" src=\"http://api.51ditu.com/js/maps.js\"></script>");
            builder.AppendLine("<!--创建一个DIV-->");
            // width and height go into the inline style unchanged, so they need CSS units, such as
            // "600px" and "400px".
            builder.AppendLine("<div id=\"maps\" style=\"position:relative; width:" + width + "; height:" + height + "; border:black solid 1px;\"><div align=\"center\" style=\"margin:12px;\"><a href=\"http://api.51ditu.com/docs/mapsapi/help.html\" target=\"_blank\" style=\"color:#D01E14;font-weight:bolder;font-size:12px;\">看不到地图请点这里</a></div></div>");
            builder.AppendLine("<!--创建地图，并且给地图加个简易缩放控件-->");
            builder.AppendLine("<script language=\"javascript\">");
            builder.AppendLine("\tvar maps = new LTMaps( \"maps\" );");
            // CityPY goes through CHSPinYin.GetPinYin and is placed inside a double-quoted script
            // string. The zoom level is fixed at 3.
            builder.AppendLine("\tmaps.cityNameAndZoom( \"" + hz2PY.GetPinYin(CityPY) + "\" , 3 );");
            builder.AppendLine("\tvar c = new LTSmallMapControl();");
            builder.AppendLine("\tmaps.addControl(c);");
            // The marker position is the /SysSetting/CurrentXY setting, placed verbatim between
            // the parentheses. It must therefore already be the coordinate arguments in script
            // form, such as two numbers separated by a comma.
            builder.AppendLine("\tvar point = new LTPoint(" + bllSystemData.GetAttributeValue("/SysSetting/CurrentXY", "value") + ");");
            builder.AppendLine("\tvar marker = new LTMarker( point );");
            builder.AppendLine("\tmaps.addOverLay( marker );");
            builder.AppendLine("\tvar text = new LTMapText( marker );");
            // The marker's text label is the company name from the Cms record, placed inside a
            // double-quoted script string.
            builder.AppendLine("\ttext.setLabel( \"" + Cms.GcName + "\" );");
            builder.AppendLine("\tmaps.addOverLay( text ); ");
            builder.AppendLine("</script>");

            // All of the map markup replaces {$GALVATRA_Content}, so the skin decides where the
            // map appears.
            _pagestr = StringHelper.GetReplace(_pagestr, "{$GALVATRA_Content}", builder.ToString());
        }
        /// <summary>
        /// ---------------------------页面内容显示(新闻页面 子页)--------------------------
        /// </summary>
        /// <param name="_pagestr"></param>
        ///<param name="FilePath">模板文件路径</param>
        ///<param name="Id">内容ID</param>
        public void TNews(ref string _pagestr, string FilePath, int Id)
        {
            this.ReadContent(ref _pagestr, FilePath);
            // The read count is raised before the record is loaded, so the {$Hits} shown already
            // includes this view. The update also runs when no news item has this Id, and then it
            // matches no row.
            DbSession.Default.Update<GALVATRA.Model.News>(GALVATRA.Model.News._.NewRcount, GALVATRA.Model.News._.NewRcount + 1, GALVATRA.Model.News._.ID == Id);
            GALVATRA_News bll = new GALVATRA_News();
            GALVATRA.Model.News model = bll.GetModel(Id);
            GALVATRA_NewClass bllClass = new GALVATRA_NewClass();
            GALVATRA.Model.NewClass enModel = new GALVATRA.Model.NewClass();
            if (model != null)
            {
                _pagestr = StringHelper.GetReplace(_pagestr, "{$NewsName}", model.Title);
                _pagestr = StringHelper.GetReplace(_pagestr, "{$NewsAuthor}", model.Plusher);
                // A null or empty source falls back to a fixed site-original label.
                if (model.NewSource == null || string.IsNullOrEmpty(model.NewSource))
                {
                    _pagestr = StringHelper.GetReplace(_pagestr, "{$NewsSource}", "本站原创");
                }
                else
                    _pagestr = StringHelper.GetReplace(_pagestr, "{$NewsSource}", model.NewSource);
                // AddDate and ClassId are nullable and read with .Value, which throws
                // InvalidOperationException when the record holds no value.
                _pagestr = StringHelper.GetReplace(_pagestr, "{$NewsDate}", DTime.FormatDate(model.AddDate.Value, 0));
                _pagestr = StringHelper.GetReplace(_pagestr, "{$Content}", model.NewContent);
                _pagestr = StringHelper.GetReplace(_pagestr, "{$Hits}", model.NewRcount.ToString());
                // {ChannelTitle} and {PageLinks} have no dollar sign, unlike the other tags here,
                // so skins must use exactly that form.
                _pagestr = StringHelper.GetReplace(_pagestr, "{ChannelTitle}", bllClass.ReturnClassName(model.ClassId.Value));
                enModel = bllClass.GetModel(model.ClassId.Value);
                string NewsParentId = ",";
                string children = string.Empty;
                // The class must exist, because a null enModel would throw on ClassPath. The path
                // is split on commas and then rebuilt one segment at a time.
                string[] data = StringHelper.SplitString(enModel.ClassPath, ",");
                // Each non-empty segment extends the prefix, and that prefix is looked up as a
                // class path; empty pieces are skipped. For ClassPath 3,8 the lookups are ",3,"
                // and then ",3,8,", giving two crumb links when both are found.
                for (int i = 0; i < data.Length; i++)
                {
                    if (!Utils.StrIsNullOrEmpty(data[i]))
                    {
                        NewsParentId = NewsParentId + data[i] + ",";
                        GALVATRA.Model.NewClass appendItem = bllClass.GetModel(NewsParentId);
                        if (appendItem != null)
                        {
                            children = children + "<a href='News.aspx?ClassId=" + appendItem.ID + "'>" + appendItem.ClassName + "</a> >> ";
                        }
                    }
                    else
                        continue;
                }
                // The crumb starts with the home link, lists each ancestor class that was found,
                // and ends with a link to this article. Ancestors that are not found are left out
                // without notice.
                children = "<a href=\"/\">首页</a> >> " + children + "<a href=\"NewsInfo.aspx?Id=" + model.ID.ToString() + "\">" + model.Title + "</a>";
                _pagestr = StringHelper.GetReplace(_pagestr, "{PageLinks}", children);
            }
            else
            {
                // A missing item is handed to BasicPage.AdminMsg with mode 0, and the skin tags
                // are left unfilled in _pagestr.
                BasicPage.AdminMsg(0, "不存在此新闻！");
            }
        }
        /// <summary>
        /// ---------------------------页面内容显示(新闻分类 子页)--------------------------
        /// </summary>
        /// <param name="_pagestr"></param>
        ///<param name="FilePath">模板文件路径</param>
        ///<param name="ClassId">分类ID</param>
        ///<param name="pages">当前页码</param>
        public void TNewsClass(ref string _pagestr, string FilePath, int ClassId, int pages)
        {
            GALVATRA_NewClass bllClass = new GALVATRA_NewClass();
            GALVATRA.Model.NewClass classModel = new GALVATRA.Model.NewClass();
            //模板调用信息
            int Num = 0;
            int JJCount = 0;
            string Label = "";
            string StyleContent = "";
            // Setup shared by the list pages: read the skin, let GetStyle find the style tag, then
            // put the style file's text where the tag stood, so its loop markers can be read from
            // the page itself.
            this.ReadContent(ref _pagestr, FilePath);
            this.GetStyle(_pagestr, ref StyleContent, ref Num, ref Label, ref JJCount);
            _pagestr = StringHelper.GetReplace(_pagestr, Label, StyleContent);
            string Css = "";
            string Css1 = "";
            StringBuilder builder = new StringBuilder();
            // Css and Css1 are read from the whole page, so the first {$CycBegin}【 anywhere in the
            // page is the one used. The style file should therefore hold the only loop section.
            Css = StringHelper.HCode(2, _pagestr, "{\\$CycBegin}【", "】");
            Css1 = StringHelper.HCode(2, _pagestr, "{\\$CycBegin}【" + Css + "】", "{\\$CycEnd}");
            int PageSize = TypeCon.StrToInt(StringHelper.SplitString(Css, ",")[0]);
            int RsCount = 0;
            int Num2 = 0;
            RsCount = DbSession.Default.Count<GALVATRA.Model.News>(GALVATRA.Model.News._.ClassId == ClassId);
            // Records per page are the style tag's count times the group size: 3 and 4 give 12.
            // ToListPage is asked for page number pages at that size, and the same Num2 is passed
            // to the pager so its page count matches.
            Num2 = PageSize * Num;
            SourceList<GALVATRA.Model.News> ilist = DbSession.Default.From<GALVATRA.Model.News>().Where(GALVATRA.Model.News._.ClassId == ClassId).OrderBy(GALVATRA.Model.News._.ID.Desc).ToListPage(Num2, pages).DataSource as SourceList<GALVATRA.Model.News>;
            int index = 0;
            int NumCo = ilist.Count / PageSize;
            for (int i = 0; i < NumCo; i++)
            {
                string CycStr = "";
                StringBuilder builder2 = new StringBuilder();
                SourceList<GALVATRA.Model.News> ilist2 = ilist.GetRange(i * PageSize, PageSize);
                foreach (GALVATRA.Model.News p in ilist2)
                {
                    index++;
                    string NewsStr = "";
                    NewsStr = Css1;
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Num}", index.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Name}", StringHelper.FixLengthB(50, p.Title));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Date}", DTime.FormatDate(p.AddDate.Value, 0));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Url}", "NewsInfo.aspx?Id=" + p.ID.ToString());
                    // DTime.CompareDate with 7 decides whether the item gets the new-badge image;
                    // otherwise {$NewSign} is cleared.
                    if (DTime.CompareDate(DateTime.Now.ToString(), p.AddDate.ToString(), 7))
                    {
                        NewsStr = StringHelper.GetReplace(NewsStr, "{$NewSign}", "<img src=\"/skins/images/news_11d.jpg\" />");
                    }
                    else
                    {
                        NewsStr = StringHelper.GetReplace(NewsStr, "{$NewSign}", "");
                    }
                    builder2.Append(NewsStr);
                }
                // Blocks are cut from StyleContent, the style file's text, and not from the page,
                // so page text outside the style area is never repeated.
                CycStr = StyleContent;
                CycStr = StringHelper.HCode(1, CycStr, "{\\$CycBegin}", "{\\$CycEnd}") + builder2.ToString() + StringHelper.HCode(3, CycStr, "{\\$CycBegin}", "{\\$CycEnd}");
                builder.Append(CycStr);
            }
            if (ilist.Count > NumCo * PageSize)
            {
                string CycStr = "";
                StringBuilder builder3 = new StringBuilder();
                SourceList<GALVATRA.Model.News> ilist3 = ilist.GetRange(NumCo * PageSize, ilist.Count - NumCo * PageSize);
                foreach (GALVATRA.Model.News p in ilist3)
                {
                    index++;
                    string NewsStr = "";
                    NewsStr = Css1;
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Num}", index.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Name}", StringHelper.FixLengthB(50, p.Title));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Date}", DTime.FormatDate(p.AddDate.Value, 0));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Url}", "NewsInfo.aspx?Id=" + p.ID.ToString());
                    if (DTime.CompareDate(DateTime.Now.ToString(), p.AddDate.ToString(), 7))
                    {
                        NewsStr = StringHelper.GetReplace(NewsStr, "{$NewSign}", "<img src=\"/skins/images/news_11d.jpg\" />");
                    }
                    else
                    {
                        NewsStr = StringHelper.GetReplace(NewsStr, "{$NewSign}", "");
                    }
                    builder3.Append(NewsStr);
                }
                CycStr = StyleContent;
                CycStr = StringHelper.HCode(1, CycStr, "{\\$CycBegin}", "{\\$CycEnd}") + builder3.ToString() + StringHelper.HCode(3, CycStr, "{\\$CycBegin}", "{\\$CycEnd}");
                builder.Append(CycStr);
            }
            if (!Utils.StrIsNullOrEmpty(builder.ToString()))
            {
                // The inserted style text is found again by its exact contents and swapped for the
                // rendered blocks, or for a fixed no-news notice when nothing was found. Any edit
                // between the insertion and this point that changes that text would stop it from
                // matching.
                _pagestr = StringHelper.GetReplace(_pagestr, StyleContent, builder.ToString());
            }
            else
            {
                _pagestr = StringHelper.GetReplace(_pagestr, StyleContent, "暂无相关新闻");
            }
            // The pager gets the total count, the current page, the per-page size Num2, a unit
            // word and a class id query suffix, so its links stay inside the class.
            _pagestr = StringHelper.GetReplace(_pagestr, "{$NextPage}", this.SetLink1(RsCount, pages, Num2, "篇新闻", "", 0, "&classid=" + ClassId));
            _pagestr = StringHelper.GetReplace(_pagestr, "{$ClassId}", ClassId.ToString());
            GALVATRA.Model.NewClass modelClass = new GALVATRA_NewClass().GetModel(ClassId);
            if (modelClass != null)
            {
                _pagestr = StringHelper.GetReplace(_pagestr, "{ChannelTitle}", modelClass.ClassName);
            }
            else
            {
                _pagestr = StringHelper.GetReplace(_pagestr, "{ChannelTitle}", "");
            }
            classModel = bllClass.GetModel(ClassId);
            string ClassChildren = string.Empty;
            // An unknown ClassId leaves the class name in the crumb empty.
            ClassChildren = "<a href=\"/\">首页</a> >> <a href=\"News.aspx\">新闻中心</a> >> <a href=\"News.aspx?ClassId=" + ClassId.ToString() + "\">" + (classModel != null ? classModel.ClassName : "") + "</a>";
            _pagestr = StringHelper.GetReplace(_pagestr, "{PageLinks}", ClassChildren);
            // Menus are expanded last, so menu tags anywhere in the finished page are handled,
            // including those that came in through the style file.
            this.GetMenu(ref _pagestr);
        }
        /// <summary>
        /// ---------------------------页面内容显示(产品页面 子页)--------------------------
        /// </summary>
        /// <param name="_pagestr"></param>
        ///<param name="FilePath">模板文件路径</param>
        ///<param name="Id">内容ID</param>
        public void TPro(ref string _pagestr, string FilePath, int Id)
        {
            this.ReadContent(ref _pagestr, FilePath);
            // Same order as in TNews: ProLookCount is raised before the record is read, so {$Hits}
            // includes this view.
            DbSession.Default.Update<GALVATRA.Model.Products>(GALVATRA.Model.Products._.ProLookCount, GALVATRA.Model.Products._.ProLookCount + 1, GALVATRA.Model.Products._.ID == Id);
            GALVATRA_Products bll = new GALVATRA_Products();
            GALVATRA.Model.Products model = bll.GetModel(Id);
            GALVATRA_ProClass bllClass = new GALVATRA_ProClass();
            GALVATRA.Model.ProClass enModel = new GALVATRA.Model.ProClass();
            if (model != null)
            {
                _pagestr = StringHelper.GetReplace(_pagestr, "{$ProName}", model.ProShortName);
                _pagestr = StringHelper.GetReplace(_pagestr, "{$ProDate}", DTime.FormatDate(model.ProAddDate.Value, 0));
                _pagestr = StringHelper.GetReplace(_pagestr, "{$Content}", model.ProContent);
                // {$PhotoUrl} takes ProBigPic as stored, without the GetPhoto fallback that the
                // lists use.
                _pagestr = StringHelper.GetReplace(_pagestr, "{$PhotoUrl}", model.ProBigPic);
                _pagestr = StringHelper.GetReplace(_pagestr, "{$Hits}", model.ProLookCount.ToString());
                _pagestr = StringHelper.GetReplace(_pagestr, "{ChannelTitle}", bllClass.ReturnClassName(model.ProClassId));
                _pagestr = StringHelper.GetReplace(_pagestr, "{$ClassId}", model.ProClassId.ToString());
                enModel = bllClass.GetModel(model.ProClassId);
                string NewsParentId = ",";
                string children = string.Empty;
                // Unlike TNews, the crumb is built from the product's own ProClassPath rather than
                // from the class record's path. The prefix lookups work the same way.
                string[] data = StringHelper.SplitString(model.ProClassPath, ",");
                for (int i = 0; i < data.Length; i++)
                {
                    if (!Utils.StrIsNullOrEmpty(data[i]))
                    {
                        NewsParentId = NewsParentId + data[i] + ",";
                        GALVATRA.Model.ProClass appendItem = bllClass.GetModel(NewsParentId);
                        if (appendItem != null)
                        {
                            children = children + "<a href='Pro.aspx?ClassId=" + appendItem.ID + "'>" + appendItem.ClassName + "</a> >> ";
                        }
                    }
                    else
                        continue;
                }
                children = "<a href=\"/\">首页</a> >> " + children + "<a href=\"ProInfo.aspx?Id=" + model.ID.ToString() + "\">" + model.ProShortName + "</a>";
                _pagestr = StringHelper.GetReplace(_pagestr, "{PageLinks}", children);
            }
            else
            {
                BasicPage.AdminMsg(0, "不存在此产品！");
            }
        }
        /// <summary>
        /// ---------------------------页面内容显示(产品分类 子页)--------------------------
        /// </summary>
        /// <param name="_pagestr"></param>
        ///<param name="FilePath">模板文件路径</param>
        ///<param name="ClassId">分类ID</param>
        ///<param name="Type">类型</param>
        ///<param name="pages">当前页码</param>
        public void TProductsClass(ref string _pagestr, string FilePath, int ClassId, int Type, int pages)
        {
            GALVATRA_ProClass bllClass = new GALVATRA_ProClass();
            GALVATRA.Model.ProClass classModel = new GALVATRA.Model.ProClass();
            //模板调用信息
            int Num = 0;
            int JJCount = 0;
            string Label = "";
            string StyleContent = "";
            this.ReadContent(ref _pagestr, FilePath);
            this.GetStyle(_pagestr, ref StyleContent, ref Num, ref Label, ref JJCount);
            _pagestr = StringHelper.GetReplace(_pagestr, Label, StyleContent);
            string Css = "";
            string Css1 = "";
            StringBuilder builder = new StringBuilder();
            Css = StringHelper.HCode(2, _pagestr, "{\\$CycBegin}【", "】");
            Css1 = StringHelper.HCode(2, _pagestr, "{\\$CycBegin}【" + Css + "】", "{\\$CycEnd}");
            int PageSize = TypeCon.StrToInt(StringHelper.SplitString(Css, ",")[0]);
            int RsCount = 0;
            int Num2 = 0;
            SourceList<GALVATRA.Model.Products> list = new SourceList<GALVATRA.Model.Products>();
            // Type chooses the filter: 1 lists all products, 2 only recommended ones (ProIsRec 1),
            // and anything else the products of ClassId. All of them are ordered newest first.
            if (Type == 1)
            {
                RsCount = DbSession.Default.Count<GALVATRA.Model.Products>(WhereClip.All);
                Num2 = PageSize * Num;
                list = DbSession.Default.From<GALVATRA.Model.Products>().Where(WhereClip.All).OrderBy(GALVATRA.Model.Products._.ID.Desc).ToListPage(Num2, pages).DataSource as SourceList<GALVATRA.Model.Products>;
            }
            else if (Type == 2)
            {
                RsCount = DbSession.Default.Count<GALVATRA.Model.Products>(GALVATRA.Model.Products._.ProIsRec == 1);
                Num2 = PageSize * Num;
                list = DbSession.Default.From<GALVATRA.Model.Products>().Where(GALVATRA.Model.Products._.ProIsRec == 1).OrderBy(GALVATRA.Model.Products._.ID.Desc).ToListPage(Num2, pages).DataSource as SourceList<GALVATRA.Model.Products>;
            }
            else
            {
                RsCount = DbSession.Default.Count<GALVATRA.Model.Products>(GALVATRA.Model.Products._.ProClassId == ClassId);
                Num2 = PageSize * Num;
                list = DbSession.Default.From<GALVATRA.Model.Products>().Where(GALVATRA.Model.Products._.ProClassId == ClassId).OrderBy(GALVATRA.Model.Products._.ID.Desc).ToListPage(Num2, pages).DataSource as SourceList<GALVATRA.Model.Products>;
            }

            int index = 0;
            int NumCo = list.Count / PageSize;
            for (int i = 0; i < NumCo; i++)
            {
                string CycStr = "";
                StringBuilder builder2 = new StringBuilder();
                SourceList<GALVATRA.Model.Products> list2 = list.GetRange(i * PageSize, PageSize);
                foreach (GALVATRA.Model.Products p in list2)
                {
                    index++;
                    string NewsStr = "";
                    NewsStr = Css1;
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$ProNum}", index.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Url}", "ProInfo.aspx?Id=" + p.ID.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$PhotoB}", this.GetPhoto(p.ProBigPic, 1));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$PhotoS}", this.GetPhoto(p.ProSmallPic, 2));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$ProName}", StringHelper.FixLengthB(50, p.ProShortName));
                    // The summary tag is filled only when the style tag asked for a positive
                    // length. Otherwise {$ProJJ} stays in the item text exactly as written.
                    if (JJCount > 0)
                    {
                        NewsStr = StringHelper.GetReplace(NewsStr, "{$ProJJ}", StringHelper.subStringHTML(p.ProJianJie, JJCount, "..."));
                    }
                    builder2.Append(NewsStr);
                }
                CycStr = StyleContent;
                CycStr = StringHelper.HCode(1, CycStr, "{\\$CycBegin}", "{\\$CycEnd}") + builder2.ToString() + StringHelper.HCode(3, CycStr, "{\\$CycBegin}", "{\\$CycEnd}");
                builder.Append(CycStr);
            }
            if (list.Count > NumCo * PageSize)
            {
                string CycStr = "";
                StringBuilder builder3 = new StringBuilder();
                SourceList<GALVATRA.Model.Products> list3 = list.GetRange(NumCo * PageSize, list.Count - NumCo * PageSize);
                foreach (GALVATRA.Model.Products p in list3)
                {
                    index++;
                    string NewsStr = "";
                    NewsStr = Css1;
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$ProNum}", index.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Url}", "ProInfo.aspx?Id=" + p.ID.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$PhotoB}", this.GetPhoto(p.ProBigPic, 1));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$PhotoS}", this.GetPhoto(p.ProSmallPic, 2));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$ProName}", StringHelper.FixLengthB(50, p.ProShortName));
                    if (JJCount > 0)
                    {
                        NewsStr = StringHelper.GetReplace(NewsStr, "{$ProJJ}", StringHelper.subStringHTML(p.ProJianJie, JJCount, "..."));
                    }
                    builder3.Append(NewsStr);
                }
                CycStr = StyleContent;
                CycStr = StringHelper.HCode(1, CycStr, "{\\$CycBegin}", "{\\$CycEnd}") + builder3.ToString() + StringHelper.HCode(3, CycStr, "{\\$CycBegin}", "{\\$CycEnd}");
                builder.Append(CycStr);
            }
            if (!Utils.StrIsNullOrEmpty(builder.ToString()))
            {
                _pagestr = StringHelper.GetReplace(_pagestr, StyleContent, builder.ToString());
            }
            else
            {
                _pagestr = StringHelper.GetReplace(_pagestr, StyleContent, "暂无相关产品");
            }
            // The pager counts from RsCount, which is the count under the same filter as the list,
            // so its page links match the records shown.
            _pagestr = StringHelper.GetReplace(_pagestr, "{$NextPage}", this.SetLink1(RsCount, pages, Num2, "个产品", "", 0, "&classid=" + ClassId));
            _pagestr = StringHelper.GetReplace(_pagestr, "{$ClassId}", ClassId.ToString());
            GALVATRA.Model.ProClass modelClass = new GALVATRA_ProClass().GetModel(ClassId);
            if (modelClass != null)
            {
                _pagestr = StringHelper.GetReplace(_pagestr, "{ChannelTitle}", modelClass.ClassName);
            }
            else
            {
                _pagestr = StringHelper.GetReplace(_pagestr, "{ChannelTitle}", "");
            }
            classModel = bllClass.GetModel(ClassId);
            string ClassChildren = string.Empty;
            // The middle crumb points to the products centre and the last one to the product list
            // for ClassId.
            ClassChildren = "<a href=\"/\">首页</a> >> <a href=\"ProductsClass.aspx\">产品中心</a> >> <a href=\"Pro.aspx?ClassId=" + ClassId.ToString() + "\">" + (classModel != null ? classModel.ClassName : "") + "</a>";
            _pagestr = StringHelper.GetReplace(_pagestr, "{PageLinks}", ClassChildren);
            this.GetMenu(ref _pagestr);
        }
        /// <summary>
        /// ---------------------------页面内容显示(产品分类 大类)--------------------------
        /// </summary>
        /// <param name="_pagestr"></param>
        ///<param name="FilePath">模板文件路径</param>
        ///<param name="ClassId">分类ID</param>
        ///<param name="pages">当前页码</param>
        public void ProductsClass(ref string _pagestr, string FilePath, int ClassId, int pages)
        {
            GALVATRA_ProClass bllClass = new GALVATRA_ProClass();
            GALVATRA.Model.ProClass classModel = new GALVATRA.Model.ProClass();
            //模板调用信息
            int Num = 0;
            int JJCount = 0;
            string Label = "";
            string StyleContent = "";
            this.ReadContent(ref _pagestr, FilePath);
            this.GetStyle(_pagestr, ref StyleContent, ref Num, ref Label, ref JJCount);
            _pagestr = StringHelper.GetReplace(_pagestr, Label, StyleContent);
            string Css = "";
            string Css1 = "";
            StringBuilder builder = new StringBuilder();
            Css = StringHelper.HCode(2, _pagestr, "{\\$CycBegin}【", "】");
            Css1 = StringHelper.HCode(2, _pagestr, "{\\$CycBegin}【" + Css + "】", "{\\$CycEnd}");
            int PageSize = TypeCon.StrToInt(StringHelper.SplitString(Css, ",")[0]);
            int RsCount = 0;
            int Num2 = 0;
            // Lists subclasses rather than products. GetList(ClassId) is called twice, once for
            // the count and once for the items, and the paging is then done in memory.
            RsCount = bllClass.GetList(ClassId).Count;
            Num2 = PageSize * Num;
            SourceList<GALVATRA.Model.ProClass> allList = bllClass.GetList(ClassId);
            // start and the length below clamp the requested page into the list. With 30 classes
            // and 12 per page, page 3 starts at 24 and takes 6, and page 5 starts at 30 and takes
            // 0. Page 0 or below starts at 0, so it shows the first page.
            int start = Math.Min(Math.Max(0, Num2 * (pages - 1)), allList.Count);
            SourceList<GALVATRA.Model.ProClass> ilist = allList.GetRange(start, Math.Max(0, Math.Min(Num2, allList.Count - start)));
            int index = 0;
            int NumCo = ilist.Count / PageSize;
            for (int i = 0; i < NumCo; i++)
            {
                string CycStr = "";
                StringBuilder builder2 = new StringBuilder();
                SourceList<GALVATRA.Model.ProClass> ilist2 = ilist.GetRange(i * PageSize, PageSize);
                foreach (GALVATRA.Model.ProClass p in ilist2)
                {
                    index++;
                    string NewsStr = "";
                    NewsStr = Css1;
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Num}", index.ToString());
                    // Each subclass links to its product list and shows its own PhotoUrl through
                    // GetPhoto, with the large placeholder as fallback.
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Url}", "Pro.aspx?ClassId=" + p.ID.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$PhotoB}", this.GetPhoto(p.PhotoUrl, 1));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Name}", StringHelper.FixLengthB(50, p.ClassName));
                    builder2.Append(NewsStr);
                }
                CycStr = StyleContent;
                CycStr = StringHelper.HCode(1, CycStr, "{\\$CycBegin}", "{\\$CycEnd}") + builder2.ToString() + StringHelper.HCode(3, CycStr, "{\\$CycBegin}", "{\\$CycEnd}");
                builder.Append(CycStr);
            }
            if (ilist.Count > NumCo * PageSize)
            {
                string CycStr = "";
                StringBuilder builder3 = new StringBuilder();
                SourceList<GALVATRA.Model.ProClass> ilist3 = ilist.GetRange(NumCo * PageSize, ilist.Count - NumCo * PageSize);
                foreach (GALVATRA.Model.ProClass p in ilist3)
                {
                    index++;
                    string NewsStr = "";
                    NewsStr = Css1;
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Num}", index.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Url}", "Pro.aspx?ClassId=" + p.ID.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$PhotoB}", this.GetPhoto(p.PhotoUrl, 1));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Name}", StringHelper.FixLengthB(50, p.ClassName));
                    builder3.Append(NewsStr);
                }
                CycStr = StyleContent;
                CycStr = StringHelper.HCode(1, CycStr, "{\\$CycBegin}", "{\\$CycEnd}") + builder3.ToString() + StringHelper.HCode(3, CycStr, "{\\$CycBegin}", "{\\$CycEnd}");
                builder.Append(CycStr);
            }
            if (!Utils.StrIsNullOrEmpty(builder.ToString()))
            {
                _pagestr = StringHelper.GetReplace(_pagestr, StyleContent, builder.ToString());
            }
            else
            {
                _pagestr = StringHelper.GetReplace(_pagestr, StyleContent, "暂无相关产品分类");
            }
            _pagestr = StringHelper.GetReplace(_pagestr, "{$NextPage}", this.SetLink1(RsCount, pages, Num2, "个产品分类", "", 0, "&classid=" + ClassId));
            _pagestr = StringHelper.GetReplace(_pagestr, "{$ClassId}", ClassId.ToString());
            GALVATRA.Model.ProClass modelClass = new GALVATRA_ProClass().GetModel(ClassId);
            if (modelClass != null)
            {
                _pagestr = StringHelper.GetReplace(_pagestr, "{ChannelTitle}", modelClass.ClassName);
            }
            else
            {
                _pagestr = StringHelper.GetReplace(_pagestr, "{ChannelTitle}", "");
            }
            classModel = bllClass.GetModel(ClassId);
            string ClassChildren = string.Empty;
            ClassChildren = "<a href=\"/\">首页</a> >> <a href=\"ProductsClass.aspx\">产品中心</a> >> <a href=\"ProductsClass.aspx?ClassId=" + ClassId.ToString() + "\">" + (classModel != null ? classModel.ClassName : "") + "</a>";
            _pagestr = StringHelper.GetReplace(_pagestr, "{PageLinks}", ClassChildren);
            this.GetMenu(ref _pagestr);
        }
        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="type">1 产品的图片模板2产品缩略图模板</param>
        /// <returns></returns>
        public string GetPhoto(string path, int type)
        {
            // The stored path is a site URL. It is mapped to disk only to check that the file
            // exists, and it is returned unchanged when it does.
            if (FileSystemObject.IsExist(UrlOper.GetMapPath(path), FsoMethod.File))
            {
                return path;
            }
            else
            {
                // Missing files get a placeholder: type 1 the large image, type 2 the thumbnail,
                // and any other type an empty string.
                if (type == 1)
                {
                    return "/UploadFiles/ProImage/nopic.gif";
                }
                else if (type == 2)
                {
                    return "/UploadFiles/ProImage/s/s_nopic.gif";
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// 获取当前页信息(没有了模式)
        /// </summary>
        /// <param name="rscount"></param>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="Name"></param>
        /// <param name="Content"></param>
        /// <returns></returns>
        public string SetLink1(int rscount, int page, int pagesize, string Name, string Content)
        {
            // The shorter overloads fill in defaults: language 0 and no extra query text here, and
            // then "pages" as the LinkUrl argument to the full overload.
            return this.SetLink1(rscount, page, pagesize, Name, Content, 0, "");
        }
        public string SetLink1(int rscount, int page, int pagesize, string Name, string Content, int lanaguage, string Linkurls)
        {
            return this.SetLink1(rscount, page, "pages", pagesize, Name, Content, lanaguage, Linkurls);
        }
        public string SetLink1(int rscount, int page, string LinkUrl, int pagesize, string Name, string str, int language, string Linkurls)
        {
            // The result is str with a non-breaking space, a placeholder and a line break
            // appended. The placeholder is then swapped for the pager markup from
            // PageInfo1.ToHtml.
            PageInfo1 info = new PageInfo1(rscount, page, LinkUrl, pagesize, Linkurls);
            info.Language = language;
            if (language == 0)
                str = str + "&nbsp;{$link_list$}" + "\r\n";
            else
                str = str + "&nbsp;{$link_list$}" + "\r\n";
            str = StringHelper.GetReplace(str, "{$link_list$}", info.ToHtml());
            return str;
        }
        /// <summary>
        /// 获取当前页信息(没有了模式)
        /// </summary>
        /// <param name="rscount"></param>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="Name"></param>
        /// <param name="Content"></param>
        /// <returns></returns>
        public string SetLink(int rscount, int page, int pagesize, string Css, string Name, string Content)
        {
            return this.SetLink(rscount, page, pagesize, Css, Name, Content, 0, "");
        }
        public string SetLink(int rscount, int page, int pagesize, string Css, string Name, string Content, int lanaguage, string Linkurls)
        {
            return this.SetLink(rscount, page, "pages", pagesize, Css, Name, Content, lanaguage, Linkurls);
        }
        public string SetLink(int rscount, int page, string LinkUrl, int pagesize, string Css, string Name, string str, int language, string Linkurls)
        {
            // Works like SetLink1 but with PageInfo and a Css value, and it wraps the links in a
            // pagebar div with a total before them. Name is appended right after the count, so for
            // a language other than 0, rscount 25 and Name " items" give "Total 25 items".
            PageInfo info = new PageInfo(rscount, page, LinkUrl, pagesize, Linkurls);
            info.Language = language;
            info.Css = Css;
            if (language == 0)
            {
                str = str + "<div class=\"pagebar\">共有 " + rscount + Name + "&nbsp;{$link_list$}</div>\r\n";
            }
            else
            {
                str = str + "<div class=\"pagebar\">Total " + rscount + Name + "&nbsp;{$link_list$}</div>\r\n";
            }
            str = StringHelper.GetReplace(str, "{$link_list$}", info.ToHtml());
            return str;
        }
        public void Index(ref string _pagestr, string FilePath)
        {
            this.ReadContent(ref _pagestr, FilePath);
            // The home page has no class, so {$ClassId} becomes 0.
            _pagestr = StringHelper.GetReplace(_pagestr, "{$ClassId}", "0");
        }
        /// <summary>
        /// 导航
        /// </summary>
        /// <param name="_pagestr"></param>
        /// <param name="Url">导航地址</param>
        /// <param name="Name">导航名称</param>
        public void GetPageLink(ref string _pagestr, string Url, string Name)
        {
            string ClassChildren = string.Empty;
            // ClassChildren is empty at this point, so the crumb is always the home link followed
            // by a single link to Url labelled Name.
            ClassChildren = "<a href=\"/\">首页</a> >> " + ClassChildren + "<a href=\"" + Url + "\">" + Name + "</a>";
            _pagestr = StringHelper.GetReplace(_pagestr, "{PageLinks}", ClassChildren);
        }
        public void OtherClass(ref string _pagestr, string FilePath, int ClassId, int Type, int pages, string Unit)
        {
            int Num = 0;
            int JJCount = 0;
            string Label = "";
            string StyleContent = "";
            this.ReadContent(ref _pagestr, FilePath);
            this.GetStyle(_pagestr, ref StyleContent, ref Num, ref Label, ref JJCount);
            _pagestr = StringHelper.GetReplace(_pagestr, Label, StyleContent);
            // The class record comes from the OtherClass business class; when it is missing,
            // {ChannelTitle} is cleared.
            GALVATRA.Model.OtherClass modelClass = new GALVATRA_OtherClass().GetModel(ClassId);
            if (modelClass != null)
            {
                _pagestr = StringHelper.GetReplace(_pagestr, "{ChannelTitle}", modelClass.ClassName);
            }
            else
            {
                _pagestr = StringHelper.GetReplace(_pagestr, "{ChannelTitle}", "");
            }
            string Css = "";
            string Css1 = "";
            StringBuilder builder = new StringBuilder();
            Css = StringHelper.HCode(2, _pagestr, "{\\$CycBegin}【", "】");
            Css1 = StringHelper.HCode(2, _pagestr, "{\\$CycBegin}【" + Css+"】", "{\\$CycEnd}");
            int PageSize = TypeCon.StrToInt(StringHelper.SplitString(Css, ",")[0]);
            int RsCount = 0;
            int Num2 = 0;
            SourceList<GALVATRA.Model.OtherInfo> list = new SourceList<GALVATRA.Model.OtherInfo>();

            // Both conditions apply: Type selects OtherType and ClassId selects OtherClassId. The
            // same filter feeds both the count and the list, so the pager matches.
            WhereClip whc = GALVATRA.Model.OtherInfo._.OtherType == Type && GALVATRA.Model.OtherInfo._.OtherClassId == ClassId;
            RsCount = DbSession.Default.Count<GALVATRA.Model.OtherInfo>(whc);
            Num2 = PageSize * Num;
            list = DbSession.Default.From<GALVATRA.Model.OtherInfo>().Where(whc).OrderBy(GALVATRA.Model.OtherInfo._.ID.Desc).ToListPage(Num2, pages).DataSource as SourceList<GALVATRA.Model.OtherInfo>;
            int index = 0;
            int NumCo = list.Count / PageSize;
            for (int i = 0; i < NumCo; i++)
            {
                string CycStr = "";
                StringBuilder builder2 = new StringBuilder();
                SourceList<GALVATRA.Model.OtherInfo> list2 = list.GetRange(i * PageSize, PageSize);
                foreach (GALVATRA.Model.OtherInfo p in list2)
                {
                    index++;
                    string NewsStr = "";
                    NewsStr = Css1;
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Num}", index.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Url}", "OtherInfo.aspx?Id=" + p.ID.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$PhotoB}", this.GetPhoto(p.OtherPicBUrl, 1));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$PhotoS}", this.GetPhoto(p.OtherSmallUrl, 2));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$OtherName}", StringHelper.FixLengthB(50, p.OtherTitle));
                    builder2.Append(NewsStr);
                }
                CycStr = StyleContent;
                CycStr = StringHelper.HCode(1, CycStr, "{\\$CycBegin}", "{\\$CycEnd}") + builder2.ToString() + StringHelper.HCode(3, CycStr, "{\\$CycBegin}", "{\\$CycEnd}");
                builder.Append(CycStr);
            }
            if (list.Count > NumCo * PageSize)
            {
                string CycStr = "";
                StringBuilder builder3 = new StringBuilder();
                SourceList<GALVATRA.Model.OtherInfo> list3 = list.GetRange(NumCo * PageSize, list.Count - NumCo * PageSize);
                foreach (GALVATRA.Model.OtherInfo p in list3)
                {
                    index++;
                    string NewsStr = "";
                    NewsStr = Css1;
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Num}", index.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Url}", "OtherInfo.aspx?Id=" + p.ID.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$PhotoB}", this.GetPhoto(p.OtherPicBUrl, 1));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$PhotoS}", this.GetPhoto(p.OtherSmallUrl, 2));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$OtherName}", StringHelper.FixLengthB(50, p.OtherTitle));
                    builder3.Append(NewsStr);
                }
                CycStr = StyleContent;
                CycStr = StringHelper.HCode(1, CycStr, "{\\$CycBegin}", "{\\$CycEnd}") + builder3.ToString() + StringHelper.HCode(3, CycStr, "{\\$CycBegin}", "{\\$CycEnd}");
                builder.Append(CycStr);
            }
            if (!Utils.StrIsNullOrEmpty(builder.ToString()))
            {
                _pagestr = StringHelper.GetReplace(_pagestr, StyleContent, builder.ToString());
            }
            else
            {
                _pagestr = StringHelper.GetReplace(_pagestr, StyleContent, "暂无相关信息");
            }
            // Unit is the word shown after the count in the pager, and the caller supplies it.
            _pagestr = StringHelper.GetReplace(_pagestr, "{$NextPage}", this.SetLink1(RsCount, pages, Num2, Unit, "", 0, "&classid=" + ClassId));
            _pagestr = StringHelper.GetReplace(_pagestr, "{$ClassId}", ClassId.ToString());
        }
        /// <summary>
        /// ---------------------------页面内容显示(视频页面 子页)--------------------------
        /// </summary>
        /// <param name="_pagestr"></param>
        ///<param name="FilePath">模板文件路径</param>
        ///<param name="Id">内容ID</param>
        public void VideoContent(ref string _pagestr, string FilePath, int Id)
        {
            this.ReadContent(ref _pagestr, FilePath);
            // The hit count is raised before the record is loaded, so {$Hits} includes this view.
            DbSession.Default.Update<GALVATRA.Model.Videos>(GALVATRA.Model.Videos._.Hits, GALVATRA.Model.Videos._.Hits + 1, GALVATRA.Model.Videos._.ID == Id);
            GALVATRA_Videos bll = new GALVATRA_Videos();
            GALVATRA.Model.Videos model = bll.GetModel(Id);
            GALVATRA_VideoClass bllClass = new GALVATRA_VideoClass();
            GALVATRA.Model.VideoClass enModel = new GALVATRA.Model.VideoClass();
            if (model != null)
            {
                _pagestr = StringHelper.GetReplace(_pagestr, "{$VideosName}", model.VName);
                _pagestr = StringHelper.GetReplace(_pagestr, "{$VideosDate}", DTime.FormatDate(model.AddDate.Value, 0));
                _pagestr = StringHelper.GetReplace(_pagestr, "{$Content}", model.VContent);
                _pagestr = StringHelper.GetReplace(_pagestr, "{$Hits}", model.Hits.ToString());
                _pagestr = StringHelper.GetReplace(_pagestr, "{ChannelTitle}", bllClass.ReturnClassName(model.VClassID.Value));
                _pagestr = StringHelper.GetReplace(_pagestr, "{$PhotoB}", this.GetPhoto(model.PhotoUrl, 1));
                _pagestr = StringHelper.GetReplace(_pagestr, "{$PhotoS}", this.GetPhoto(model.PhotoSmallUrl, 2));
                // VotherPlayUrl is applied first, so when both URLs are set it takes the tag and
                // the later step finds it already filled. With neither set, the last call clears
                // the tag.
                if (!Utils.StrIsNullOrEmpty(model.VotherPlayUrl))
                {
                    _pagestr = StringHelper.GetReplace(_pagestr, "{$PlayUrl}", model.VotherPlayUrl);
                }
                if (!Utils.StrIsNullOrEmpty(model.VideoPlayUrl))
                {
                    _pagestr = StringHelper.GetReplace(_pagestr, "{$PlayUrl}", model.VideoPlayUrl);
                }
                _pagestr = StringHelper.GetReplace(_pagestr, "{$PlayUrl}", "");
                // Next and previous are chosen by ID across all videos, not within the class: the
                // smallest ID above this one and the largest below it. With IDs 4, 7, 9 and
                // current 7, next is 9 and previous is 4.
                int mid = DbSession.Default.Min<GALVATRA.Model.Videos,int>(GALVATRA.Model.Videos._.ID, GALVATRA.Model.Videos._.ID > model.ID);
                // A result of zero or less counts as no neighbour. The link then falls back to the
                // class list with a fixed end-of-list text.
                if (mid > 0)
                {
                    GALVATRA.Model.Videos model2 = bll.GetModel(mid);
                    if (model2 != null)
                    {
                        _pagestr = StringHelper.GetReplace(_pagestr, "{$NexName}", model2.VName);
                        _pagestr = StringHelper.GetReplace(_pagestr, "{$NexUrl}", "VideoInfo.aspx?Id=" + model2.ID);
                    }
                    else
                    {
                        _pagestr = StringHelper.GetReplace(_pagestr, "{$NexName}", "没有了");
                        _pagestr = StringHelper.GetReplace(_pagestr, "{$NexUrl}", "Video.aspx?Classid=" + model.VClassID);
                    }
                }
                else
                {
                    _pagestr = StringHelper.GetReplace(_pagestr, "{$NexName}", "没有了");
                    _pagestr = StringHelper.GetReplace(_pagestr, "{$NexUrl}", "Video.aspx?Classid=" + model.VClassID);
                }
                int mid2 = DbSession.Default.Max<GALVATRA.Model.Videos, int>(GALVATRA.Model.Videos._.ID, GALVATRA.Model.Videos._.ID < model.ID);
                if (mid2 > 0)
                {
                    GALVATRA.Model.Videos model2 = bll.GetModel(mid2);
                    if (model2 != null)
                    {
                        _pagestr = StringHelper.GetReplace(_pagestr, "{$PreName}", model2.VName);
                        _pagestr = StringHelper.GetReplace(_pagestr, "{$PreUrl}", "VideoInfo.aspx?Id=" + model2.ID);
                    }
                    else
                    {
                        _pagestr = StringHelper.GetReplace(_pagestr, "{$PreName}", "没有了");
                        _pagestr = StringHelper.GetReplace(_pagestr, "{$PreUrl}", "Video.aspx?Classid=" + model.VClassID);
                    }
                }
                else
                {
                    _pagestr = StringHelper.GetReplace(_pagestr, "{$PreName}", "没有了");
                    _pagestr = StringHelper.GetReplace(_pagestr, "{$PreUrl}", "Video.aspx?Classid=" + model.VClassID);
                }
                // The crumb walks the video class path the same way TNews does. The class must
                // exist, or reading ClassPath throws.
                enModel = bllClass.GetModel(model.VClassID.Value);
                string NewsParentId = ",";
                string children = string.Empty;
                string[] data = StringHelper.SplitString(enModel.ClassPath, ",");
                for (int i = 0; i < data.Length; i++)
                {
                    if (!Utils.StrIsNullOrEmpty(data[i]))
                    {
                        NewsParentId = NewsParentId + data[i] + ",";
                        GALVATRA.Model.VideoClass appendItem = bllClass.GetModel(NewsParentId);
                        if (appendItem != null)
                        {
                            children = children + "<a href='Video.aspx?ClassId=" + appendItem.ID + "'>" + appendItem.ClassName + "</a> >> ";
                        }
                    }
                    else
                        continue;
                }
                children = "<a href=\"/\">首页</a> >> " + children + "<a href=\"VideoInfo.aspx?Id=" + model.ID.ToString() + "\">" + model.VName + "</a>";
                _pagestr = StringHelper.GetReplace(_pagestr, "{PageLinks}", children);
            }
            else
            {
                BasicPage.AdminMsg(0, "不存在此视频！");
            }
        }
        /// <summary>
        /// ---------------------------页面内容显示(视频分类 子页)--------------------------
        /// </summary>
        /// <param name="_pagestr"></param>
        ///<param name="FilePath">模板文件路径</param>
        ///<param name="ClassId">分类ID</param>
        ///<param name="pages">当前页码</param>
        public void VideoClass(ref string _pagestr, string FilePath, int ClassId, int pages, string Unit)
        {
            //模板调用信息
            int Num = 0;
            int JJCount = 0;
            string Label = "";
            string StyleContent = "";
            this.ReadContent(ref _pagestr, FilePath);
            this.GetStyle(_pagestr, ref StyleContent, ref Num, ref Label, ref JJCount);
            _pagestr = StringHelper.GetReplace(_pagestr, Label, StyleContent);
            GALVATRA.Model.VideoClass modelClass = new GALVATRA_VideoClass().GetModel(ClassId);
            if (modelClass != null)
            {
                _pagestr = StringHelper.GetReplace(_pagestr, "{ChannelTitle}", modelClass.ClassName);
            }
            else
            {
                _pagestr = StringHelper.GetReplace(_pagestr, "{ChannelTitle}", "");
            }
            string Css = "";
            string Css1 = "";
            StringBuilder builder = new StringBuilder();
            Css = StringHelper.HCode(2, _pagestr, "{\\$CycBegin}【", "】");
            Css1 = StringHelper.HCode(2, _pagestr, "{\\$CycBegin}【" + Css + "】", "{\\$CycEnd}");
            int PageSize = TypeCon.StrToInt(StringHelper.SplitString(Css, ",")[0]);
            int RsCount = 0;
            int Num2 = 0;
            SourceList<GALVATRA.Model.Videos> list = new SourceList<GALVATRA.Model.Videos>();
            // Videos are filtered only by VClassID and ordered newest first, and Unit again
            // supplies the pager word.
            RsCount = DbSession.Default.Count<GALVATRA.Model.Videos>(GALVATRA.Model.Videos._.VClassID == ClassId);
            Num2 = PageSize * Num;
            list = DbSession.Default.From<GALVATRA.Model.Videos>().Where(GALVATRA.Model.Videos._.VClassID == ClassId).OrderBy(GALVATRA.Model.Videos._.ID.Desc).ToListPage(Num2, pages).DataSource as SourceList<GALVATRA.Model.Videos>;
            int index = 0;
            int NumCo = list.Count / PageSize;
            for (int i = 0; i < NumCo; i++)
            {
                string CycStr = "";
                StringBuilder builder2 = new StringBuilder();
                SourceList<GALVATRA.Model.Videos> list2 = list.GetRange(i * PageSize, PageSize);
                foreach (GALVATRA.Model.Videos p in list2)
                {
                    index++;
                    string NewsStr = "";
                    NewsStr = Css1;
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Num}", index.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Url}", "VideoInfo.aspx?Id=" + p.ID.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$PhotoB}", this.GetPhoto(p.PhotoUrl, 1));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$PhotoS}", this.GetPhoto(p.PhotoSmallUrl, 2));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$VideosName}", StringHelper.FixLengthB(50, p.VName));
                    builder2.Append(NewsStr);
                }
                CycStr = StyleContent;
                CycStr = StringHelper.HCode(1, CycStr, "{\\$CycBegin}", "{\\$CycEnd}") + builder2.ToString() + StringHelper.HCode(3, CycStr, "{\\$CycBegin}", "{\\$CycEnd}");
                builder.Append(CycStr);
            }
            if (list.Count > NumCo * PageSize)
            {
                string CycStr = "";
                StringBuilder builder3 = new StringBuilder();
                SourceList<GALVATRA.Model.Videos> list3 = list.GetRange(NumCo * PageSize, list.Count - NumCo * PageSize);
                foreach (GALVATRA.Model.Videos p in list3)
                {
                    index++;
                    string NewsStr = "";
                    NewsStr = Css1;
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Num}", index.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$Url}", "VideoInfo.aspx?Id=" + p.ID.ToString());
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$PhotoB}", this.GetPhoto(p.PhotoUrl, 1));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$PhotoS}", this.GetPhoto(p.PhotoSmallUrl, 2));
                    NewsStr = StringHelper.GetReplace(NewsStr, "{$VideosName}", StringHelper.FixLengthB(50, p.VName));
                    builder3.Append(NewsStr);
                }
                CycStr = StyleContent;
                CycStr = StringHelper.HCode(1, CycStr, "{\\$CycBegin}", "{\\$CycEnd}") + builder3.ToString() + StringHelper.HCode(3, CycStr, "{\\$CycBegin}", "{\\$CycEnd}");
                builder.Append(CycStr);
            }
            if (!Utils.StrIsNullOrEmpty(builder.ToString()))
            {
                _pagestr = StringHelper.GetReplace(_pagestr, StyleContent, builder.ToString());
            }
            else
            {
                _pagestr = StringHelper.GetReplace(_pagestr, StyleContent, "暂无相关信息");
            }
            _pagestr = StringHelper.GetReplace(_pagestr, "{$NextPage}", this.SetLink1(RsCount, pages, Num2, Unit, "", 0, "&classid=" + ClassId));
            _pagestr = StringHelper.GetReplace(_pagestr, "{$ClassId}", ClassId.ToString());
        }
        /// <summary>
        /// 替换公共标签
        /// </summary>
        /// <param name="_pagestr"></param>
        /// <param name="FilePath"></param>
        /// <param name="pId"></param>
        public void ReplacePublicTag(ref string _pagestr, string FilePath, string pId)
        {
            if (pId != "0") replaceTag_My(ref _pagestr, pId);
            // The skin read replaces _pagestr. Include tags are then expanded before the site
            // fields, so that included files get their {$...} fields and hidden blocks handled
            // too.
            this.ReadContent(ref _pagestr, FilePath);
            replaceTag_Include(ref _pagestr);
            replaceTag_SiteConfig(ref _pagestr);
        }
        private void replaceTag_My(ref string _pagestr, string pId)
        {
        }
        //替换YBB:Include标签
        private void replaceTag_Include(ref string _pagestr)
        {
            // The lazy .*? keeps each match to a single tag. The captured attribute text is later
            // searched for the file attribute.
            string reg="<galvatra:include (?<tagcontent>.*?) />";
            // GetRegValue runs once on the page before any replacement, so include tags inside
            // included files are not expanded.
            string[] arrStr=StringHelper.GetRegValue(_pagestr, reg, "tagcontent", false);
            if (arrStr.Length > 0)
            {
                string allLable=string.Empty;string labelFile=string.Empty;string labelFileInfo=string.Empty;
                for (int i = 0; i < arrStr.Length; i++)
                {
                    allLable = "<galvatra:include " + arrStr[i] + " />";
                    labelFile = StringHelper.AttributeValue(arrStr[i], "file");
                    // A file value without a leading / or ~/ is taken as relative to the label
                    // folder, so file="head.htm" becomes Cms.Dir + "Skins/Label/head.htm". Values
                    // that start with / or ~/ are used as given.
                    if (!labelFile.StartsWith("/") && !labelFile.StartsWith("~/"))
                        labelFile = Cms.Dir + "Skins/Label/" + labelFile;
                    // A missing file turns the tag into empty text.
                    if (DirFile.FileExists(labelFile)) labelFileInfo = DirFile.ReadFile(labelFile);
                    else labelFileInfo = "";
                    // string.Replace swaps every copy of the same tag at once, so a repeated tag
                    // later in the array finds nothing left to replace.
                    _pagestr = _pagestr.Replace(allLable, labelFileInfo);
                }
            }
        }
        //替换站点参数
        private void replaceTag_SiteConfig(ref string Str)
        {
            // Same site fields as SiteLabel plus two galvatra tags. This runs for every page built
            // through ReplacePublicTag.
            Str = StringHelper.GetReplace(Str, "{$SiteTitle}", Cms.WSTitle);
            Str = StringHelper.GetReplace(Str, "{$EnSiteTitle}", Cms.EnWSTitle);
            Str = StringHelper.GetReplace(Str, "{$Meta_Keywords}", Cms.GcKey);
            Str = StringHelper.GetReplace(Str, "{$EnMeta_Keywords}", Cms.EnGcKey);
            Str = StringHelper.GetReplace(Str, "{$Meta_Description}", Cms.GcDescp);
            Str = StringHelper.GetReplace(Str, "{$EnMeta_Description}", Cms.EnGcDescp);
            Str = StringHelper.GetReplace(Str, "{$CompanyAddr}", Cms.GcAdd);
            Str = StringHelper.GetReplace(Str, "{$EnCompanyAddr}", Cms.EnGcAdd);
            Str = StringHelper.GetReplace(Str, "{$CompanyEmail}", Cms.GcEmail);
            Str = StringHelper.GetReplace(Str, "{$CompanyFax}", Cms.GcFax);
            Str = StringHelper.GetReplace(Str, "{$EnCompanyFax}", Cms.EnGcFax);
            Str = StringHelper.GetReplace(Str, "{$SiteUrl}", Cms.DomainName);
            Str = StringHelper.GetReplace(Str, "{$CompanyName}", Cms.GcName);
            Str = StringHelper.GetReplace(Str, "{$EnCompanyName}", Cms.EnGcName);
            Str = StringHelper.GetReplace(Str, "{$CompanyTel}", Cms.CallPhone);
            Str = StringHelper.GetReplace(Str, "{$EnCompanyTel}", Cms.EnCallPhone);
            Str = StringHelper.GetReplace(Str, "{$CompanyCode}", Cms.GcPost);
            Str = StringHelper.GetReplace(Str, "{$CallRen}", Cms.CallRen);
            Str = StringHelper.GetReplace(Str, "{$EnCallRen}", Cms.EnCallRen);
            Str = StringHelper.GetReplace(Str, "{$Foot}", Cms.RegBottom);
            Str = StringHelper.GetReplace(Str, "{$EnFoot}", Cms.UnRegBottom);
            Str = StringHelper.GetReplace(Str, "{$CompanyQQ}", ReturnQQCode());
            Str = StringHelper.GetReplace(Str, "{$PowerBy}", "&nbsp;技术支持：dratavik");
            Str = StringHelper.GetReplace(Str, "{$EnPowerBy}", "&nbsp;Powered by ：ValmeFen");
            // The author tag becomes a fixed contact string.
            Str = StringHelper.GetReplace(Str, "<galvatra:site.author/>", "Jane Doe 10000000 jane.doe@mail.example");
            // The directory tag becomes Cms.Dir, the same prefix used to resolve relative include
            // files.
            Str = StringHelper.GetReplace(Str, "<galvatra:site.dir/>", Cms.Dir);
            Str = StringHelper.GetReplace(Str, "{$Miibeian}", "<a class=\"aa\" href=\"http://www.miibeian.gov.cn/\" target=\"_blank\">" + Cms.GcICP + "</a>");
            Str = StringHelper.GetReplace(Str, "{$setHomePage}", "<a class=mBottomLink onClick=\"this.style.behavior='url(#default#homepage)';this.setHomePage('" + Cms.DomainName + "');\" href=\"#\">设为首页</a>");
            Str = StringHelper.GetReplace(Str, "{$addFavorite}", "<a class=mBottomLink href=\"javascript:window.external.addFavorite('" + Cms.DomainName + "','" + Cms.GcName + "');\">加入收藏</a>");
            // Hidden blocks are removed last, so markers that arrived through site fields or
            // included files are removed too.
            replaceTag_NoShow(ref Str);
        }
        //不显示内容,在后台设计好的模版做了许多注释或不想浏览者见到
        private void replaceTag_NoShow(ref string _pagestr)
        {
            // GetHtmls collects the text between each <!--~ and ~--> pair. Each block is rebuilt
            // with its markers and removed with string.Replace, which also removes any identical
            // copies at once.
            System.Collections.ArrayList Htmls = StringHelper.GetHtmls(_pagestr, "<!--~", "~-->", false, false);
            if (Htmls.Count > 0)
            {
                string str = System.String.Empty;
                string strTemp;
                for (int i = 0; i < Htmls.Count; i++)
                {
                    str = "<!--~" + Htmls[i].ToString() + "~-->";
                    strTemp = "";
                    _pagestr = _pagestr.Replace(str, strTemp);
                }
            }

        }
        /// <summary>
        /// 站点基本设置
        /// </summary>
        public GALVATRA.Model.SystemData Cms = new GALVATRA_SystemData().GetAllIlist()[0];
    }
}
