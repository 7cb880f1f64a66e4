/*
 * Runs a space-separated selector path over an element collection, narrowing a working set one
 * segment at a time. Search splits the path with SplitPath, then hands each segment to Filter,
 * which selects by #id, .class or tag name and then applies any bracketed attribute tests through
 * FilterByAttr. The shared isFirst flag makes the first segment test the starting elements
 * themselves, and every later segment test their children.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DhtmlNet
{
    internal class SearchService
    {
        ElementCollect elements;
        /// <summary>
        /// Set to false after the first segment and not set back to true anywhere in this class.
        /// </summary>
        bool isFirst = true;  //是否第一次搜索
        public SearchService(ElementCollect els)
        {
            elements = els;
        }

        public ElementCollect Search(string path)
        {
            ElementCollect tmp = elements;
            string[] paths = SplitPath(path);
            foreach (string p in paths)
            {
                // Filter always replaces tmp by reference with a new collection, so the collection
                // given to the constructor is not modified.
                Filter(ref tmp, p);
                isFirst = false;
            }
            return tmp;
        }

        private string[] SplitPath(string path)
        {
            List<string> res = new List<string>();
            string strTmp = string.Empty;
            string[] tmp = path.ToLower().Split(' ');
            for (int i = 0; i < tmp.Length; i++)
            {
                strTmp = tmp[i];
                // A piece holding an open bracket is joined with the following pieces until one
                // ends with ], so "div[a=1, b=2]" yields "div[a=1,b=2]" with the space dropped.
                if (strTmp.Contains("[") && !strTmp.Contains("]"))
                {
                    for (i = i + 1; i < tmp.Length; i++)
                    {
                        strTmp += tmp[i];
                        if (strTmp.EndsWith("]")) break;
                    }
                }
                res.Add(strTmp);
            }
            return res.ToArray();
        }

        private void Filter(ref ElementCollect els, string p)
        {
            // The part before [ decides the selector kind, while the full segment p is kept for
            // the attribute tests.
            string filterPath = p.Split('[')[0];
            if (filterPath.StartsWith("#"))   //带ID选择符
            {
                filterPath = filterPath.Substring(1);
                // Only the first matching element is kept, so the result holds at most one element
                // and is empty when nothing matches.
                Element res = null;
                //遍历现有
                foreach (Element el in els)
                {
                    if (isFirst)
                    {
                        if (el.Id.ToLower() == filterPath) { res = el; break; }
                    }
                    else
                    {
                        foreach (Element e in el.ChildElements)
                        {
                            if (e.Id.ToLower() == filterPath) { res = e; break; }
                        }
                        if (res != null) break;
                    }
                }
                els = new ElementCollect();
                if (res == null) return;
                els.Add(res);
            }
            else if (filterPath.StartsWith("."))    //带Class选择符
            {
                filterPath = filterPath.Substring(1);
                ElementCollect tmp = new ElementCollect();
                foreach (Element el in els)
                {
                    if (isFirst)
                    {
                        if (el.Class.ToLower() == filterPath)
                        {
                            tmp.Add(el);
                        }
                    }
                    else
                    {
                        foreach (Element e in el.ChildElements)
                        {
                            if (e.Class.ToLower() == filterPath)
                            {
                                tmp.Add(e);
                            }
                        }
                    }
                }
                els = tmp;
                // An empty result returns here and skips the attribute tests.
                if (els.Length == 0) return;
            }
            else
            {
                ElementCollect tmp = new ElementCollect();
                foreach (Element el in els)
                {
                    if (isFirst)
                    {
                        if (el.TagName == filterPath)
                        {
                            tmp.Add(el);
                        }
                    }
                    else
                    {
                        foreach (Element e in el.ChildElements)
                        {
                            if (e.TagName == filterPath)
                            {
                                tmp.Add(e);
                            }
                        }
                    }
                }
                els = tmp;
            }
            //包含属性选择符
            if (p.Contains("[")) FilterByAttr(ref els, p);
        }

        //根据属性值筛选元素集中的元素
        private void FilterByAttr(ref ElementCollect els, string p)
        {
            // Matches name=value with an optional matching quote, ending at a comma, whitespace or
            // ]; for "a[href='x',id=y]" it yields href with x, then id with y.
            Regex reg = new Regex("(?i)([a-z]{1,20})=([\"']{0,1})(.*?)(\\2)(,|\\s|\\])");
            ElementCollect tmp;
            string name, value;
            // Resumes the search at the last character of the previous match, which is its
            // terminator.
            for (Match res = reg.Match(p); res.Success; res = reg.Match(p, res.Index + res.Length - 1))
            {
                name = res.Groups[1].Value;
                value = res.Groups[3].Value;
                tmp = new ElementCollect();
                //先选择
                foreach (Element el in els)
                {
                    // Values taken from p are already lowercased, so lowering the attribute value
                    // makes the test case-insensitive; mismatching elements are marked for
                    // removal.
                    if (el.Attributes[name].Value.ToLower() != value)
                    {
                        tmp.Add(el);
                    }
                }
                //再遍历删除
                foreach (Element el in tmp)
                {
                    els.Remove(el);
                }
            }
        }
    }
}
