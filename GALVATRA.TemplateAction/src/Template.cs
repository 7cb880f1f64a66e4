/*
 * Turns a template file into finished HTML by expanding its tags in several passes. GetHTML reads
 * the file at _temppath into _tempcontent. ReplacePublicTag then inlines include files, copies the
 * text to _tempfinallyconent while rendering Loop/unLoop blocks through CustomLabel objects, and
 * fills site-configuration placeholders from the first SystemData record and from query values.
 * ReplaceLabels handles {#Type*id#} labels instead: GetLabel builds a CustomLabel or FreeLabel,
 * which loads its content, renders it in MakeHtmlCode, and is prefixed by LableEdi's editing
 * overlay. _templatefilename, _templatepath and _whethereidtLable are static, so BackPath and
 * GetEidtLable affect every Template object and must be called before rendering.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using MySoft.Data;
using GALVATRA.Model;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Caches;

namespace GALVATRA.TemplateAction
{
    /// <summary>
    /// 模板对象类型
    /// </summary>
    public class Template
    {
        #region 基础属性
        protected string _modelname;
        /// <summary>
        /// 查看调用该TAG的模板
        /// </summary>
        protected static string _templatefilename = string.Empty;
        /// <summary>
        /// 查看调用该TAG的模板的路径
        /// </summary>
        protected static string _templatepath = string.Empty;

        /// <summary>
        /// 保存模板的路径
        /// </summary>
        protected string _temppath;

        /// <summary>
        /// Editing-mode flag, set through GetEidtLable and read by LableEdi and FinalHtmlCode;
        /// being static, one setting applies to all label objects created afterwards.
        /// </summary>
        protected static bool _whethereidtLable = false; //模板是否编辑标签
        
        protected DataTable _FinalDateTable;

        /// <summary>
        /// Writes the two static fields, so the values outlive this object. LableEdi passes them to
        /// the overlay's click script, and CustomLabel uses _templatepath to find its XML files, so
        /// this must run before labels are rendered.
        /// </summary>
        public void BackPath(string filename, string path)
        {
            _templatefilename = filename;
            _templatepath = path;
        }

        #endregion

        #region 私有数据成员
        /// <summary>
        /// Each construction, including every label object made by GetLabel, loads the SystemData
        /// list and takes element 0; an empty list makes the indexer throw here.
        /// </summary>
        protected SystemData Cms = ((ArrayList<SystemData>)(new GALVATRA_SystemData().GetAllIlist()))[0];
        protected GALVATRA_SystemData bllSystemData = new GALVATRA_SystemData();
        /// <summary>
        /// 模板HTML代码
        /// </summary>
        protected string _tempcontent = string.Empty;
        /// <summary>
        /// 解析标签后最终的HTML代码
        /// </summary>
        protected string _tempfinallyconent = string.Empty;
        /// <summary>
        /// 标签名
        /// </summary>
        protected string _LabelName = string.Empty;
        /// <summary>
        /// 标签类型
        /// </summary>
        protected string _LabelType = string.Empty;
        


        /// <summary>
        /// 模板HTML源代码
        /// </summary>
        protected string _FinalHtmlCode = string.Empty;

        /// <summary>
        /// Constructor for label objects built by GetLabel; _temppath is left unset, so GetHTML is
        /// not meant for these instances.
        /// </summary>
        public Template(string labelname, string labeltype)
        {
            _LabelName = labelname;
            _LabelType = labeltype;
        }


        /// <summary>
        /// 获取标签名
        /// </summary>
        public string LabelName
        {
            get { return _LabelName; }
        }
        /// <summary>
        /// 获取标签类型
        /// </summary>
        public string LabelType
        {
            get { return _LabelType; }
        }



        #endregion

        #region 前台解析页面标签
        /// <summary>
        /// 解析模板中所有无须特殊处理的标签
        /// </summary>
        public void ReplacePublicTag(string pId)
        {
            // A pId of "0" skips replaceTag_My; any other value runs it on the raw template before
            // includes are expanded.
            if (pId != "0")
                replaceTag_My(ref _tempcontent, pId);

            // Includes are inlined into _tempcontent first, so Loop/unLoop blocks inside included
            // files are found by FrontReplaceLabels.
            replaceTag_Include(ref _tempcontent);

            // FrontReplaceLabels rebuilds _tempfinallyconent from _tempcontent, so site-config
            // replacement has to come after it and must target _tempfinallyconent, or its result
            // would be overwritten.
            FrontReplaceLabels();
            replaceTag_SiteConfig(ref _tempfinallyconent);
        }

        private void replaceTag_My(ref string _pagestr, string pId)
        {
        }

        /// <summary>
        /// 替换 #include TAG 标签
        /// </summary>
        /// <param name="_pagestr"></param>
        private void replaceTag_Include(ref string _pagestr)
        {
            // The tag must be written exactly as "<galvatra:include " ... " />", with single
            // spaces, or it is left untouched.
            string regText = "<galvatra:include (?<tagcontent>.*?) />";
            // Returns the tagcontent group of each include tag, i.e. the attribute text between
            // "<galvatra:include " and " />".
            string[] labels = StringHelper.GetRegValue(_pagestr, regText, "tagcontent", false);
            if (labels.Length > 0)
            {
                string oldLabel = string.Empty; //旧标签
                string newLabel = string.Empty;//最终的标签，或说是HTML代码
                string strcmd = string.Empty;
                string url=string.Empty;
                for (int i = 0; i < labels.Length; i++)
                {
                    // Rebuilds the exact tag text to replace, e.g. labels[i] = file="top.html"
                    // gives <galvatra:include file="top.html" />.
                    oldLabel = "<galvatra:include " + labels[i] + " />";
                    // Relative paths are placed under Cms.Dir + "Skins/Label/": with Cms.Dir "/"
                    // and file "top.html" the path becomes "/Skins/Label/top.html". Paths starting
                    // with "/" or "~/" are used as written.
                    url = StringHelper.AttributeValue(labels[i], "file");
                    if (!url.StartsWith("/")&&!url.StartsWith("~/"))
                        url = Cms.Dir + "Skins/Label/" + url;
                    // A missing file makes the tag vanish (replaced by an empty string) rather
                    // than stay in the page.
                    if (DirFile.FileExists(url))        //模板文件是否存在
                        newLabel = DirFile.ReadFile(url);
                    else
                        newLabel = "";

                    // String.Replace swaps every identical include tag in one step, so a file
                    // included twice with the same text is read once.
                    _pagestr = _pagestr.Replace(oldLabel, newLabel);

                    string[] labels2;
                    // The method then calls itself on the updated page, so include tags brought in
                    // by an included file are expanded as well; a call that finds no tags does
                    // nothing, which ends the recursion.
                    labels2 = StringHelper.GetRegValue(_pagestr, regText, "tagcontent", false);
                    if (labels.Length > 0)
                        replaceTag_Include(ref _pagestr);
                }
            }
        }

        public void FrontReplaceLabels()
        {
            // Matches one whole [GALVATRA:Loop,...]...[/GALVATRA:Loop] or unLoop block; the lazy
            // [\s\S]*? stops at the nearest closing tag of the same kind.
            string _pattern1 = @"\[GALVATRA:unLoop,[^\]]+\][\s\S]*?\[\/GALVATRA:unLoop\]|\[GALVATRA:Loop,[^\]]+\][\s\S]*?\[\/GALVATRA:Loop\]";

            // Work is done on a copy, so on the first pass _tempcontent still holds the unrendered
            // text.
            _tempfinallyconent = _tempcontent;
            StringBuilder sb = new StringBuilder();
            MatchCollection mc = Regex.Matches(_tempfinallyconent, _pattern1);
            foreach (Match LabelGroup in mc)
            {
                string LabelInstance = "";
                LabelInstance = LabelGroup.ToString();

                if (LabelInstance.ToString() != null)
                {
                    Template obj = null;
                    StringBuilder sbc = new StringBuilder();
                    string Content = string.Empty;
                    // Type "d" matches none of GetLabel's patterns, so this yields
                    // CustomLabel("dd","d"); only SetLabelContent and MakeHtmlCode are called, so
                    // no XML file is read and the name is not used.
                    obj = GetLabel("dd", "d");
                    // The block text becomes the label's content, and MakeHtmlCode expands it
                    // through LabelParse into _FinalHtmlCode.
                    obj.SetLabelContent(LabelInstance);
                    obj.MakeHtmlCode();
                    // FinalHtmlCode gives "内容暂无" in editing mode and "" otherwise when the block
                    // renders to nothing.
                    sbc.Append(obj.FinalHtmlCode);
                    Content = sbc.ToString();
                    _tempfinallyconent = _tempfinallyconent.Replace(LabelInstance.Trim(),Content);
                    sb = sb.Replace(LabelInstance, FinallyContent);
                }
            }
            // Rendering may output new Loop/unLoop blocks, so the result is scanned again; if any
            // are present it is copied back into _tempcontent and the method recurses. After that
            // _tempcontent, and so OriginalContent, holds rendered text rather than the file as
            // read.
            MatchCollection mc1 = Regex.Matches(_tempfinallyconent, _pattern1);
            foreach (Match LabelGroup in mc1)
            {
                _tempcontent = _tempfinallyconent;
                FrontReplaceLabels();
            }

            
        }



        /// <summary>
        /// 替换标签中的 站点配置
        /// {$SiteTitle}     站点名称
        /// {$SiteUrl}       站点域名
        /// {$Meta_Keywords} meta keywords内容
        /// {$Meta_Description} meta description内容
        /// {$CompanyAddr}      公司地址
        /// {$CompanyEmail}     公司邮箱
        /// {$CompanyFax}       公司传真
        /// {$CompanyName}      公司名称
        /// {$CompanyTel}       公司电话
        /// </summary>
        private void replaceTag_SiteConfig(ref string Str)
        {
            // Each GetReplace call swaps one placeholder for a field of the first SystemData
            // record; the {$En...} forms take the English-language fields.
            Str = StringHelper.GetReplace(Str, "{$SiteTitle}", Cms.WSTitle);
            Str = StringHelper.GetReplace(Str, "{$SiteUrl}", Cms.DomainName);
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
            Str = StringHelper.GetReplace(Str, "{$CompanyName}", Cms.GcName);
            Str = StringHelper.GetReplace(Str, "{$EnCompanyName}",Cms.EnGcName);
            Str = StringHelper.GetReplace(Str, "{$CompanyTel}", Cms.Phone);
            Str = StringHelper.GetReplace(Str, "{$EnCompanyTel}", Cms.EnPhone);
            Str = StringHelper.GetReplace(Str, "{$CompanyPhone}", Cms.CallPhone);
            Str = StringHelper.GetReplace(Str, "{$EnCompanyPhone}", Cms.EnCallPhone);
            Str = StringHelper.GetReplace(Str, "{$CompanyCode}", Cms.GcPost);
            Str = StringHelper.GetReplace(Str, "{$CallRen}", Cms.CallRen);
            Str = StringHelper.GetReplace(Str, "{$EnCallRen}", Cms.EnCallRen);
            Str = StringHelper.GetReplace(Str, "{$Foot}", Cms.RegBottom);
            Str = StringHelper.GetReplace(Str, "{$EnFoot}", Cms.UnRegBottom);
            Str = StringHelper.GetReplace(Str, "{$PowerBy}", "&nbsp;技术支持：示例工作室");
            Str = StringHelper.GetReplace(Str, "{$EnPowerBy}", "&nbsp;Powered by ：Sample Studio");
            Str = StringHelper.GetReplace(Str, "<galvatra:site.author/>", "Sample Studio,Author 000000000 author@sample.example 示例工作室技术支持---bbs.sample.example");
            // <galvatra:site.dir/> becomes Cms.Dir, the same base directory used to resolve
            // relative include paths.
            Str = StringHelper.GetReplace(Str, "<galvatra:site.dir/>", Cms.Dir);
            Str = StringHelper.GetReplace(Str,"{$Miibeian}","<a class=\"aa\" href=\"http://www.miibeian.gov.cn/\" target=\"_blank\">" + Cms.GcICP + "</a>");
            // The domain, and in the next line the company name, are inserted inside single-quoted
            // JavaScript string literals for inline event handlers.
            Str = StringHelper.GetReplace(Str,"{$setHomePage}","this.style.behavior='url(#default#homepage)';this.setHomePage('" + Cms.DomainName + "');");
            Str = StringHelper.GetReplace(Str,"{$addFavorite}","window.external.addFavorite('" + Cms.DomainName + "','" + Cms.GcName + "');");
            #region 替换隐藏的标记
            // Reads the Id query value with 0 as the fallback passed to UrlOper.GetInt; a request
            // with ?Id=15 turns every {$Id} into "15".
            int pId = UrlOper.GetInt("Id", 0);
            Str = StringHelper.GetReplace(Str, "{$Id}", pId.ToString());
            int classid = UrlOper.GetInt("ClassId", 0);
            Str = StringHelper.GetReplace(Str, "{$ClassId}", classid.ToString());

            // Hidden markers are stripped last, so any placeholder output that landed inside a
            // <!--~ ... ~--> marker is removed with it.
            replaceTag_NoShow(ref Str);


            #endregion
        }

        /// <summary>
        /// 替换不显示的标记
        /// </summary>
        /// <param name="_pagestr"></param>
        private void replaceTag_NoShow(ref string _pagestr)
        {
            // GetHtmls collects the text between each <!--~ and ~--> pair; each is rebuilt with
            // its delimiters and replaced by an empty string, e.g. "<!--~note~-->" disappears
            // entirely.
            ArrayList labels = StringHelper.GetHtmls(_pagestr, "<!--~", "~-->",false,false);
            if (labels.Count > 0)
            {
                string oldLabel = string.Empty; //旧标签
                string newLabel = string.Empty;//最终的标签，或说是HTML代码

                for (int i = 0; i < labels.Count; i++)
                {
                    oldLabel = "<!--~"+labels[i].ToString()+"~-->";
                    newLabel = "";
                    _pagestr = _pagestr.Replace(oldLabel, newLabel);
                }
            }
        }
       
        /// <summary>
        /// Starts again from _tempcontent and overwrites _tempfinallyconent, so output from an
        /// earlier ReplacePublicTag survives only if it was copied back into _tempcontent.
        /// </summary>
        public void ReplaceLabels()
        {
            // Label syntax is {#Type*ids#}. For example, "{#GALVATRADefinTag*nav,x#}" gives
            // LabelName "GALVATRADefinTag" and tempstr ["nav","x"]; only tempstr[0] is used.
            string _pattern = @"{#[\s\S]*?#}";
            _tempfinallyconent = _tempcontent;
            StringBuilder sb = new StringBuilder();
            // The lazy match runs from "{#" to the first following "#}", so labels cannot contain
            // "#}".
            MatchCollection mc = Regex.Matches(_tempfinallyconent, _pattern);
            foreach (Match LabelGroup in mc)
            {
                string LabelInstance = "";
                LabelInstance = LabelGroup.ToString();
                // Takes the text between the delimiters: for "{#GALVATRAFreeTag*ad#}", startindex
                // is 2 and endindex is 20, giving Substring(2, 18) = "GALVATRAFreeTag*ad".
                var startindex = LabelInstance.ToString().IndexOf("{#") + 2;
                var endindex = LabelInstance.ToString().IndexOf("#}");

                // Only labels containing "*" are handled; any other {#...#} text is left in the
                // page as it is.
                if (LabelInstance.ToString().Substring(startindex, endindex - startindex).ToString() != null && LabelInstance.IndexOf("*") > -1 )
                {
                    string strings = LabelInstance.ToString().Substring(startindex, endindex - startindex);
                    // strarr[0] is the label type and strarr[1] the id list; text after a second
                    // "*" is ignored.
                    string[] strarr = strings.Split('*');
                    string LabelName = strarr[0].ToString();
                    string LabelValue = strarr[1].ToString();
                    // An empty id part, as in "{#GALVATRAFreeTag*#}", makes GetTagID return null,
                    // so indexing tempstr[0] below throws.
                    string[] tempstr = GetTagID(LabelValue);
                    Template obj = null;
                    StringBuilder sbc = new StringBuilder();
                    string Content = string.Empty;
                    // Only the three listed type names are rendered; any other type leaves the
                    // label text untouched.
                    switch (LabelName)
                    {
                        case "GALVATRADefinTag":
                            // Per label: GetLabel builds the object, GetContentFromDB loads its
                            // text from the XML files, MakeHtmlCode renders it, and the LableEdi
                            // overlay is placed before the rendered HTML.
                            obj = GetLabel(Convert.ToString(tempstr[0]), LabelName);
                            obj.GetContentFromDB();
                            obj.MakeHtmlCode();
                            sbc.Append(LableEdi(LabelName,Convert.ToString(tempstr[0])));
                            sbc.Append(obj.FinalHtmlCode);
                            Content = sbc.ToString();
                             // Replace swaps every identical label in the page at once; a later
                             // match with the same text finds nothing left to replace, yet its
                             // object is still built and rendered.
                             _tempfinallyconent=_tempfinallyconent.Replace(LabelInstance.Trim(),Content);
                             sb = sb.Replace(LabelInstance, FinallyContent);
                             

                            break;
                        case "GALVATRARivetTag":
                            // Same steps as GALVATRADefinTag; GetLabel returns a CustomLabel with
                            // type code "2", and LableEdi returns an empty string for this type.
                            obj = GetLabel(Convert.ToString(tempstr[0]), LabelName);
                            obj.GetContentFromDB();
                            obj.MakeHtmlCode();
                            sbc.Append(LableEdi(LabelName, Convert.ToString(tempstr[0])));
                            sbc.Append(obj.FinalHtmlCode);
                            Content = sbc.ToString();
                            _tempfinallyconent=_tempfinallyconent.Replace(LabelInstance.Trim(), Content);
                            sb = sb.Replace(LabelInstance, FinallyContent);
                            break;
                        case "GALVATRAFreeTag":
                            // GetLabel returns a FreeLabel here, so GetContentFromDB and
                            // MakeHtmlCode run whatever that class provides.
                            obj = GetLabel(Convert.ToString(tempstr[0]), LabelName);
                            obj.GetContentFromDB();
                            obj.MakeHtmlCode();
                            sbc.Append(LableEdi(LabelName, Convert.ToString(tempstr[0])));
                            sbc.Append(obj.FinalHtmlCode);
                            Content = sbc.ToString();
                            _tempfinallyconent=_tempfinallyconent.Replace(LabelInstance.Trim(), Content);
                            sb = sb.Replace(LabelInstance, FinallyContent);
                            break;

                    }
                }
            }
        }




        /// <summary>
        /// 解析模板内容
        /// </summary>
        /// <param name="LabelContent">模板内容</param>
        /// <returns></returns>
        public static string ReplaceLabels(string LabelContent)
        {
            // Same parsing as the instance ReplaceLabels but on a passed string, returning the
            // result and touching no instance fields; the editing flag and template path are still
            // read from the static fields.
            string _pattern = @"{#[\s\S]*?#}";
            string final = LabelContent;
            StringBuilder sb = new StringBuilder();
            MatchCollection mc = Regex.Matches(final, _pattern);
            foreach (Match LabelGroup in mc)
            {
                string LabelInstance = "";
                LabelInstance = LabelGroup.ToString();
                var startindex = LabelInstance.ToString().IndexOf("{#") + 2;
                var endindex = LabelInstance.ToString().IndexOf("#}");

                // "!= -1" here is the same test as "> -1" in the instance version.
                if (LabelInstance.ToString().Substring(startindex, endindex - startindex).ToString() != null && LabelInstance.IndexOf("*") != -1)
                {
                    string strings = LabelInstance.ToString().Substring(startindex, endindex - startindex);
                    string[] strarr = strings.Split('*');
                    string LabelName = strarr[0].ToString();
                    string LabelValue = strarr[1].ToString();
                    string[] tempstr = GetTagID(LabelValue);
                    Template obj = null;
                    StringBuilder sbc = new StringBuilder();
                    string Content = string.Empty;
                    switch (LabelName)
                    {
                        case "GALVATRADefinTag":
                            obj = GetLabel(Convert.ToString(tempstr[0]), LabelName);
                            obj.GetContentFromDB();
                            obj.MakeHtmlCode();
                            // A fresh builder per label keeps one label's overlay and HTML from
                            // carrying over into the next.
                            sbc = new StringBuilder();
                            sbc.Append(LableEdi(LabelName,Convert.ToString(tempstr[0])));
                            sbc.Append(obj.FinalHtmlCode);
                            Content = sbc.ToString();
                            final = final.Replace(LabelInstance.Trim(),Content);
                            
                            break;
                        case "GALVATRARivetTag":
                            obj = GetLabel(Convert.ToString(tempstr[0]), LabelName);
                            obj.GetContentFromDB();
                            obj.MakeHtmlCode();
                            sbc = new StringBuilder();
                            sbc.Append(LableEdi(LabelName, Convert.ToString(tempstr[0])));
                            sbc.Append(obj.FinalHtmlCode);
                            Content = sbc.ToString();
                            final = final.Replace(LabelInstance.Trim(), Content);
                            break;
                        case "GALVATRAFreeTag":
                            obj = GetLabel(Convert.ToString(tempstr[0]), LabelName);
                            obj.GetContentFromDB();
                            obj.MakeHtmlCode();
                            sbc = new StringBuilder();
                            sbc.Append(LableEdi(LabelName, Convert.ToString(tempstr[0])));
                            sbc.Append(obj.FinalHtmlCode);
                            Content = sbc.ToString();
                            final = final.Replace(LabelInstance.Trim(), Content);
                            break;

                    }
                }
            }
            // Text with no recognized labels is returned unchanged.
            return final;
        }
        /// <summary>
        /// 解析标签
        /// </summary>
        /// <param name="LableType">标签类型</param>
        /// <param name="LableName">标签名</param>
        public static string LableEdi(string LableType,string LableName)
        {
            // Loads the first SystemData record on every call, only to build the image path from
            // CMS.Dir.
            SystemData CMS = ((ArrayList<SystemData>)(new GALVATRA_SystemData().GetAllIlist()))[0];
            StringBuilder sb = new StringBuilder();
            // Output is produced only in editing mode and only for GALVATRADefinTag; every other
            // case returns an empty string.
            if (_whethereidtLable)
            {
                // Only GALVATRADefinTag produces an overlay; the default branch leaves the builder
                // empty.
                switch (LableType)
                {
                    case "GALVATRADefinTag":
                        // Builds a semi-transparent, absolutely positioned box whose click handler
                        // gets the type, trimmed name, static template file name and path, and the
                        // styleId query value. That value is JavaScript-string encoded first and
                        // HTML-attribute encoded second, because it sits inside a script string
                        // inside an attribute.
                        sb.Append(@"<div id=""listpic"" style=""width:50px;height:30px;position:absolute;z-index:2;border:#ff0000 solid 1.5px;background-color: #0AB801;filter:Alpha(Opacity=50);"" onmouseover=""showlabel(this,'over','article','')"" onmouseout=""showlabel(this,'out','article','')"" onclick=""showlabeltype(this,'click','" + LableType + "','" + LableName.Trim() + "','" + _templatefilename.Trim() + "','" + _templatepath + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(UrlOper.GetString("styleId"))) + "\')\"><div style='position:absolute;z-index:6;' onclick='return false;'  onmouseover=\"ckjump(0)\" onmouseout=\"ckjump(1)\"><img src=\"" + CMS.Dir + "admin/images/position.jpg\"  style='width:21px;height:21px;' border=\"0\" usemap=\"#Maplistpic\"  />");
                        // An image map over the 21x21 image splits it into 7-pixel cells: top
                        // middle (7,0)-(14,7) is up, bottom middle down, left middle left, right
                        // middle right.
                        sb.Append(@"<map name=""Maplistpic"">");
                        // Each area calls change_po with a direction, 1 on mouse down and 0 on
                        // mouse up, always targeting the element id "listpic".
                        sb.Append(@"<area shape=""rect"" coords=""7,0,14,7"" href=""javascript:""  onMouseDown=""change_po('up',1,'listpic');""  onMouseUp=""change_po('up',0,'listpic')""  alt=""向上"" />");
                        sb.Append(@"<area shape=""rect"" coords=""7,14,14,21"" href=""javascript:""  onMouseDown=""change_po('down',1,'listpic')"" onMouseUp=""change_po('down',0,'listpic');""  alt=""向下"" />");
                        sb.Append(@"<area shape=""rect"" coords=""0,7,7,14"" href=""javascript:""  onMouseDown=""change_po('left',1,'listpic')""  onMouseUp=""change_po('left',0,'listpic');""   alt=""向左"" />");
                        sb.Append(@"<area shape=""rect"" coords=""14,7,21,14"" href=""javascript:"" onMouseDown=""change_po('right',1,'listpic')"" onMouseUp=""change_po('right',0,'listpic');""  alt=""向右"" /></map>");
                        // Closes the inner div holding the image and the outer overlay box.
                        sb.Append(@"</div></div>");
                        break;
                    default :
                         break;
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 工厂方法：生产标签对象
        /// </summary>
        /// <param name="labelname">标签名</param>
        /// <param name="labelType">标签类型</param>
        /// <returns></returns>
        public static Template GetLabel(string labelname,string labelType)
        {
            Template obj = null;
            string strModelname = labelname.ToUpper();

            //自定义标签
            if (Regex.Match(labelType, "GALVATRADefinTag", RegexOptions.Compiled).Success)
            {
                // Type codes: "1" for GALVATRADefinTag, "2" for GALVATRARivetTag, "3" for
                // GALVATRAFreeTag.
                obj = new CustomLabel(labelname,"1");
            }
            else if (Regex.Match(labelType, "GALVATRAFreeTag", RegexOptions.Compiled).Success)
            {
                obj = new FreeLabel(labelname, "3");
            }
            
            else if (Regex.Match(labelType, "GALVATRARivetTag", RegexOptions.Compiled).Success)
            {
                obj = new CustomLabel(labelname,"2");
            }
            //自定义标签
            else
            {
                // Any other type is passed on as the type code, e.g. "d" from FrontReplaceLabels.
                obj = new CustomLabel(labelname, labelType);
            }
            return obj;
        }
        /// <summary>
        /// 获取TAG的ID
        /// </summary>
        /// <param name="stemp"></param>
        /// <returns></returns>
        public static string[] GetTagID(string stemp)
        {
            // "nav,x" gives ["nav","x"] and "" gives null. A null argument passes the check and
            // fails in Split, and the catch rethrows that exception.
            string[] strid = null;
            try
            {
                if (stemp != "")
                {
                   strid = stemp.Split(',');
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return strid;
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="temppath">模板路径，不含前段目录和后端扩展名,如‘_Class_’</param>
        public Template(string temppath)
        {
            // Used for page templates: _temppath is the file GetHTML reads, and LabelName and
            // LabelType stay empty strings.
            _temppath = temppath;
        }
        #endregion

        #region 虚拟方法

        /// <summary>
        /// 从数据库获取数据
        /// </summary>
        public virtual void GetContentFromDB()
        {
        }
        /// <summary>
        /// 获取标签中间的内容
        /// </summary>
        /// <returns></returns>
        public virtual string GetLabelContent()
        {
            return string.Empty;
        }

        /// <summary>
        /// 生成标签中间的内容
        /// </summary>
        public virtual void MakeHtmlCode()
        {

        }

        /// <summary>
        /// 设置生成的html
        /// </summary>
        /// <param name="labelContent"></param>
        public virtual void SetLabelContent(string labelContent)
        {

        }

        #endregion

        #region 公共方法
        /// <summary>
        /// 读取模板
        /// </summary>
        public void GetHTML()
        {
            // After reading, a hidden span stamped with DateTime.Now is appended, so two reads of
            // the same file never give identical content.
            string tempstr = GALVATRA.Common.FileSystemObject.ReadFile(_temppath);
            tempstr = tempstr + "<span style=\"display:none\">Published at " + DateTime.Now.ToString() + ", Powered By 示例工作室(作者 00000000000 qq:000000000 email:author@sample.example  bbs.sample.example)</span>";
            _tempcontent = tempstr;
        }

        /// <summary>
        /// 是否是编辑标签
        /// </summary>
        /// <param name="ft"></param>
        public void GetEidtLable(bool ft)
        {
            // Sets the static flag, so it changes LableEdi and FinalHtmlCode for every Template
            // object, including label objects created later.
            _whethereidtLable = ft;
        }
        #endregion

        #region 属性方法
        public string FinalHtmlCode
        {
            get
            {

                // A rendered label that is null or empty shows placeholder text in editing mode so
                // the editor still has something visible, and nothing otherwise.
                if (!string.IsNullOrEmpty(_FinalHtmlCode))
                {
                    return _FinalHtmlCode;
                }
                else
                {
                    if (WhethereidtLable)
                    {
                        return "内容暂无";
                    }
                    else
                    {
                        return "";
                    }
                }
            }
        }
        /// <summary>
        /// 输出最终的HTML源代码，可读可写
        /// 此属性获取模板嵌入标签的成果源代码（读／写方式）；
        /// 使用时可在获得此属性之前或之后对属性值进行判断，
        /// 确定是否采用自已构造的源代码或原始的源代码等。
        /// </summary>
        public string FinallyContent
        {
            // FrontReplaceLabels and ReplaceLabels rebuild this value from _tempcontent, so
            // anything written through the setter before them is lost.
            get { return _tempfinallyconent; }
            set { _tempfinallyconent = value; }
        }
        /// <summary>
        /// 是否是编辑标签，用于判断是否是后台模板编辑
        /// </summary>
        public bool WhethereidtLable
        {
            get { return _whethereidtLable; }
        }
        /// <summary>
        /// 模板文件的完整路径
        /// </summary>
        public string TempFilePath
        {
            get { return _temppath; }
        }
        /// <summary>
        ///  获取模板的原始内容
        ///（只读属性）
        /// </summary>
        public string OriginalContent
        {
            // FrontReplaceLabels overwrites _tempcontent when it recurses, so after
            // ReplacePublicTag this may no longer be the text read from the file.
            get { return _tempcontent; }
        }
        /// <summary>
        /// 获取数据表
        /// </summary>
        public DataTable FinalDateTable
        {
            get { return _FinalDateTable; }
            set { _FinalDateTable = value; }
        }
        #endregion



    }

    /// <summary>
    /// 单个自定义标签
    /// </summary>
    public class CustomLabel : Template
    {
        /// <summary>
        /// Raw label text filled by GetContentFromDB, GetLabelContent or SetLabelContent;
        /// ParseLabelConetent reads it. It stays empty if none of them ran or no matching label was
        /// found.
        /// </summary>
        private string LabelContent = string.Empty;
        public CustomLabel(string labelname,string labeltype)
            : base(labelname,labeltype)
        {
            
        }
        /// <summary>
        /// 通过名称从标签XML文件中读取标签的内容
        /// </summary>
        public override void GetContentFromDB()
        {
            // The lookup tries label.xml first and falls back to systemlabel.xml, both in a label
            // folder under the trimmed template path.
            bool tiaojian = false; //是否已在label.xml中找到该标签
            string URL = _templatepath;
            if (!string.IsNullOrEmpty(URL))
            {

                // Cuts the path at the first '/' found at or after index 26; for a 40-character
                // path with a '/' at index 30, URL becomes its first 30 characters, and with no
                // '/' past that point the whole path is kept.
                int i = URL.IndexOf('/', 26);
                if (i > 0)
                {
                    URL = URL.Substring(0, i);
                }
            }
            // The template directory plus "/label/label.xml" is mapped to a physical file through
            // the current HttpContext, so this needs a live web request.
            string XmlFile = System.Web.HttpContext.Current.Server.MapPath("~//" + URL + "/label/label.xml");
            if (System.IO.File.Exists(XmlFile))
            {
                System.Xml.XmlDocument myDocument = new System.Xml.XmlDocument();
                // With no resolver, Load does not fetch external references such as DTDs or
                // entities.
                myDocument.XmlResolver = null;
                myDocument.Load(XmlFile);
                // The root element must be named templetelabel; if it is missing, SelectSingleNode
                // returns null and reading ChildNodes throws.
                System.Xml.XmlNodeList TwoNodeList = myDocument.SelectSingleNode("templetelabel").ChildNodes;
                if (TwoNodeList.Count > 0)
                {
                    foreach (System.Xml.XmlNode TwoNodelXml in TwoNodeList)
                    {
                        // Each child of the root is cast to XmlElement, so a comment or text node
                        // there throws InvalidCastException.
                        System.Xml.XmlElement TwoelementXml = (System.Xml.XmlElement)TwoNodelXml;
                        // The Name attribute must equal _LabelName exactly, case included. The
                        // loop does not stop at the first match, so if several elements share a
                        // name, the last one with a content child wins.
                        if (TwoelementXml.GetAttribute("Name") == this._LabelName)
                        {
                            tiaojian = true;
                            System.Xml.XmlNodeList ChildNodeList = TwoelementXml.ChildNodes;
                            foreach (System.Xml.XmlNode ChildNodelXml in ChildNodeList)
                            {
                                System.Xml.XmlElement ChildelementXml = (System.Xml.XmlElement)ChildNodelXml;

                                // The first child named "content" supplies InnerText; the break
                                // leaves only the child loop.
                                if (ChildelementXml.Name == "content")
                                {
                                    LabelContent = ChildelementXml.InnerText;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // The fallback runs only when no element with this name exists in label.xml; a named
            // element without a content child still blocks it. If neither file has the label,
            // LabelContent keeps its earlier value.
            if (!tiaojian) //label.xml中没有该标签时查找systemlabel.xml
            {
                string filename = System.Web.HttpContext.Current.Server.MapPath("~//" + URL + "/label/systemlabel.xml");
                if (System.IO.File.Exists(filename))
                {
                    System.Xml.XmlDocument myDocument = new System.Xml.XmlDocument();
                    myDocument.XmlResolver = null;
                    myDocument.Load(filename);
                    System.Xml.XmlNodeList TwoNodeList = myDocument.SelectSingleNode("templetelabel").ChildNodes;
                    if (TwoNodeList.Count > 0)
                    {
                        foreach (System.Xml.XmlNode TwoNodelXml in TwoNodeList)
                        {
                            System.Xml.XmlElement TwoelementXml = (System.Xml.XmlElement)TwoNodelXml;
                            if (TwoelementXml.GetAttribute("Name") == this._LabelName)
                            {
                                tiaojian = true;
                                System.Xml.XmlNodeList ChildNodeList = TwoelementXml.ChildNodes;
                                foreach (System.Xml.XmlNode ChildNodelXml in ChildNodeList)
                                {
                                    System.Xml.XmlElement ChildelementXml = (System.Xml.XmlElement)ChildNodelXml;

                                    if (ChildelementXml.Name == "content")
                                    {
                                        LabelContent = ChildelementXml.InnerText;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 从标签XML文件中读取标签的内容并返回
        /// </summary>
        public override string GetLabelContent()
        {
            // Same two-file lookup as GetContentFromDB, but the found text is also returned, and
            // it is stored in LabelContent as well.
            bool tiaojian = false; //是否已在label.xml中找到该标签
            string URL = _templatepath;
            if (!string.IsNullOrEmpty(URL))
            {

                int i = URL.IndexOf('/', 26);
                if (i > 0)
                {
                    URL = URL.Substring(0, i);
                }
            }
            string XmlFile = System.Web.HttpContext.Current.Server.MapPath("~//" + URL + "/label/label.xml");
            if (System.IO.File.Exists(XmlFile))
            {
                System.Xml.XmlDocument myDocument = new System.Xml.XmlDocument();
                myDocument.XmlResolver = null;
                myDocument.Load(XmlFile);
                System.Xml.XmlNodeList TwoNodeList = myDocument.SelectSingleNode("templetelabel").ChildNodes;
                if (TwoNodeList.Count > 0)
                {
                    foreach (System.Xml.XmlNode TwoNodelXml in TwoNodeList)
                    {
                        System.Xml.XmlElement TwoelementXml = (System.Xml.XmlElement)TwoNodelXml;
                        if (TwoelementXml.GetAttribute("Name") == this._LabelName)
                        {
                            tiaojian = true;
                            System.Xml.XmlNodeList ChildNodeList = TwoelementXml.ChildNodes;
                            foreach (System.Xml.XmlNode ChildNodelXml in ChildNodeList)
                            {
                                System.Xml.XmlElement ChildelementXml = (System.Xml.XmlElement)ChildNodelXml;

                                if (ChildelementXml.Name == "content")
                                {
                                    LabelContent = ChildelementXml.InnerText;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if (!tiaojian) //label.xml中没有该标签时查找systemlabel.xml
            {
                string filename = System.Web.HttpContext.Current.Server.MapPath("~//" + URL + "/label/systemlabel.xml");
                if (System.IO.File.Exists(filename))
                {
                    System.Xml.XmlDocument myDocument = new System.Xml.XmlDocument();
                    myDocument.XmlResolver = null;
                    myDocument.Load(filename);
                    System.Xml.XmlNodeList TwoNodeList = myDocument.SelectSingleNode("templetelabel").ChildNodes;
                    if (TwoNodeList.Count > 0)
                    {
                        foreach (System.Xml.XmlNode TwoNodelXml in TwoNodeList)
                        {
                            System.Xml.XmlElement TwoelementXml = (System.Xml.XmlElement)TwoNodelXml;
                            if (TwoelementXml.GetAttribute("Name") == this._LabelName)
                            {
                                tiaojian = true;
                                System.Xml.XmlNodeList ChildNodeList = TwoelementXml.ChildNodes;
                                foreach (System.Xml.XmlNode ChildNodelXml in ChildNodeList)
                                {
                                    System.Xml.XmlElement ChildelementXml = (System.Xml.XmlElement)ChildNodelXml;

                                    if (ChildelementXml.Name == "content")
                                    {
                                        LabelContent = ChildelementXml.InnerText;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return (string)LabelContent;
        }
        /// <summary>
        /// 从外部设置标签的内容
        /// </summary>
        /// <param name="labelContent"></param>
        public override void SetLabelContent(string labelContent)
        {
            // Lets a caller supply the text directly without any XML lookup; FrontReplaceLabels
            // does this with a whole Loop/unLoop block.
            LabelContent = labelContent;
        }
        protected void ParseLabelConetent()
        {
                        // Same Loop/unLoop block pattern as FrontReplaceLabels.
                        string _pattern = @"\[GALVATRA:unLoop,[^\]]+\][\s\S]*?\[\/GALVATRA:unLoop\]|\[GALVATRA:Loop,[^\]]+\][\s\S]*?\[\/GALVATRA:Loop\]";
            Regex Ry = new Regex(_pattern, RegexOptions.Compiled);
            string final = LabelContent;

            Match m = Ry.Match(final);
            // Matching restarts from the start after each replacement, so blocks that appear in
            // LabelParse output are expanded too; the loop ends only when no block remains.
            while (m.Success)
            {
                string GroupValue = m.Value.Trim();

                // LabelParse receives the whole block; ParseContent is called before Parse, whose
                // return value replaces the block.
                LabelParse LP = new LabelParse(GroupValue);
                LP.ParseContent();
                string stringTemp = LP.Parse();
                // Replace swaps every identical copy of the block at once, so duplicates are
                // parsed only once.
                final = final.Replace(GroupValue, stringTemp);
                m = Ry.Match(final);
            }

            // The result is read back through FinalHtmlCode.
            _FinalHtmlCode=final;
        }
        /// <summary>
        /// 通过调用数据库数据函数和模板中嵌入数据函数，拼凑出html源文件。
        /// </summary>
        public override void MakeHtmlCode()
        {
                // Rendering only expands Loop/unLoop blocks in LabelContent, so GetContentFromDB
                // or SetLabelContent must run first, or the output is empty.
                ParseLabelConetent();
        }
    }
}
