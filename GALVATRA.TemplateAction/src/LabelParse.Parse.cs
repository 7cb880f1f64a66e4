/*
 * Turns one template label, a bracketed tag such as [GALVATRA:unLoop,...]...[/GALVATRA:unLoop],
 * into HTML for a page. The constructor stores the raw label. ParseContent splits it into the
 * header between the first '[' and the first ']' and the inner template that runs up to the last
 * '['. ParsePrimary then reads the header into a loop flag, a label type and a parameter array.
 * Parse dispatches on the label type to a renderer, which reads parameters through GetParamValue,
 * loads a record by an id taken from the label or the URL, and replaces [#...] placeholders in a
 * copy of the inner template. ParseContent must run before Parse or GetParamValue, since both use
 * the state it fills.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;

using System.Data;
using System.Collections.Generic;
using GALVATRA.Common;
using GALVATRA.Model;
using PRINOFEN.Web;
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Pager;
namespace GALVATRA.TemplateAction {
    public partial class LabelParse {
        /// <summary>
        /// Renders one about-page record by putting its title, picture path, hit count and content
        /// into their [#...] placeholders in the inner template.
        /// </summary>
        public string AboutContent() {
            // Works on a local copy, so Label_Inserted stays unchanged for any other renderer
            // called on the same object.
            string strIns = Label_Inserted;
            string DefaultClassID = this.GetParamValue("GALVATRA:DefaultID");
            string LabelID = this.GetParamValue("GALVATRA:ID");
            string _ContentCharacter = this.GetParamValue("GALVATRA:ContentCharacter");
            int _Id = 0;
            int _inumber = 0;
            // _inumber stays 0 unless GALVATRA:ContentCharacter converts to a number, because 0 is
            // passed as the second argument.
            _inumber = TypeCon.StrToInt(_ContentCharacter, _inumber);
            // The id comes from one of three places. A GALVATRA:ID that converts to 0 reads Id
            // from the URL, with DefaultID passed as the second argument. A value of -1 uses this
            // object's Id member, and any other number is used directly, so GALVATRA:ID=12 loads
            // record 12.
            if (TypeCon.StrToInt(LabelID) == 0) {
                _Id = UrlOper.GetInt("Id", TypeCon.StrToInt(DefaultClassID));
            } else {
                if (TypeCon.StrToInt(LabelID) == -1) {
                    _Id = Id;
                } else {
                    _Id = TypeCon.StrToInt(LabelID);
                }
            }
            // When GetModel gives null for the id, the method returns an empty string, so the
            // label vanishes from the page instead of showing raw placeholders.
            Abouts _model = new GALVATRA_Abouts().GetModel(_Id);
            if (_model != null) {
                // A ContentCharacter of 0 inserts AContent with its HTML intact. Any other value
                // strips the HTML with NoHTML and passes the plain text and that number to
                // FixLengthB, giving a shortened summary.
                if (_inumber == 0) {
                    strIns = strIns.GetReplace("[#GALVATRA_Content]", _model.AContent);
                } else {
                    strIns = strIns.GetReplace("[#GALVATRA_Content]", StringHelper.FixLengthB(_inumber, StringHelper.NoHTML(_model.AContent)));
                }
                strIns = strIns.GetReplace("[#GALVATRA_Title]", _model.Title);
                strIns = strIns.GetReplace("[#Pic]", _model.PicPath);
                strIns = strIns.GetReplace("[#Hits]", _model.Hits.ToString());
                return strIns;
            }
            return "";
        }

        //标签格式合法标志
        protected bool FormatValid = true;
        //非法原因
        protected string InvalidInfo = string.Empty;

        //标签内容
        protected string Label_Content = string.Empty;
        //标签信息
        protected string Label_Primary = string.Empty;
        //插入内容
        protected string Label_Inserted = string.Empty;

        //标签内容
        protected string Label_ChildContent = string.Empty;
        //插入内容
        protected string Label_ChildInserted = string.Empty;

        //标签内容
        protected string Label_ChildPageContent = string.Empty;
        //插入内容
        protected string Label_ChildPageInserted = string.Empty;

        //标签内容
        protected string Label_ChildReContent = string.Empty;
        //插入内容
        protected string Label_ChildReInserted = string.Empty;

        //标签信息中的参数
        protected LabelParameter[] _LblParams = null;

        //实例化类时必须传入标签
        public LabelParse(string labelcontent) {
            // Only the raw text is stored here; ParseContent must be called afterwards to fill
            // Label_Primary, Label_Inserted and the parameters.
            this.Label_Content = labelcontent;
        }
        //将标签按构成分开
        public void ParseContent() {
            // Three positions split the label: the first '[' opens the header, the first ']' ends
            // it, and the last '[' starts the closing tag. For
            // [GALVATRA:unLoop,GALVATRA:LableType=Title]<b>[#GALVATRA_Title]</b>[/GALVATRA:unLoop]
            // the header is GALVATRA:unLoop,GALVATRA:LableType=Title and the inner template is
            // <b>[#GALVATRA_Title]</b>. Placeholders inside the template do not interfere, because
            // they come after the first ']' and before the last '['.
            int _Index1 = Label_Content.IndexOf(']');
            int _Index2 = Label_Content.LastIndexOf('[');
            int _Index3 = Label_Content.IndexOf("[");
            // Both indexes must be above 1. A label too short to hold a header leaves
            // Label_Primary and Label_Inserted empty, and ParsePrimary then finds no comma and
            // does nothing.
            if (Label_Content.Length > 0 && _Index1 > 1 && _Index2 > 1) {
                this.Label_Primary = Label_Content.Substring(_Index3 + 1, _Index1 - 1);
                // _InsertedLen is 0 or less when the closing tag follows the header directly, and
                // Label_Inserted then stays empty.
                int _InsertedLen = _Index2 - _Index1 - 1;
                if (_InsertedLen > 0)
                    Label_Inserted = Label_Content.Substring(_Index1 + 1, _InsertedLen);
            }
            ParsePrimary();
        }

        //解析标签基本信息(包括标签类型、各参数等)
        private void ParsePrimary() {
            // A header with no comma after its first character is skipped completely, which leaves
            // FormatValid true and _LblParams null.
            if (Label_Primary.IndexOf(",") > 0) {
                string[] _PriArray = Label_Primary.Split(',');
                //判断标签类型
                //指定为格式化标签
                if (_PriArray[0].Equals("GALVATRA:Loop")) {
                    this.Param_Loop = 1;
                    this.WhetherLoop = true;
                }
                //指定为单个标签
                else if (_PriArray[0].Equals("GALVATRA:unLoop")) {
                    this.Param_Loop = 0;
                    this.WhetherLoop = false;
                }
                else {
                    this.FormatValid = false;
                    this.InvalidInfo = "标签内容不是以[GALVATRA:unLoop或[GALVATRA:Loop开始";
                }
                int _PriLen = _PriArray.Length;
                IList<LabelParameter> ParameterList = new List<LabelParameter>();
                ParameterList.Clear();
                // Items are split on ',' only, so a parameter value cannot itself contain a comma.
                // Each item is split at its first '=' into a name and a value, both trimmed, and
                // any item without '=' is skipped.
                for (int j = 1; j < _PriLen; j++) {
                    if (!this.FormatValid) {
                        break;
                    }
                    string _ParamString = _PriArray[j];
                    int _Index = _ParamString.IndexOf('=');
                    if (_Index < 0) {
                        continue;
                    }
                    // LabelParameter is filled field by field without being constructed, which C#
                    // allows only for a struct, so each item is a separate value.
                    LabelParameter _LabelParam;
                    _LabelParam.LPName = _ParamString.Substring(0, _Index).Trim();
                    _LabelParam.LPValue = _ParamString.Substring(_Index + 1).Trim();
                    //判断是否标签类型
                    switch (_LabelParam.LPName) {
                        // The type item, spelled LableType here, sets Param_LabelType and is not
                        // added to the list. Enum.Parse throws on a name outside EnumLabelType;
                        // the exception is caught and marks the label invalid, and the loop then
                        // stops at the next item.
                        case "GALVATRA:LableType":
                            try {
                                this.Param_LabelType = (EnumLabelType)Enum.Parse(typeof(EnumLabelType), _LabelParam.LPValue);
                            }
                            catch {
                                this.FormatValid = false;
                                this.InvalidInfo = "FS:LabelType指定的类型不存在";
                            }
                            break;
                        default:
                            // Every other name goes through AddParameter, which keeps only the
                            // first value seen for that name.
                            this.AddParameter(_LabelParam, ref ParameterList);
                            break;
                    }
                }
                // The array is created only for a valid label with at least one parameter.
                // Otherwise _LblParams stays null, and GetParamValue answers null for every name.
                int _ParamCount = ParameterList.Count;
                if (this.FormatValid && _ParamCount > 0) {
                    _LblParams = new LabelParameter[_ParamCount];
                    ParameterList.CopyTo(_LblParams, 0);
                }
            }
        }

        //分解标签
        public string Parse() {
            // Param_LabelType is set by ParsePrimary, so ParseContent must already have run. Each
            // listed type calls one renderer, and a type with no case here yields an empty string.
            switch (Param_LabelType) {
                case EnumLabelType.MenuList:
                    return MenuList();
                case EnumLabelType.OtherInfoList:
                    return OtherInfoList();
                case EnumLabelType.Title:
                    return Title();
                case EnumLabelType.PageNav:
                    return PageNav();
                case EnumLabelType.NewsList:
                    return NewsList();
                case EnumLabelType.AboutContent:
                    return AboutContent();
                case EnumLabelType.VideoList:
                    return VideoList();
                case EnumLabelType.VideoContent:
                    return VideoContent();
                case EnumLabelType.PageNavContent:
                    return PageNavContent();
                case EnumLabelType.MapContent:
                    return MapContent();
                case EnumLabelType.ProList:
                    return ProList();
                case EnumLabelType.ProClassList:
                    return ProClassList();
                case EnumLabelType.Search:
                    return Search();
                case EnumLabelType.ProContent:
                    return ProContent();
                case EnumLabelType.NewsContent:
                    return NewsContent();
                case EnumLabelType.JobsList:
                    return JobsList();
                case EnumLabelType.OtherInfoContent:
                    return OtherInfoContent();
                case EnumLabelType.EnOtherInfoList:
                    return EnOtherInfoList();
                case EnumLabelType.EnSearch:
                    return EnSearch();
                case EnumLabelType.EnProList:
                    return EnProList();
                case EnumLabelType.EnNewsList:
                    return EnNewsList();
                case EnumLabelType.EnAboutContent:
                    return EnAboutContent();
                case EnumLabelType.EnOtherInfoContent:
                    return EnOtherInfoContent();
                case EnumLabelType.EnMapContent:
                    return EnMapContent();
                case EnumLabelType.EnNewsContent:
                    return EnNewsContent();
                case EnumLabelType.EnJobsList:
                    return EnJobsList();
                case EnumLabelType.JobContent:
                    return JobContent();
                case EnumLabelType.EnJobContent:
                    return EnJobContent();
                case EnumLabelType.FeedBackList:
                    return FeedBackList();
                case EnumLabelType.EnProClassList:
                    return EnProClassList();
                case EnumLabelType.EnFeedBackList:
                    return EnFeedBackList();
                case EnumLabelType.EnProContent:
                    return EnProContent();
                case EnumLabelType.ProContentColorPhoto:
                    return ProContentColorPhoto();
                case EnumLabelType.EnProContentColorPhoto:
                    return EnProContentColorPhoto();
                case EnumLabelType.NewClassList:
                    return NewClassList();
                case EnumLabelType.EnNewClassList:
                    return EnNewClassList();
                case EnumLabelType.DownsList:
                    return DownsList();
                case EnumLabelType.FriendLink:
                    return FriendLink();
                case EnumLabelType.BrandsList:
                    return BrandsList();
                case EnumLabelType.EnBrandsList:
                    return EnBrandsList();
                case EnumLabelType.BrandContent:
                    return BrandContent();
                case EnumLabelType.QQContact:
                    return QQContact();
                case EnumLabelType.ProClassContent:
                    return ProClassContent();
                case EnumLabelType.EnProClassContent:
                    return EnProClassContent();
                case EnumLabelType.ClassPro:
                    return ClassPro();
                case EnumLabelType.ProComments:
                    return ProComments();
                case EnumLabelType.ShopCar:
                    return ShopCar();
                case EnumLabelType.EnClassPro:
                    return EnClassPro();
                default:
                    break;
            }
            return string.Empty;
        }

        //判断图片是否存在
        protected string GetPhoto(string path, int type) {
            // The first SystemData record is read before the file check, so every call queries it
            // even when the image exists. Its Dir value prefixes the placeholder image paths.
            SystemData model = (SystemData)(new GALVATRA_SystemData()).GetAllIlist()[0];
            // The path is mapped to a physical file and returned unchanged if that file exists.
            // Otherwise type 1 gives Dir plus images/nopic.gif, type 2 gives Dir plus
            // images/s_nopic.gif, and any other type gives an empty string. VideoContent uses 1
            // for the large photo and 2 for the small one.
            if (FileSystemObject.IsExist(UrlOper.GetMapPath(path), FsoMethod.File)) {
                return path;
            }
            if (type == 1) {
                return model.Dir + "images/nopic.gif";
            }
            else if (type == 2) {
                return model.Dir + "images/s_nopic.gif";
            }
            else {
                return string.Empty;
            }
        }
        //在List中添加非重复的标签参数
        private void AddParameter(LabelParameter lp, ref IList<LabelParameter> list) {
            // This is a linear scan of the list. Names are compared with Equals, so matching is
            // case-sensitive, and GALVATRA:id counts as a different name from GALVATRA:ID.
            bool _CanAdd = true;
            // Only the first occurrence of a parameter name is kept. A later duplicate such as
            // "GALVATRA:ID=5" after "GALVATRA:ID=3" is dropped.
            foreach (LabelParameter lp2 in list) {
                if (lp2.LPName.Equals(lp.LPName)) {
                    _CanAdd = false;
                    break;
                }
            }
            if (_CanAdd) {
                list.Add(lp);
            }
        }
        //获取标签参数的值，未指定则返回null
        public string GetParamValue(string ParamName) {
            // Returns null in three cases: no parameters were stored, the name is absent, or its
            // value is empty. Callers therefore only need to test for null or empty.
            string _ParamValue = string.Empty;
            if (_LblParams == null)
                return null;
            else {
                int _ParamCount = _LblParams.Length;
                for (int j = 0; j < _ParamCount; j++) {
                    LabelParameter lp = _LblParams[j];
                    if (lp.LPName.Equals(ParamName)) {
                        _ParamValue = lp.LPValue;
                        break;
                    }
                }
                return _ParamValue.Equals(string.Empty) ? null : _ParamValue;
            }
        }
        //取标签
        public string Content {
            // Returns the raw label exactly as it was passed to the constructor, including the
            // header and the closing tag.
            get { return Label_Content; }
        }
        /* =============== 公共函数库 开始 ==============*/
        /**解析子标签
         * */
        protected void ParseLabelChild() {
            // The lazy [\s\S]*? matches across line breaks and stops at the first
            // [/GALVATRA:CycEnd]. Only the first CycBegin block in the inner template is taken,
            // and any later block stays in the text as written.
            Regex reg = new Regex(@"\[GALVATRA:CycBegin\][\s\S]*?\[/GALVATRA:CycEnd\]");
            string content = Label_Inserted;
            Match m = reg.Match(content);
            // With no match, m.Value is empty and Label_ChildContent keeps its previous value,
            // which on a new object is the empty string.
            if (!Utils.StrIsNullOrEmpty(m.Value)) {
                // Trimming cannot change the match, which begins with '[' and ends with ']'. The
                // stored block therefore still appears verbatim in Label_Inserted, and
                // ProContentColorPhoto depends on that when it replaces the block.
                Label_ChildContent = m.Value.Trim();
            }
            if (!Utils.StrIsNullOrEmpty(Label_ChildContent)) {
                // The child's markers are removed the same way as the outer label's, by keeping
                // the text after the first ']' and before the last '['. For
                // [GALVATRA:CycBegin]<li>[#ColorPSPhoto]</li>[/GALVATRA:CycEnd] this leaves
                // <li>[#ColorPSPhoto]</li>, while Label_ChildContent keeps the whole block.
                int _Index1 = Label_ChildContent.IndexOf(']');
                int _Index2 = Label_ChildContent.LastIndexOf('[');
                if (_Index1 > 1 && _Index2 > 1) {
                    int _ChildInsertedLen = _Index2 - _Index1 - 1;
                    if (_ChildInsertedLen > 0)
                        Label_ChildInserted = Label_ChildContent.Substring(_Index1 + 1, _ChildInsertedLen);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as ParseLabelChild for the first [GALVATRA:Page] block.
        /// Label_ChildPageContent gets the whole block and Label_ChildPageInserted its inner text.
        /// </summary>
        protected void ParseLabelChildPage() {
            Regex reg = new Regex(@"\[GALVATRA:Page\][\s\S]*?\[/GALVATRA:Page\]");
            string content = Label_Inserted;
            Match m = reg.Match(content);
            if (!Utils.StrIsNullOrEmpty(m.Value)) {
                Label_ChildPageContent = m.Value.Trim();
            }
            if (!Utils.StrIsNullOrEmpty(Label_ChildPageContent)) {
                int _Index1 = Label_ChildPageContent.IndexOf(']');
                int _Index2 = Label_ChildPageContent.LastIndexOf('[');
                if (_Index1 > 1 && _Index2 > 1) {
                    int _ChildInsertedLen = _Index2 - _Index1 - 1;
                    if (_ChildInsertedLen > 0)
                        Label_ChildPageInserted = Label_ChildPageContent.Substring(_Index1 + 1, _ChildInsertedLen);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as ParseLabelChild for the first [GALVATRA:Re] block.
        /// Label_ChildReContent gets the whole block and Label_ChildReInserted its inner text.
        /// </summary>
        protected void ParseLabelChildRe() {
            Regex reg = new Regex(@"\[GALVATRA:Re\][\s\S]*?\[/GALVATRA:Re\]");
            string content = Label_Inserted;
            Match m = reg.Match(content);
            if (!Utils.StrIsNullOrEmpty(m.Value)) {
                Label_ChildReContent = m.Value.Trim();
            }
            if (!Utils.StrIsNullOrEmpty(Label_ChildReContent)) {
                int _Index1 = Label_ChildReContent.IndexOf(']');
                int _Index2 = Label_ChildReContent.LastIndexOf('[');
                if (_Index1 > 1 && _Index2 > 1) {
                    int _ChildInsertedLen = _Index2 - _Index1 - 1;
                    if (_ChildInsertedLen > 0)
                        Label_ChildReInserted = Label_ChildReContent.Substring(_Index1 + 1, _ChildInsertedLen);
                }
            }
        }

        /// <summary>
        /// Fills [#CssName] with ClassName, or removes the placeholder when ClassName is null or
        /// empty.
        /// </summary>
        public string MenuClassReplace(string Content, string ClassName) {
            if (Utils.StrIsNullOrEmpty(ClassName)) {
                return Content.GetReplace("[#CssName]", "");
            }
            else
                return Content.GetReplace("[#CssName]", ClassName);
        }
        /// <summary>
        /// 设置页码
        /// </summary>
        /// <param name="rscount">总记录数</param>
        /// <param name="page">当前页</param>
        /// <param name="pagesize">分页数</param>
        public string SetLink1(int rscount, int page, int pagesize, string Name, string Content) {
            // This is the shortest overload. It passes language 0 and an empty Linkurls, and the
            // next overload adds "pages" as the link argument.
            return SetLink1(rscount, page, pagesize, Name, Content, 0, "");
        }
        public string SetLink1(int rscount, int page, int pagesize, string Name, string Content, int lanaguage, string Linkurls) {
            return SetLink1(rscount, page, "pages", pagesize, Name, Content, lanaguage, Linkurls);
        }
        /// <summary>
        /// PageInfo1 builds the page links from the total, the current page and the page size. Its
        /// HTML replaces {$link_list$}, which is first appended after a non-breaking space to the
        /// caller's text, so the links always end up at the end of str.
        /// </summary>
        public string SetLink1(int rscount, int page, string LinkUrl, int pagesize, string Name, string str, int language, string Linkurls) {
            GALVATRA.Common.PageInfo1 p = new GALVATRA.Common.PageInfo1(rscount, page, LinkUrl, pagesize, Linkurls, Name);
            p.Language = language;
            str += "&nbsp;{$link_list$}\r\n";
            str = str.GetReplace("{$link_list$}", p.ToHtml());
            return str;
        }
        /// <summary>
        /// 设置页码
        /// </summary>
        /// <param name="rscount">总记录数</param>
        /// <param name="page">当前页</param>
        /// <param name="pagesize">分页数</param>
        public string SetLink(int rscount, int page, int pagesize, string Css, string Name, string Content) {
            // These overloads mirror SetLink1 and add a Css value. The defaults are language 0, an
            // empty Linkurls and "pages" as the link argument.
            return SetLink(rscount, page, pagesize, Css, Name, Content, 0, "");
        }
        public string SetLink(int rscount, int page, int pagesize, string Css, string Name, string Content, int lanaguage, string Linkurls) {
            return SetLink(rscount, page, "pages", pagesize, Css, Name, Content, lanaguage, Linkurls);
        }
        public string SetLink(int rscount, int page, string LinkUrl, int pagesize, string Css, string Name, string str, int language, string Linkurls) {
            GALVATRA.Common.PageInfo p = new GALVATRA.Common.PageInfo(rscount, page, LinkUrl, pagesize, Linkurls);
            p.Language = language;
            p.Css = Css;
            // Language 0 produces the Chinese heading 共有 (total), and any other value produces the
            // English "Total". Name follows the count directly, so rscount 25 with Name " items"
            // reads "Total 25 items" followed by the links, all inside a pagebar div.
            if (language == 0) {
                str = str + "<div class=\"pagebar\">共有 " + rscount + Name + "&nbsp;{$link_list$}</div>\r\n";
            }
            else {
                str = str + "<div class=\"pagebar\">Total " + rscount + Name + "&nbsp;{$link_list$}</div>\r\n";
            }
            str = str.GetReplace("{$link_list$}", p.ToHtml());
            return str;
        }


        /* ================= 公共函数库 结束 =============== */
        /******************************************************       
         * 
         * 视频信息：VideoContent()
         * 
         * 说明：从URL取Id
         * 
        ******************************************************/
        public string VideoContent() {
            // The video id comes only from the Id query value, with 0 passed as the second
            // argument; no label parameters are read.
            string strIns = Label_Inserted;
            int _Id = 0;
            _Id = UrlOper.GetInt("Id", _Id);
            GALVATRA_VideoClass _bllcla = new GALVATRA_VideoClass();
            GALVATRA_Videos _bllpro = new GALVATRA_Videos();
            Videos _model = _bllpro.GetModel(_Id);
            if (_model != null) {
                // The hit counter is raised in the database only when the template shows the full
                // content, so a label that shows just the title or photos does not count a view.
                // [#Hits] below uses the model read before this update, so it shows the count
                // without the current view.
                if (strIns.IndexOf("[#GALVATRA_Content]") > -1) {
                    //访问量

                    DbSession.Default.Update<Videos>(Videos.VideoColumns.Hits, Videos.VideoColumns.Hits + 1, Videos.VideoColumns.ID == _Id);
                    strIns = strIns.GetReplace("[#GALVATRA_Content]", _model.VContent);
                }
                // [#标题#] gets the video name and its class name joined by an underscore, for
                // example Intro_Demos.
                strIns = strIns.GetReplace("[#标题#]", _model.VName + "_" + _bllcla.GetModel((int)_model.VClassID).ClassName);
                strIns = strIns.GetReplace("[#VideosName]", _model.VName);
                strIns = strIns.GetReplace("[#VideosDate]", DTime.FormatDate((DateTime)_model.AddDate, 0));
                strIns = strIns.GetReplace("[#Hits]", _model.Hits.ToString());

                strIns = strIns.GetReplace("[#PhotoB]", GetPhoto(_model.PhotoUrl, 1));
                strIns = strIns.GetReplace("[#PhotoS]", GetPhoto(_model.PhotoSmallUrl, 2));
                // VotherPlayUrl is applied first. VideoPlayUrl then has an effect only where
                // [#PlayUrl] is still present in the text. When both are empty, the placeholder
                // stays.
                if (!Utils.StrIsNullOrEmpty(_model.VotherPlayUrl)) {
                    strIns = strIns.GetReplace("[#PlayUrl]", _model.VotherPlayUrl);
                }
                if (!Utils.StrIsNullOrEmpty(_model.VideoPlayUrl)) {
                    strIns = strIns.GetReplace("[#PlayUrl]", _model.VideoPlayUrl);
                }
                int _PId = 0;
                // The Nex placeholders use the smallest id above the current one, and the Pre
                // placeholders use the largest id below it, across all videos regardless of class.
                // With ids 3, 7 and 9 and current video 7, Nex points to 9 and Pre to 3. For video
                // 9 the lookup gives no id above 0, so Nex shows 没有了 (no more) with a link back to
                // the class list.
                _PId = DbSession.Default.Min<Videos, int>(Videos.VideoColumns.ID, Videos.VideoColumns.ID > _model.ID);
                if (_PId > 0) {
                    Videos _modelP = _bllpro.GetModel(_PId);
                    // A null neighbour model is handled like a missing neighbour, using the same
                    // text and class-list link.
                    if (_modelP != null) {
                        strIns = strIns.GetReplace("[#NexName]", _modelP.VName);
                        strIns = strIns.GetReplace("[#NexUrl]", Common.UrlStr("VideoInfo", "Id=" + _modelP.ID, ""));
                    }
                    else {
                        strIns = strIns.GetReplace("[#NexName]", "没有了");
                        strIns = strIns.GetReplace("[#NexUrl]", Common.UrlStr("Video", "Classid=" + _model.VClassID, ""));
                    }
                }
                else {
                    strIns = strIns.GetReplace("[#NexName]", "没有了");
                    strIns = strIns.GetReplace("[#NexUrl]", Common.UrlStr("Video", "Classid=" + _model.VClassID, ""));
                }
                int _NId = 0;
                _NId = DbSession.Default.Max<Videos, int>(Videos.VideoColumns.ID, Videos.VideoColumns.ID < _model.ID);
                if (_NId > 0) {
                    Videos _modelN = _bllpro.GetModel(_NId);
                    if (_modelN != null) {
                        strIns = strIns.GetReplace("[#PreName]", _modelN.VName);
                        strIns = strIns.GetReplace("[#PreUrl]", Common.UrlStr("VideoInfo", "Id=" + _modelN.ID, ""));
                    }
                    else {
                        strIns = strIns.GetReplace("[#PreName]", "没有了");
                        strIns = strIns.GetReplace("[#PreUrl]", Common.UrlStr("Video", "Classid=" + _model.VClassID, ""));
                    }
                }
                else {
                    strIns = strIns.GetReplace("[#PreName]", "没有了");
                    strIns = strIns.GetReplace("[#PreUrl]", Common.UrlStr("Video", "Classid=" + _model.VClassID, ""));
                }
                return strIns;
            }
            return "";
        }

        /******************************************************       
         * 
         * 产品颜色图片信息：ProContentColorPhoto()
         * 
         * 参数：GALVATRA:Option="ProPhoto"，GALVATRA:IsDefault="是"
         * 说明：产品Id从URL取
         * 
        ******************************************************/
        public string ProContentColorPhoto() {
            // ParseLabelChild must run before Label_ChildInserted is read below, because that call
            // is what fills it.
            string strIns = Label_Inserted;
            ParseLabelChild();
            string _ContentOption = this.GetParamValue("GALVATRA:Option");
            string isdefault = this.GetParamValue("GALVATRA:IsDefault");
            string _isdefault = string.Empty;
            // GALVATRA:IsDefault defaults to 否; only the exact value 是 selects the
            // single-default-colour mode.
            if (Utils.StrIsNullOrEmpty(isdefault)) {
                _isdefault = "否";
            }
            else {
                _isdefault = isdefault;
            }
            #region
            StringBuilder _sb = new StringBuilder();
            StringBuilder _sbNI = new StringBuilder();
            WhereClip cli = WhereClip.All;
            int _Id = 0;
            // The product id comes from the Id query value. pc holds the colour rows
            // GALVATRA_ProColor returns for that product and feeds the two list modes.
            _Id = UrlOper.GetInt("Id", _Id);
            SourceList<GALVATRA.Model.ProColor> pc = new SourceList<Model.ProColor>();
            pc = new GALVATRA_ProColor().GetList(_Id);
            int _ColorProNum = 0;
            // In default mode, the one ProColor row marked IsDefault for the product is rendered
            // once. Its small and big photo lists become strings of <IMG> tags. When no default
            // row exists, the result is an empty string.
            if (_isdefault == "是") {
                ProColor _pcmodel = DbSession.Default.From<ProColor>().Where(ProColor._.ProId == _Id && ProColor._.IsDefault == true).ToSingle();
                if (_pcmodel != null) {
                    // Photo URLs are stored one per line, separated by \r\n. For a row with three
                    // small photos and two big ones, _ps gets three tags, and _pb gets two real
                    // tags plus one with an empty src, so the small and big tags stay paired by
                    // position.
                    string[] _sArrayPs = StringHelper.SplitString(_pcmodel.ColorProPhotoUrl, "\r\n");
                    string[] _sArrayPb = StringHelper.SplitString(_pcmodel.ColorProBPhotoUrl, "\r\n");
                    string _strhtml = "";
                    _strhtml = strIns;
                    string _pb = string.Empty;
                    string _ps = string.Empty;
                    for (int _i = 0; _i < _sArrayPs.Length; _i++) {
                        _strhtml = _strhtml.GetReplace("[#PNum]", (_i + 1).ToString());
                        _strhtml = _strhtml.GetReplace("[#PNumjs]", _i.ToString());
                        _ps += "<IMG src=\"" + _sArrayPs[_i].ToString() + "\">";
                        _pb += "<IMG src=\"" + (_i < _sArrayPb.Length ? _sArrayPb[_i].ToString() : string.Empty) + "\">";
                    }
                    _strhtml = _strhtml.GetReplace("[#ColorPSPhoto]", _ps);
                    _strhtml = _strhtml.GetReplace("[#ColorPBPhoto]", _pb);
                    _sbNI.Append(_strhtml);
                }
                return _sbNI.ToString();
            }
            else if (Label_ChildInserted.Length == 0) {
                foreach (ProColor model in pc) {
                    _ColorProNum = _ColorProNum + 1;
                    string _strhtml = "";
                    _strhtml = strIns;
                    if (_ContentOption == "ProPhoto") {
                        string[] _sArrayPs = StringHelper.SplitString(model.ColorProPhotoUrl, "\r\n");
                        string[] _sArrayPb = StringHelper.SplitString(model.ColorProBPhotoUrl, "\r\n");
                        for (int _i = 0; _i < _sArrayPs.Length; _i++) {
                            _strhtml = _strhtml.GetReplace("[#PNum]", (_i + 1).ToString());
                            _strhtml = _strhtml.GetReplace("[#PNumjs]", _i.ToString());
                            _strhtml = _strhtml.GetReplace("[#ColorPSPhoto]", _sArrayPs[_i].ToString());
                            _strhtml = _strhtml.GetReplace("[#ColorPBPhoto]", _i < _sArrayPb.Length ? _sArrayPb[_i].ToString() : string.Empty);
                        }
                    }
                    else {
                        string[] _sArrayPs = StringHelper.SplitString(model.ColorProPhotoUrl, "\r\n");
                        string[] _sArrayPb = StringHelper.SplitString(model.ColorProBPhotoUrl, "\r\n");
                        if (_sArrayPs.Length != 0) {
                            _strhtml = _strhtml.GetReplace("[#PNum]", "1");
                            _strhtml = _strhtml.GetReplace("[#PNumjs]", "0");
                            _strhtml = _strhtml.GetReplace("[#ColorPSPhoto]", _sArrayPs[0].ToString());
                            _strhtml = _strhtml.GetReplace("[#ColorPBPhoto]", _sArrayPb[0].ToString());
                        }
                    }
                    _strhtml = _strhtml.GetReplace("[#ColorPhoto]", GetPhoto(model.ColorPhotoUrl, 1));
                    _strhtml = _strhtml.GetReplace("[#Name]", model.ColorName);
                    // [#Num] is the 1-based position of the colour, [#Numjs] the 0-based one, and
                    // [#Count] the total number of colours. With three colours, the second gets 2,
                    // 1 and 3.
                    _strhtml = _strhtml.GetReplace("[#Num]", _ColorProNum.ToString());
                    _strhtml = _strhtml.GetReplace("[#Numjs]", (_ColorProNum - 1).ToString());
                    _strhtml = _strhtml.GetReplace("[#Count]", pc.Count.ToString());
                    _sb.Append(_strhtml);
                }
                return _sb.ToString();
            }
            else {
                // With a CycBegin block, each colour fills the block's inner template once per
                // photo for ProPhoto, or once with the first photo otherwise. The results are
                // joined and put in place of the whole block inside a fresh copy of the outer
                // template, and then the colour-level placeholders are filled.
                foreach (ProColor model in pc) {
                    _ColorProNum = _ColorProNum + 1;
                    string _strhtml1 = "";
                    StringBuilder _childSb = new StringBuilder();
                    if (_ContentOption == "ProPhoto") {
                        string[] _sArrayPs = StringHelper.SplitString(model.ColorProPhotoUrl, "\r\n");
                        string[] _sArrayPb = StringHelper.SplitString(model.ColorProBPhotoUrl, "\r\n");
                        for (int _i = 0; _i < _sArrayPs.Length; _i++) {
                            string _strPhoto = "";
                            _strPhoto = Label_ChildInserted;
                            _strPhoto = _strPhoto.GetReplace("[#PNum]", (_i + 1).ToString());
                            _strPhoto = _strPhoto.GetReplace("[#PNumjs]", _i.ToString());
                            _strPhoto = _strPhoto.GetReplace("[#ColorPSPhoto]", _sArrayPs[_i].ToString());
                            _strPhoto = _strPhoto.GetReplace("[#ColorPBPhoto]", _i < _sArrayPb.Length ? _sArrayPb[_i].ToString() : string.Empty);
                            _childSb.Append(_strPhoto);
                        }
                    }
                    else {
                        string[] _sArrayPs = StringHelper.SplitString(model.ColorProPhotoUrl, "\r\n");
                        string[] _sArrayPb = StringHelper.SplitString(model.ColorProBPhotoUrl, "\r\n");
                        string _strPhoto = "";
                        _strPhoto = Label_ChildInserted;
                        // A colour with no small photos adds nothing to the block, but its
                        // colour-level placeholders below are still filled.
                        if (_sArrayPs.Length != 0) {
                            _strPhoto = _strPhoto.GetReplace("[#PNum]", "1");
                            _strPhoto = _strPhoto.GetReplace("[#PNumjs]", "0");
                            _strPhoto = _strPhoto.GetReplace("[#ColorPSPhoto]", _sArrayPs[0].ToString());
                            _strPhoto = _strPhoto.GetReplace("[#ColorPBPhoto]", _sArrayPb[0].ToString());
                            _childSb.Append(_strPhoto);
                        }
                    }
                    _strhtml1 = strIns;
                    // Label_ChildContent matches its text in the template exactly, so this swaps
                    // the whole CycBegin...CycEnd section, markers included, for the joined photo
                    // entries.
                    _strhtml1 = _strhtml1.GetReplace(Label_ChildContent, _childSb.ToString());
                    _strhtml1 = _strhtml1.GetReplace("[#ColorPhoto]", GetPhoto(model.ColorPhotoUrl, 1));
                    _strhtml1 = _strhtml1.GetReplace("[#Name]", model.ColorName);
                    _strhtml1 = _strhtml1.GetReplace("[#Num]", _ColorProNum.ToString());
                    _strhtml1 = _strhtml1.GetReplace("[#Numjs]", (_ColorProNum - 1).ToString());
                    _strhtml1 = _strhtml1.GetReplace("[#Count]", pc.Count.ToString());
                    _sb.Append(_strhtml1);
                }
                return _sb.ToString();
            }
            #endregion
        }

        /******************************************************       
         * 
         * 产品分类：ProClassContent()
         * 
         * 参数：GALVATRA:ClassID="0"，GALVATRA:DefaultID
         * 说明：ClassID=0指从URL取ClassID
         * 
        ******************************************************/
        public string ProClassContent() {
            string strIns = Label_Inserted;

            string DefaultClassID = this.GetParamValue("GALVATRA:DefaultID");
            string LabelClassID = this.GetParamValue("GALVATRA:ClassID");
            int _ClassID = 0;
            // A GALVATRA:ClassID that converts to 0 reads ClassID from the URL, with DefaultID
            // passed as the second argument; any other value is used directly. Unlike
            // AboutContent, there is no -1 case.
            if (TypeCon.StrToInt(LabelClassID) == 0) {
                _ClassID = UrlOper.GetInt("ClassID", TypeCon.StrToInt(DefaultClassID));
            }
            else {
                _ClassID = TypeCon.StrToInt(LabelClassID);
            }

            GALVATRA_ProClass _bllpro = new GALVATRA_ProClass();
            ProClass _model = new ProClass();
            _model = _bllpro.GetModel(_ClassID);
            // When no class is found, the inner template is returned with its placeholders still
            // in it, not as the empty string AboutContent gives.
            if (_model != null) {
                strIns = strIns.GetReplace("[#Name]", _model.ClassName);
                strIns = strIns.GetReplace("[#PhotoB]", GetPhoto(_model.PhotoUrl, 1));
                strIns = strIns.GetReplace("[#Content]", _model.ClassDescp);
            }
            return strIns;
        }


    }
}
