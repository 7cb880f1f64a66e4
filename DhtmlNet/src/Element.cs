/*
 * Represents one parsed element: its tag, its attributes, its markup and its Start/End offsets in
 * the document text. Tree relations are not stored. Parent, children and siblings are worked out
 * on each call from Document.Instance by comparing markup strings, with Index used as the
 * element's position in the document's list. Equality is based on OuterHTML compared without case,
 * so two elements with the same markup compare equal under == and Equals.
 */
using System;

namespace DhtmlNet
{
    public class Element
    {
        private int index;
        private string tagName;
        private AttributeCollect attributes;
        private string innerHTML;
        private string outerHTML;
        private int start = 0;
        private int end = 0;

        internal Element()
        {
            // Starts with empty markup and a fresh attribute collection; the parser fills in the
            // rest.
            Attributes = new AttributeCollect();
            InnerHTML = string.Empty;
            OuterHTML = string.Empty;
        }

        public int Index
        {
            get
            {
                return index;
            }
            internal set
            {
                index = value;
            }
        }
        public string Id
        {
            get
            {
                return Attributes["id"].Value;
            }
        }
        public string Name
        {
            get
            {
                return Attributes["name"].Value;
            }
        }
        public string Class
        {
            get
            {
                return Attributes["class"].Value;
            }
        }
        public string Style
        {
            get
            {
                return Attributes["style"].Value;
            }
        }
        public string TagName
        {
            get
            {
                return tagName;
            }
            internal set
            {
                tagName = value;
            }
        }
        public AttributeCollect Attributes
        {
            get
            {
                return attributes;
            }
            internal set
            {
                attributes = value;
            }
        }
        public string InnerHTML
        {
            get
            {
                return innerHTML;
            }

            internal set
            {
                innerHTML = value;
            }
        }
        public string OuterHTML
        {
            get
            {
                return outerHTML;
            }

            internal set
            {
                outerHTML = value;
            }
        }

        public Element PreviousSibling
        {
            get
            {
                if (Document.Instance == null)
                    throw new Exception("document不存在");
                if (Index == 0)
                    return null;
                if (Document.Instance.Elements.Length == 1)
                    return null;
                // The element just before in document order is the parent if it contains this
                // markup; otherwise it is a sibling or a nested last descendant of one. Climbing
                // from it until the next ancestor contains this element finds the sibling. In
                // <div><p><i></i></p><b></b></div>, for b the climb goes i, then p, and stops
                // because div contains b, giving p.
                Element prev = Document.Instance.Elements[Index-1];
                if (prev.InnerHTML.Contains(this.OuterHTML))
                    return null;
                Element up = prev.ParentElement;
                while (!ReferenceEquals(up, null) && !up.InnerHTML.Contains(this.OuterHTML))
                {
                    prev = up;
                    up = prev.ParentElement;
                }
                return prev;
            }
        }
        public Element NextSibling
        {
            get
            {
                if (Document.Instance == null)
                    throw new Exception("document不存在");
                //没有同级元素
                if (Index+1 == Document.Instance.Elements.Length)
                    return null;

                // ChildElements lists all descendants, which sit right after this element, so
                // skipping them lands on the first element after its subtree.
                int next = Index + 1 + ChildElements.Length;
                if (next >= Document.Instance.Elements.Length)
                    return null;
                // ReferenceEquals is used because == compares markup and could match a different
                // element with identical text. The candidate is kept only if its own previous
                // sibling is this element, which excludes a following element at a shallower
                // level.
                Element sibling = Document.Instance.Elements[next];
                //是否和原来的元素是同级元素
                if(ReferenceEquals(sibling.PreviousSibling, this))
                    return sibling;
                return null;
            }
        }
        public Element PreviousElement
        {
            get
            {
                if (Document.Instance == null)
                    throw new Exception("document不存在");

                if (Index == 0)
                    return null;
                if (Document.Instance.Elements.Length == 1)
                    return null;
                // This uses document order, not tree order, so the result can be the parent or a
                // nested descendant of an earlier sibling.
                return Document.Instance.Elements[Index-1];
            }
        }
        public Element NextElement
        {
            get
            {
                if (Document.Instance == null)
                    throw new Exception("document不存在");

                //没有同级元素
                if (Index+1 == Document.Instance.Elements.Length)
                    return null;

                return Document.Instance.Elements[Index+1];
            }
        }
        public Element ParentElement
        {
            get
            {
                if (Document.Instance == null)
                    throw new Exception("document不存在");

                ElementCollect eles = Document.Instance.Elements;
                // Scans backwards, so the nearest earlier element whose inner markup contains this
                // element's full markup is taken as the parent.
                for (int i = this.Index - 1; i >= 0; i--)
                {
                    if (eles[i].InnerHTML.Contains(this.OuterHTML))
                        return eles[i];
                }
                return null;
            }
        }
        public ElementCollect ChildElements
        {
            get
            {
                if (Document.Instance == null)
                    throw new Exception("document不存在");


                ElementCollect all = Document.Instance.Elements;
                ElementCollect eles = new ElementCollect();
                // Collects descendants at every depth, stopping at the first following element
                // whose markup is not inside this element's inner markup.
                for (int i = this.Index + 1; i < all.Length; i++)
                {
                    if (!this.InnerHTML.Contains(all[i].OuterHTML))
                        break;
                    eles.Add(all[i]);
                }
                return eles;
            }
        }

        public ElementCollect GetElementsByTagName(string tagName)
        {
            tagName = tagName.ToLower();
            ElementCollect eles = new ElementCollect();
            // Lookups on an element search all its descendants, not only its direct children.
            foreach (Element e in ChildElements)
            {
                if (e.TagName.Equals(tagName))
                {
                    eles.Add(e);
                }
            }
            return eles;
        }
        public ElementCollect GetElementsByName(string name)
        {
            name = name.ToLower();
            ElementCollect eles = new ElementCollect();
            foreach (Element e in ChildElements)
            {
                if (e.Name.Equals(name))
                {
                    eles.Add(e);
                }
            }
            return eles;
        }
        public ElementCollect GetElementsClass(string clas)
        {
            clas = clas.ToLower();
            ElementCollect eles = new ElementCollect();
            foreach (Element e in ChildElements)
            {
                if (e.Class.Equals(clas))
                {
                    eles.Add(e);
                }
            }
            return eles;
        }

        public ElementCollect Search(string path)
        {
            // The search is limited to this element's descendants.
            SearchService s = new SearchService(ChildElements);
            return s.Search(path);
        }

        /// <summary>
        /// Offset in the document text just after the opening tag.
        /// </summary>
        internal int Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }
        /// <summary>
        /// Offset where the closing tag begins, or where the tag ends for self-closed and single
        /// tags; it stays zero while no closing tag has been paired.
        /// </summary>
        internal int End
        {
            get
            {
                return end;
            }
            set
            {
                end = value;
            }
        }

        public override string ToString()
        {
            return OuterHTML;
        }

        public override int GetHashCode()
        {
            return OuterHTML.GetHashCode();
        }
        public override bool Equals(object el)
        {
            if (el == null)
                return false;
            // Markup comparison that ignores case; ArrayList.Remove and the == operator rely on
            // it.
            return this.OuterHTML.ToLower() == (el as Element).OuterHTML.ToLower();
        }
        public static bool operator ==(Element el1, Element el2)
        {
            // Two null operands are equal; a single null operand gives false.
            if (ReferenceEquals(el1, null))
                return ReferenceEquals(el2, null);
            return el1.Equals(el2);
        }
        public static bool operator !=(Element el1, Element el2)
        {
            return !(el1 == el2);
        }
    }
}
