/*
 * Parses an HTML string, or the page fetched when the input starts with "http", into a flat list
 * of elements in document order, then answers lookups by tag, name, class, id and search path over
 * that list. The constructor runs parsing, then publishes itself as Document.Instance, then strips
 * elements found inside textarea and script. That last step needs Instance, because child lookup
 * goes through it. Elements work out their parents, children and siblings through
 * Document.Instance, so they always navigate the most recently constructed document until Dispose
 * clears it.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DhtmlNet
{
    public class Document
    {
        /// <summary>
        /// Last constructed document; Element navigation reads it and throws when it is null.
        /// </summary>
        internal static Document Instance = null;

        private string html = string.Empty;
        /// <summary>
        /// All elements in document order; after construction each element's Index equals its
        /// position here.
        /// </summary>
        private ElementCollect eles = new ElementCollect();

        public Document(string htmlOrUrl)
        {
            // The prefix test ignores case, so an uppercase HTTP prefix is fetched too, while any
            // other text is parsed directly as markup.
            if (htmlOrUrl.ToLower().StartsWith("http"))
            {
                WebUtil w = new WebUtil(htmlOrUrl);
                html = w.Get();
                // On failure the text returned by Get becomes the exception message.
                if (w.HasError)
                    throw new Exception(html);
            }
            else
            {
                html = htmlOrUrl;
            }
            // Positions stored in elements refer to this line-break-free text, which is also what
            // ToString returns.
            html = html.Replace("\r", "").Replace("\n", "").Trim();//去掉换行
            ParseHtml();
            Document.Instance = this;//保存 document 对象
            ClearNotElement();//清除不是元素的内容
        }

        /// <summary>
        /// 返回所有元素
        /// </summary>
        public ElementCollect Elements
        {
            get
            {
                return eles;
            }
        }
        /// <summary>
        /// 获取网页中的body元素
        /// </summary>
        public Element Body
        {
            get
            {
                var elements = GetElementsByTagName("body");
                return elements.Length > 0 ? elements[0] : null;
            }
        }
        /// <summary>
        /// 获取网页中的title元素
        /// </summary>
        public string Title
        {
            get
            {
                var elements = GetElementsByTagName("title");
                // Only the first title counts, and an empty string stands for a missing title.
                return elements.Length > 0 ? elements[0].InnerHTML : string.Empty;
            }
        }

        /// <summary>
        /// 表单集合
        /// </summary>
        public FormCollect Forms
        {
            get
            {
                ElementCollect eles = GetElementsByTagName("form");
                // The collection stores the plain elements; its indexer wraps them as Form objects
                // on each access.
                FormCollect fs = new FormCollect();
                foreach (Element e in eles)
                {
                    fs.Add(e);
                }
                return fs;
            }
        }
        /// <summary>
        /// 框架集合
        /// </summary>
        public FrameCollect Frames
        {
            get
            {
                ElementCollect eles = GetElementsByTagName("iframe");
                FrameCollect fs = new FrameCollect();
                foreach (Element e in eles)
                {
                    fs.Add(e);
                }
                return fs;
            }
        }
        /// <summary>
        /// 脚本集合
        /// </summary>
        public ScriptCollect Scripts
        {
            get
            {
                ElementCollect eles = GetElementsByTagName("script");
                ScriptCollect fs = new ScriptCollect();
                foreach (Element e in eles)
                {
                    fs.Add(e);
                }
                return fs;
            }
        }
        /// <summary>
        /// 图片集合
        /// </summary>
        public ImageCollect Images
        {
            get
            {
                ElementCollect eles = GetElementsByTagName("img");
                ImageCollect fs = new ImageCollect();
                foreach (Element e in eles)
                {
                    fs.Add(e);
                }
                return fs;
            }
        }

        /// <summary>
        /// 获取指定标记的元素集合
        /// </summary>
        public ElementCollect GetElementsByTagName(string tag)
        {
            // The parser stores tag names lowercased, so lowercasing the argument makes this
            // lookup ignore case.
            tag = tag.ToLower();
            ElementCollect eles = new ElementCollect();
            foreach (Element e in this.eles)
            {
                if (e.TagName.Equals(tag))
                    eles.Add(e);
            }
            return eles;
        }
        /// <summary>
        /// 获取指定名称的元素集合
        /// </summary>
        public ElementCollect GetElementsByName(string name)
        {
            // Only the argument is lowercased; attribute values are stored as written, so the
            // comparison is exact against the stored value.
            name = name.ToLower();

            ElementCollect eles = new ElementCollect();
            foreach (Element e in this.eles)
            {
                if (e.Name.Equals(name))
                    eles.Add(e);
            }
            return eles;
        }
        /// <summary>
        /// 获取指定CSS类名的元素集合
        /// </summary>
        public ElementCollect GetElementsByClass(string clas)
        {
            clas = clas.ToLower();

            ElementCollect eles = new ElementCollect();
            foreach (Element e in this.eles)
            {
                if (e.Class.Equals(clas))
                    eles.Add(e);
            }
            return eles;
        }

        /// <summary>
        /// 通过元素的id查找某个特定的元素
        /// </summary>
        /// <returns>Element元素，可能为空</returns>
        public Element GetElementById(string id)
        {
            id = id.ToLower();
            foreach (Element e in eles)
            {
                // Returns the first match in document order when several elements share the id.
                if (e.Id.Equals(id))
                    return e;
            }
            return null;
        }

        /// <summary>
        /// 通过查找路径找到元素
        /// </summary>
        /// <returns>可能为空</returns>
        public ElementCollect Search(string path)
        {
            SearchService s=new SearchService(Elements);
            return s.Search(path);
        }

        /// <summary>
        /// 解析html得到所有元素
        /// </summary>
        private void ParseHtml()
        {
            //默认每一个完整的<>为一个元素，先将<>的左右分别加上标记符
            //以便通过标记符转换成多行
            string s = html.Trim()
                .Replace("<", "+$+<")
                .Replace(">", ">+$+")
                .Replace("+$++$+", "+$+");//去掉多余的标记
            // Wrapping every < and > with the marker and collapsing doubled markers splits the
            // text into tag pieces and text pieces; for example, "<p>hi</p>" gives "", "<p>",
            // "hi", "</p>", "".
            string[] all = Regex.Split(s, @"\+\$\+");//根据标记分割成多行

            string tagName = string.Empty;
            Element ele;
            // Captures an attribute name, an optional quote, and the value up to the same quote,
            // and requires whitespace, "/>" or ">" after it; unquoted values match lazily up to
            // the first such terminator.
            Regex r = new Regex(@"(?i)\s([a-z]{1,20})=([""']{0,1})(.*?)(\2)(\s|/>|>)", RegexOptions.Compiled);//匹配属性
            int pos = 0;//记录截取开始位置
            int index = 0;//记录索引值
            //循环每一行
            foreach (string line in all)
            {
                // pos is the offset just past the current piece in html, because the markers
                // removed by splitting were never part of html. It is advanced before skipping so
                // that text pieces still count.
                pos += line.Length;
                //过滤不是一个有效元素
                if (IsNotElement(line))
                    continue;

                //结束标记用来构建标记对
                tagName = GetTag(line);

                if (line.StartsWith("</"))
                {
                    //检查以前的元素，更新结束标记和innerHTML
                    //查找这个标记上一次的同名没有结束的标记
                    for (int n = eles.Length - 1; n >= 0; n--)
                    {
                        ele = eles[n];
                        // End == 0 marks an element still waiting for its closing tag. The newest
                        // such element with the same tag is taken, so nested tags of the same name
                        // pair the inner closing first.
                        if (ele.End==0 && ele.TagName.Equals(tagName))
                        {
                            // Traced on "<p>hi</p>": the opening piece left Start at 3 and here
                            // pos is 9, so End is 5 and InnerHTML is "hi". OuterHTML, which still
                            // holds the three-character opening tag, widens to Substring(0, 9).
                            ele.End = pos - line.Length;
                            ele.InnerHTML = html.Substring(ele.Start, ele.End - ele.Start);
                            ele.OuterHTML = html.Substring(ele.Start-ele.OuterHTML.Length, pos - ele.Start + ele.OuterHTML.Length);
                            break;
                        }
                    }
                }
                else
                {
                    //收集所有的属性
                    ele = new Element();
                    ele.Index = index++;
                    ele.TagName = tagName;
                    ele.Start = pos;
                    if (line.Contains(" "))
                    {
                        string sub = line.Substring(line.IndexOf(" "));
                        Match m = r.Match(sub);
                        //收集一个标记内的所有属性
                        while (m.Success)
                        {
                            // Attribute names are lowercased, but values keep their case.
                            ele.Attributes.Add(new Attribute(m.Groups[1].Value.ToLower(), m.Groups[3].Value));
                            // Resumes at the last character of the match, which is the whitespace
                            // terminator, so that character can serve as the leading \s of the
                            // next attribute.
                            m = r.Match(sub, m.Index + m.Length - 1);
                        }
                    }
                    //处理radio和checkbox的checked属性
                    SetCheckAttr(ele, line);
                    // Until a closing tag is paired, OuterHTML holds only the opening tag; the
                    // closing branch uses its length to step back to where the tag starts.
                    ele.OuterHTML = line;
                    eles.Add(ele);

                    //如果定是一个有开始标记和结束标记的元素，则没有元素的innerHTML这些属性要单独设置（找它的结束标记）
                    //如果发现有结束标记/>，表示不用重新计算innerHTML等属性，直接设置;这种格式的括号与括号之间没有元素
                    if (line.EndsWith("/>") || IsSingleTag(tagName))
                    {
                        // Self-closed elements and input, br or hr get a nonzero End right away,
                        // so a later closing tag never pairs with them.
                        ele.End = pos;
                    }
                }
            }
        }
        /// <summary>
        /// 清除textarea和script中的内容
        /// </summary>
        private void ClearNotElement()
        {
            //清除 textarea 中的字符元素，如果有标记，将标记清除，只保留字符
            var eles = GetElementsByTagName("textarea");
            // Markup inside textarea and script was parsed as elements, so each such descendant is
            // removed from the list.
            foreach (Element e in eles)
            {
                foreach (Element e2 in e.ChildElements)
                {
                    // ArrayList.Remove goes through Element.Equals, so it drops the first element
                    // whose markup matches, ignoring case.
                    this.eles.Remove(e2);
                }
            }

            //清除 script 中的字符元素
            eles = GetElementsByTagName("script");
            foreach (Element e in eles)
            {
                foreach (Element e2 in e.ChildElements)
                {
                    this.eles.Remove(e2);
                }
            }

            //重建索引
            int index = 0;
            // Removal leaves gaps, so indexes are renumbered; Element navigation looks up
            // neighbours by Index in this list.
            foreach (Element e in this.eles)
                e.Index = index++;
        }

        /// <summary>
        /// 查找radio/checkbox/option的属性值
        /// </summary>
        private void SetCheckAttr(Element ele,string line)
        {
            // Reads the type attribute through the attribute collection; only checkbox and radio
            // inputs get a checked entry.
            if (ele.TagName == "input")
            {
                //checkbox/radio 类型
                if (ele.Attributes["type"].Value.ToLower() == "checkbox" || ele.Attributes["type"].Value.ToLower() == "radio")
                {
                    // The flag is found by searching the raw tag text for " checked". That also
                    // covers the bare attribute without a value, which the attribute pattern does
                    // not capture because it requires "=".
                    if (line.ToLower().Contains(" checked"))
                    {
                        ele.Attributes.Set("checked","true");
                    }
                    else
                    {
                        ele.Attributes.Set("checked","false");
                    }
                }
            }
            else if (ele.TagName == "option")
            {
                //类型
                if (line.ToLower().Contains(" selected"))
                {
                    ele.Attributes.Set("selected", "true");
                }
                else
                {
                    ele.Attributes.Set("selected", "false");
                }
            }
        }

        //获取一行html的标记名
        private string GetTag(string s)
        {
            // Takes the text before the first space and drops non-word characters, so "</div>"
            // gives "div" and "<br/>" gives "br".
            return Regex.Replace(s.Split(' ')[0], @"\W+", "").ToLower();
        }
        //是不是指定元素，无效元素
        private bool IsNotElement(string line)
        {
            // Skips blank pieces, comments and doctype (which start with "<!"), and any text that
            // is not a full <...> piece.
            return line.Trim().Length == 0 || line.StartsWith("<!") || !line.StartsWith("<") || !line.EndsWith(">");
        }
        //有的元素没有对应的结束标记
        private bool IsSingleTag(string tag)
        {
            // These tags are treated as having no closing tag even when written without "/>".
            return tag.Equals("input") || tag.Equals("br") || tag.Equals("hr");
        }

        //释放资源
        public  void Dispose()
        {
            // After this, navigation on any element throws until another Document is constructed.
            Document.Instance = null;
            html = string.Empty;
            eles.Clear();
            GC.Collect();
        }

        public override string ToString()
        {
            return html;
        }
    }
}
